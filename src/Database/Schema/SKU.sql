CREATE TABLE [dbo].[SKU] (
    [ColorSeqNum] int NOT NULL DEFAULT 0,
    [SKU] varchar(255) NOT NULL DEFAULT '',
    [UPC] varchar(255) NOT NULL DEFAULT '',
    [SenderID] varchar(255) NOT NULL DEFAULT '',
    [IDQualifier] varchar(255) NOT NULL DEFAULT '',
    [Manf_SKU] varchar(255) NOT NULL DEFAULT '',
    [ExtraSpace] varchar(255) NOT NULL DEFAULT '',
    [SeqNum] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [InsertedBy] varchar(100) NOT NULL DEFAULT SUSER_SNAME(),
    [InsertedDateTime] datetime NULL DEFAULT GETDATE(),
    [LastChangedBy] varchar(100) NOT NULL DEFAULT '',
    [LastChangedDateTime] datetime NULL
);
GO
CREATE TRIGGER [dbo].[SKU_Changed] ON [dbo].[SKU] AFTER INSERT, UPDATE AS UPDATE [SKU] SET [LastChangedDateTime]=GETDATE(), [LastChangedBy]=SUSER_SNAME() WHERE [SeqNum] IN (SELECT [SeqNum] FROM inserted)
GO
