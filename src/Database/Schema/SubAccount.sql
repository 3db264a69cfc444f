CREATE TABLE [dbo].[SubAccount] (
    [SeqNum] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [Act_Code] varchar(6) NOT NULL DEFAULT '',
    [SubCode] int NOT NULL DEFAULT 0,
    [Description] varchar(40) NOT NULL DEFAULT '',
    [InsertedBy] varchar(100) NOT NULL DEFAULT SUSER_SNAME(),
    [InsertedDateTime] datetime NULL DEFAULT GETDATE(),
    [LastChangedBy] varchar(100) NOT NULL DEFAULT '',
    [LastChangedDateTime] datetime NULL
);
GO
CREATE TRIGGER [dbo].[SubAccount_Changed] ON [dbo].[SubAccount] AFTER INSERT, UPDATE AS UPDATE [SubAccount] SET [LastChangedDateTime]=GETDATE(), [LastChangedBy]=SUSER_SNAME() WHERE [SeqNum] IN (SELECT [SeqNum] FROM inserted)
GO
