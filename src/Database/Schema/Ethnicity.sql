CREATE TABLE [dbo].[Ethnicity] (
    [SeqNum] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [ETHNICITY] char(50) NOT NULL DEFAULT '',
    [InsertedBy] varchar(100) NOT NULL DEFAULT SUSER_SNAME(),
    [InsertedDateTime] datetime NULL DEFAULT GETDATE(),
    [LastChangedBy] varchar(100) NOT NULL DEFAULT '',
    [LastChangedDateTime] datetime NULL
);
GO
CREATE TRIGGER [dbo].[Ethnicity_Changed] ON [dbo].[Ethnicity] AFTER INSERT, UPDATE AS UPDATE [Ethnicity] SET [LastChangedDateTime]=GETDATE(), [LastChangedBy]=SUSER_SNAME() WHERE [SeqNum] IN (SELECT [SeqNum] FROM inserted)
GO
