CREATE TABLE [dbo].[dbchanges] (
    [ID] int IDENTITY(1,1) NOT NULL PRIMARY KEY
);
GO
-- The schema revision log: SystemInformation reads its highest ID as the database revision and
-- casts it to int, so a database holds at least the row of the revision it was made at.
INSERT INTO [dbo].[dbchanges] DEFAULT VALUES
GO
