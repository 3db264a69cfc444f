CREATE TABLE [dbo].[TieredCost] (
    [SeqNum] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [Type] tinyint NOT NULL DEFAULT 0,
    [PriceListSeqNum] int NOT NULL DEFAULT 0,
    [ColorSeqNum] int NOT NULL DEFAULT 0,
    [CostType] tinyint NOT NULL DEFAULT 0,
    [Cost] float NOT NULL DEFAULT 0,
    [MinQty] float NOT NULL DEFAULT 0,
    [DateFrom] varchar(8) NOT NULL DEFAULT '',
    [DateTo] varchar(8) NOT NULL DEFAULT '',
    [PackageType] varchar(2) NOT NULL DEFAULT '',
    [PackageUOM] varchar(5) NOT NULL DEFAULT '',
    [StoreCode] int NOT NULL DEFAULT 0,
    [Active] tinyint NOT NULL DEFAULT 0,
    [Comment] varchar(100) NOT NULL DEFAULT '',
    [InsertDateTime] datetime NULL,
    [ModifyDateTime] datetime NULL,
    [PackageQTY] float NOT NULL DEFAULT 0,
    [InsertedBy] varchar(100) NOT NULL DEFAULT SUSER_SNAME(),
    [InsertedDateTime] datetime NULL DEFAULT GETDATE(),
    [LastChangedBy] varchar(100) NOT NULL DEFAULT '',
    [LastChangedDateTime] datetime NULL
);
GO
CREATE TRIGGER [dbo].[TieredCost_Changed] ON [dbo].[TieredCost] AFTER INSERT, UPDATE AS UPDATE [TieredCost] SET [LastChangedDateTime]=GETDATE(), [LastChangedBy]=SUSER_SNAME() WHERE [SeqNum] IN (SELECT [SeqNum] FROM inserted)
GO
