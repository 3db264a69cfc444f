CREATE TABLE [dbo].[ProductBundleMaster] (
    [SeqNum] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [BundleName] varchar(255) NOT NULL DEFAULT '',
    [PriceListSeqNum] int NOT NULL DEFAULT 0,
    [ColorSeqNum] int NOT NULL DEFAULT 0,
    [SKU] varchar(255) NULL,
    [DefaultQty] int NOT NULL DEFAULT 0,
    [Store_Code] int NOT NULL DEFAULT 0,
    [Source] varchar(255) NOT NULL DEFAULT '',
    [Width] varchar(255) NOT NULL DEFAULT '',
    [Length] varchar(255) NOT NULL DEFAULT '',
    [OldBundleMasterSeqnum] int NOT NULL DEFAULT 0,
    [InsertedBy] varchar(100) NOT NULL DEFAULT SUSER_SNAME(),
    [InsertedDateTime] datetime NULL DEFAULT GETDATE(),
    [LastChangedBy] varchar(100) NOT NULL DEFAULT '',
    [LastChangedDateTime] datetime NULL
);
GO
CREATE TRIGGER [dbo].[ProductBundleMaster_Changed] ON [dbo].[ProductBundleMaster] AFTER INSERT, UPDATE AS UPDATE [ProductBundleMaster] SET [LastChangedDateTime]=GETDATE(), [LastChangedBy]=SUSER_SNAME() WHERE [SeqNum] IN (SELECT [SeqNum] FROM inserted)
GO
