CREATE TABLE [dbo].[PreAuth] (
    [SeqNum] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [DocType] int NOT NULL DEFAULT 0,
    [DocSeqNum] int NOT NULL DEFAULT 0,
    [RetRef] varchar(80) NOT NULL DEFAULT '',
    [Amount] float NOT NULL DEFAULT 0,
    [PreAuthUsed] tinyint NOT NULL DEFAULT 0,
    [InsertedBy] varchar(100) NOT NULL DEFAULT SUSER_SNAME(),
    [InsertedDateTime] datetime NULL DEFAULT GETDATE(),
    [LastChangedBy] varchar(100) NOT NULL DEFAULT '',
    [LastChangedDateTime] datetime NULL,
    [Token] varchar(100) NOT NULL DEFAULT '',
    [ObvitecExpireDateTime] datetime NULL
);
GO
CREATE TRIGGER [dbo].[PreAuth_Changed] ON [dbo].[PreAuth] AFTER INSERT, UPDATE AS UPDATE [PreAuth] SET [LastChangedDateTime]=GETDATE(), [LastChangedBy]=SUSER_SNAME() WHERE [SeqNum] IN (SELECT [SeqNum] FROM inserted)
GO
