CREATE TABLE [dbo].[ColorCost] (
    [SeqNum] int NOT NULL PRIMARY KEY DEFAULT 0,
    [ColorDescSeqNum] int NOT NULL DEFAULT 0,
    [ColorSeqNum] int NOT NULL DEFAULT 0,
    [CostType] tinyint NOT NULL DEFAULT 0,
    [Cost] float NULL,
    [MinQty] float NOT NULL DEFAULT 0,
    [DateFrom] varchar(255) NOT NULL DEFAULT '',
    [DateTo] varchar(255) NOT NULL DEFAULT '',
    [Active] tinyint NULL,
    [Comment] varchar(50) NULL,
    [PackageType] char(2) NULL,
    [PackageUOM] char(2) NULL,
    [StoreCode] int NULL,
    [InsertDateTime] datetime NULL,
    [ModifyDateTime] datetime NULL,
    [PackageQty] float NULL,
    [InsertedBy] varchar(100) NOT NULL DEFAULT SUSER_SNAME(),
    [InsertedDateTime] datetime NULL DEFAULT GETDATE(),
    [LastChangedBy] varchar(100) NOT NULL DEFAULT '',
    [LastChangedDateTime] datetime NULL
);
GO
CREATE TRIGGER [dbo].[ColorCost_Changed] ON [dbo].[ColorCost] AFTER INSERT, UPDATE AS UPDATE [ColorCost] SET [LastChangedDateTime]=GETDATE(), [LastChangedBy]=SUSER_SNAME() WHERE [SeqNum] IN (SELECT [SeqNum] FROM inserted)
GO
