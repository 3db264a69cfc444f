CREATE TABLE [dbo].[ProdLink] (
    [SeqNum] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [ColorSeqNum] int NOT NULL DEFAULT 0,
    [LinkID] int NOT NULL DEFAULT 0,
    [PriceListSeqNum] int NOT NULL DEFAULT 0,
    [PrivateStyle] varchar(255) NOT NULL DEFAULT '',
    [PrivateColor] varchar(255) NOT NULL DEFAULT '',
    [SupplierStyle] varchar(255) NOT NULL DEFAULT '',
    [Color] varchar(255) NOT NULL DEFAULT '',
    [SupplierStyleNumber] varchar(255) NOT NULL DEFAULT '',
    [PrivateStyleNumber] varchar(255) NOT NULL DEFAULT '',
    [SupplierColorNumber] varchar(255) NOT NULL DEFAULT '',
    [PrivateColorNumber] varchar(255) NOT NULL DEFAULT '',
    [Supplier] varchar(255) NOT NULL DEFAULT '',
    [Manufacturer] varchar(255) NOT NULL DEFAULT '',
    [RollCost] money NOT NULL DEFAULT 0,
    [CutCost] money NOT NULL DEFAULT 0,
    [SKU] varchar(255) NOT NULL DEFAULT '',
    [DefaultChoice] bit NOT NULL DEFAULT 0,
    [ProductType] varchar(255) NOT NULL DEFAULT '',
    [Reserved] varchar(255) NOT NULL DEFAULT '',
    [Store_Code] int NOT NULL DEFAULT 0,
    [InsertedBy] varchar(100) NOT NULL DEFAULT SUSER_SNAME(),
    [InsertedDateTime] datetime NULL DEFAULT GETDATE(),
    [LastChangedBy] varchar(100) NOT NULL DEFAULT '',
    [LastChangedDateTime] datetime NULL
);
GO
CREATE TRIGGER [dbo].[ProdLink_Changed] ON [dbo].[ProdLink] AFTER INSERT, UPDATE AS UPDATE [ProdLink] SET [LastChangedDateTime]=GETDATE(), [LastChangedBy]=SUSER_SNAME() WHERE [SeqNum] IN (SELECT [SeqNum] FROM inserted)
GO
