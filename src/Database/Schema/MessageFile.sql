CREATE TABLE [dbo].[MessageFile] (
    [MessageNo] int NOT NULL PRIMARY KEY,
    [Line] varchar(255) NOT NULL DEFAULT '',
    [InsertedBy] varchar(100) NOT NULL DEFAULT SUSER_SNAME(),
    [InsertedDateTime] datetime NULL DEFAULT GETDATE(),
    [LastChangedBy] varchar(100) NOT NULL DEFAULT '',
    [LastChangedDateTime] datetime NULL
);
GO
CREATE TRIGGER [dbo].[MessageFile_Changed] ON [dbo].[MessageFile] AFTER INSERT, UPDATE AS UPDATE [MessageFile] SET [LastChangedDateTime]=GETDATE(), [LastChangedBy]=SUSER_SNAME() WHERE [MessageNo] IN (SELECT [MessageNo] FROM inserted)
GO
