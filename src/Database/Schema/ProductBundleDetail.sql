CREATE TABLE [dbo].[ProductBundleDetail] (
    [SeqNum] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [BundleSeqNum] int NOT NULL DEFAULT 0,
    [PriceListSeqNum] int NOT NULL DEFAULT 0,
    [ColorSeqNum] int NOT NULL DEFAULT 0,
    [SKU] varchar(50) NULL,
    [DetailName] varchar(80) NOT NULL DEFAULT '',
    [DefaultQty] int NOT NULL DEFAULT 0,
    [Store_Code] int NOT NULL DEFAULT 0,
    [Source] varchar(20) NOT NULL DEFAULT '',
    [Width] varchar(20) NOT NULL DEFAULT '',
    [Length] varchar(20) NOT NULL DEFAULT '',
    [OldBundleDetailSeqnum] int NOT NULL DEFAULT 0,
    [InsertedBy] varchar(100) NOT NULL DEFAULT SUSER_SNAME(),
    [InsertedDateTime] datetime NULL DEFAULT GETDATE(),
    [LastChangedBy] varchar(100) NOT NULL DEFAULT '',
    [LastChangedDateTime] datetime NULL
);
GO
CREATE TRIGGER [dbo].[ProductBundleDetail_Changed] ON [dbo].[ProductBundleDetail] AFTER INSERT, UPDATE AS UPDATE [ProductBundleDetail] SET [LastChangedDateTime]=GETDATE(), [LastChangedBy]=SUSER_SNAME() WHERE [SeqNum] IN (SELECT [SeqNum] FROM inserted)
GO
