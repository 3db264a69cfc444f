CREATE TABLE [dbo].[TokenInfo] (
    [SeqNum] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [CustSeqNum] int NOT NULL DEFAULT 0,
    [Token] varchar(255) NOT NULL DEFAULT '',
    [BillingZip] varchar(255) NOT NULL DEFAULT '',
    [Expiry] varchar(255) NOT NULL DEFAULT '',
    [Note] varchar(255) NOT NULL DEFAULT '',
    [InternalUse] tinyint NOT NULL DEFAULT 0,
    [Inactive] tinyint NOT NULL DEFAULT 0,
    [InsertedBy] varchar(100) NOT NULL DEFAULT SUSER_SNAME(),
    [InsertedDateTime] datetime NULL DEFAULT GETDATE(),
    [LastChangedBy] varchar(100) NOT NULL DEFAULT '',
    [LastChangedDateTime] datetime NULL
);
GO
CREATE TRIGGER [dbo].[TokenInfo_Changed] ON [dbo].[TokenInfo] AFTER INSERT, UPDATE AS UPDATE [TokenInfo] SET [LastChangedDateTime]=GETDATE(), [LastChangedBy]=SUSER_SNAME() WHERE [SeqNum] IN (SELECT [SeqNum] FROM inserted)
GO
