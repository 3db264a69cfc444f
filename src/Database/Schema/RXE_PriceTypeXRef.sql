CREATE TABLE [dbo].[RXE_PriceTypeXRef] (
    [SeqNum] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [Store] int NOT NULL DEFAULT 0,
    [ProdTypeSeqNum] int NOT NULL DEFAULT 0,
    [PriceLevelMapSeqNum] int NOT NULL DEFAULT 0,
    [RoundMethod] tinyint NOT NULL DEFAULT 0,
    [RoundDollars] tinyint NOT NULL DEFAULT 0,
    [DollarHigh] int NOT NULL DEFAULT 0,
    [DollarLow] int NOT NULL DEFAULT 0,
    [RoundCents] tinyint NOT NULL DEFAULT 0,
    [CentsHigh] int NOT NULL DEFAULT 0,
    [CentsLow] int NOT NULL DEFAULT 0,
    [Cents3] int NOT NULL DEFAULT 0,
    [Cents4] int NOT NULL DEFAULT 0,
    [InsertedBy] varchar(100) NOT NULL DEFAULT SUSER_SNAME(),
    [InsertedDateTime] datetime NULL DEFAULT GETDATE(),
    [LastChangedBy] varchar(100) NOT NULL DEFAULT '',
    [LastChangedDateTime] datetime NULL
);
GO
CREATE TRIGGER [dbo].[RXE_PriceTypeXRef_Changed] ON [dbo].[RXE_PriceTypeXRef] AFTER INSERT, UPDATE AS UPDATE [RXE_PriceTypeXRef] SET [LastChangedDateTime]=GETDATE(), [LastChangedBy]=SUSER_SNAME() WHERE [SeqNum] IN (SELECT [SeqNum] FROM inserted)
GO
