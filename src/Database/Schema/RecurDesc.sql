CREATE TABLE [dbo].[RecurDesc] (
    [SeqNum] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [Description] varchar(20) NOT NULL DEFAULT '',
    [Default] tinyint NOT NULL DEFAULT 0,
    [InsertedBy] varchar(100) NOT NULL DEFAULT SUSER_SNAME(),
    [InsertedDateTime] datetime NULL DEFAULT GETDATE(),
    [LastChangedBy] varchar(100) NOT NULL DEFAULT '',
    [LastChangedDateTime] datetime NULL
);
GO
CREATE TRIGGER [dbo].[RecurDesc_Changed] ON [dbo].[RecurDesc] AFTER INSERT, UPDATE AS UPDATE [RecurDesc] SET [LastChangedDateTime]=GETDATE(), [LastChangedBy]=SUSER_SNAME() WHERE [SeqNum] IN (SELECT [SeqNum] FROM inserted)
GO
