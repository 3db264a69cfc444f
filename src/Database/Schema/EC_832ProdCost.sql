CREATE TABLE [dbo].[EC_832ProdCost] (
    [SeqNum] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [ProdSeqNum] int NOT NULL DEFAULT 0,
    [PriceCode] varchar(3) NOT NULL DEFAULT '',
    [UnitPrice] real NOT NULL DEFAULT 0,
    [Quantity] varchar(15) NOT NULL DEFAULT '',
    [UOM] varchar(2) NOT NULL DEFAULT '',
    [BasisUnitCode] varchar(2) NOT NULL DEFAULT '',
    [PromoStartDate] varchar(8) NOT NULL DEFAULT '',
    [PromoEndDate] varchar(8) NOT NULL DEFAULT '',
    [FOB] varchar(80) NOT NULL DEFAULT '',
    [RebateDollarAmt] real NOT NULL DEFAULT 0,
    [RebatePercent] varchar(6) NOT NULL DEFAULT '',
    [MarginDollarAmt] real NOT NULL DEFAULT 0,
    [MarginPercent] varchar(6) NOT NULL DEFAULT '',
    [ConditionalVal] varchar(4) NOT NULL DEFAULT '',
    [EffectiveDate] varchar(8) NOT NULL DEFAULT '',
    [PendingDate] varchar(8) NOT NULL DEFAULT '',
    [DroppedeDate] varchar(8) NOT NULL DEFAULT '',
    [ErrorDate] varchar(8) NOT NULL DEFAULT '',
    [Conversion] varchar(2) NOT NULL DEFAULT '',
    [InsertedBy] varchar(100) NOT NULL DEFAULT SUSER_SNAME(),
    [InsertedDateTime] datetime NULL DEFAULT GETDATE(),
    [LastChangedBy] varchar(100) NOT NULL DEFAULT '',
    [LastChangedDateTime] datetime NULL
);
GO
CREATE TRIGGER [dbo].[EC_832ProdCost_Changed] ON [dbo].[EC_832ProdCost] AFTER INSERT, UPDATE AS UPDATE [EC_832ProdCost] SET [LastChangedDateTime]=GETDATE(), [LastChangedBy]=SUSER_SNAME() WHERE [SeqNum] IN (SELECT [SeqNum] FROM inserted)
GO
