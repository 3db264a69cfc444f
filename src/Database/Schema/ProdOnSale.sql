-- Products on sale (PriceList.SeqNum) and the dates of the sale.
CREATE TABLE [dbo].[ProdOnSale] (
    [SeqNum] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [InsertDate] datetime NULL,
    [PriceListSeqNum] int NOT NULL DEFAULT 0,
    [StartDate] varchar(8) NOT NULL DEFAULT '',
    [EndDate] varchar(8) NOT NULL DEFAULT '',
    [InsertedBy] varchar(100) NOT NULL DEFAULT SUSER_SNAME(),
    [InsertedDateTime] datetime NULL DEFAULT GETDATE(),
    [LastChangedBy] varchar(100) NOT NULL DEFAULT '',
    [LastChangedDateTime] datetime NULL
);
GO
CREATE TRIGGER [dbo].[ProdOnSale_Changed] ON [dbo].[ProdOnSale] AFTER INSERT, UPDATE AS UPDATE [ProdOnSale] SET [LastChangedDateTime]=GETDATE(), [LastChangedBy]=SUSER_SNAME() WHERE [SeqNum] IN (SELECT [SeqNum] FROM inserted)
GO
