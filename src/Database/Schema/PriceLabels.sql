CREATE TABLE [dbo].[PriceLabels] (
    [SeqNum] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [Store] int NOT NULL DEFAULT 0,
    [PriceLabel1] varchar(20) NOT NULL DEFAULT '',
    [PriceLabel2] varchar(20) NOT NULL DEFAULT '',
    [PriceLabel3] varchar(20) NOT NULL DEFAULT '',
    [PriceLabel4] varchar(20) NOT NULL DEFAULT '',
    [PriceLabel5] varchar(20) NOT NULL DEFAULT '',
    [PriceLabel6] varchar(20) NOT NULL DEFAULT '',
    [PriceLabel7] varchar(20) NOT NULL DEFAULT '',
    [PriceLabel8] varchar(20) NOT NULL DEFAULT '',
    [PriceLabel9] varchar(20) NOT NULL DEFAULT '',
    [PriceLabel10] varchar(20) NOT NULL DEFAULT '',
    [PriceLabel11] varchar(20) NOT NULL DEFAULT '',
    [PriceLabel12] varchar(20) NOT NULL DEFAULT '',
    [PriceLabelSRP] varchar(20) NOT NULL DEFAULT '',
    [InsertedBy] varchar(100) NOT NULL DEFAULT SUSER_SNAME(),
    [InsertedDateTime] datetime NULL DEFAULT GETDATE(),
    [LastChangedBy] varchar(100) NOT NULL DEFAULT '',
    [LastChangedDateTime] datetime NULL
);
GO
CREATE TRIGGER [dbo].[PriceLabels_Changed] ON [dbo].[PriceLabels] AFTER INSERT, UPDATE AS UPDATE [PriceLabels] SET [LastChangedDateTime]=GETDATE(), [LastChangedBy]=SUSER_SNAME() WHERE [SeqNum] IN (SELECT [SeqNum] FROM inserted)
GO
