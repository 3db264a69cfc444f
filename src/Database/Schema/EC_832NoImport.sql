CREATE TABLE [dbo].[EC_832NoImport] (
    [SeqNum] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [SenderID] varchar(255) NOT NULL DEFAULT '',
    [AcctNum] varchar(255) NOT NULL DEFAULT '',
    [ECUX] varchar(255) NOT NULL DEFAULT '',
    [SKU] varchar(255) NOT NULL DEFAULT '',
    [InsertedBy] varchar(100) NOT NULL DEFAULT SUSER_SNAME(),
    [InsertedDateTime] datetime NULL DEFAULT GETDATE(),
    [LastChangedBy] varchar(100) NOT NULL DEFAULT '',
    [LastChangedDateTime] datetime NULL
);
GO
CREATE TRIGGER [dbo].[EC_832NoImport_Changed] ON [dbo].[EC_832NoImport] AFTER INSERT, UPDATE AS UPDATE [EC_832NoImport] SET [LastChangedDateTime]=GETDATE(), [LastChangedBy]=SUSER_SNAME() WHERE [SeqNum] IN (SELECT [SeqNum] FROM inserted)
GO
