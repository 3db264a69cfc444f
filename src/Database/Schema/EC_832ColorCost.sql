-- A price file colour's own costs.
CREATE TABLE [dbo].[EC_832ColorCost] (
    [SeqNum] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [ProdSeqNum] int NOT NULL DEFAULT 0,
    [ColorSeqNum] int NOT NULL DEFAULT 0,
    [PriceCode] varchar(3) NOT NULL DEFAULT '',
    [UnitPrice] real NOT NULL DEFAULT 0,
    [Quantity] varchar(15) NOT NULL DEFAULT '',
    [UOM] varchar(2) NOT NULL DEFAULT '',
    [BasisUnitCode] varchar(3) NOT NULL DEFAULT '',
    [PromoStartDate] varchar(8) NOT NULL DEFAULT '',
    [PromoEndDate] varchar(8) NOT NULL DEFAULT '',
    [ConditionalVal] varchar(8) NOT NULL DEFAULT '',
    [InsertedBy] varchar(100) NOT NULL DEFAULT SUSER_SNAME(),
    [InsertedDateTime] datetime NULL DEFAULT GETDATE(),
    [LastChangedBy] varchar(100) NOT NULL DEFAULT '',
    [LastChangedDateTime] datetime NULL
);
GO
CREATE TRIGGER [dbo].[EC_832ColorCost_Changed] ON [dbo].[EC_832ColorCost] AFTER INSERT, UPDATE AS UPDATE [EC_832ColorCost] SET [LastChangedDateTime]=GETDATE(), [LastChangedBy]=SUSER_SNAME() WHERE [SeqNum] IN (SELECT [SeqNum] FROM inserted)
GO
