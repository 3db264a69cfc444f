CREATE TABLE [dbo].[EC_EDIDownloads] (
    [Seqnum] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [Supp_Name] varchar(80) NOT NULL DEFAULT '',
    [DLFileName] varchar(259) NOT NULL DEFAULT '',
    [InsertedBy] varchar(100) NOT NULL DEFAULT SUSER_SNAME(),
    [InsertedDateTime] datetime NULL DEFAULT GETDATE(),
    [LastChangedBy] varchar(100) NOT NULL DEFAULT '',
    [LastChangedDateTime] datetime NULL
);
GO
CREATE TRIGGER [dbo].[EC_EDIDownloads_Changed] ON [dbo].[EC_EDIDownloads] AFTER INSERT, UPDATE AS UPDATE [EC_EDIDownloads] SET [LastChangedDateTime]=GETDATE(), [LastChangedBy]=SUSER_SNAME() WHERE [Seqnum] IN (SELECT [Seqnum] FROM inserted)
GO
