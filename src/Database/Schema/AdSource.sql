CREATE TABLE [dbo].[AdSource] (
    [SeqNum] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [Source] varchar(30) NOT NULL DEFAULT '',
    [Inactive] tinyint NOT NULL DEFAULT 0,
    [InsertedBy] varchar(100) NOT NULL DEFAULT SUSER_SNAME(),
    [InsertedDateTime] datetime NULL DEFAULT GETDATE(),
    [LastChangedBy] varchar(100) NOT NULL DEFAULT '',
    [LastChangedDateTime] datetime NULL
);
GO
CREATE TRIGGER [dbo].[AdSource_Changed] ON [dbo].[AdSource] AFTER INSERT, UPDATE AS UPDATE [AdSource] SET [LastChangedDateTime]=GETDATE(), [LastChangedBy]=SUSER_SNAME() WHERE [SeqNum] IN (SELECT [SeqNum] FROM inserted)
GO
