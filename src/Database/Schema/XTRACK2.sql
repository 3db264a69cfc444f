CREATE TABLE [dbo].[XTRACK2] (
    [Description] char(30) NOT NULL DEFAULT '',
    [Status] tinyint NOT NULL DEFAULT 0,
    [Unused] varchar(19) NOT NULL DEFAULT '',
    [InsertedBy] varchar(100) NOT NULL DEFAULT SUSER_SNAME(),
    [InsertedDateTime] datetime NULL DEFAULT GETDATE(),
    [LastChangedBy] varchar(100) NOT NULL DEFAULT '',
    [LastChangedDateTime] datetime NULL,
    [SeqNum] int IDENTITY(1,1) NOT NULL PRIMARY KEY
);
GO
CREATE TRIGGER [dbo].[XTRACK2_Changed] ON [dbo].[XTRACK2] AFTER INSERT, UPDATE AS UPDATE [XTRACK2] SET [LastChangedDateTime]=GETDATE(), [LastChangedBy]=SUSER_SNAME() WHERE [SeqNum] IN (SELECT [SeqNum] FROM inserted)
GO
