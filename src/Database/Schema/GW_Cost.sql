CREATE TABLE [dbo].[GW_Cost] (
    [SeqNum] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [RevelationStyleNumber] varchar(100) NOT NULL DEFAULT '',
    [Cost] varchar(100) NOT NULL DEFAULT '',
    [CostTypeCode] varchar(100) NOT NULL DEFAULT '',
    [UnitCode] varchar(100) NOT NULL DEFAULT '',
    [FromDate] varchar(255) NOT NULL DEFAULT '',
    [ToDate] varchar(255) NOT NULL DEFAULT '',
    [Promo] varchar(100) NOT NULL DEFAULT '',
    [SizeID] varchar(100) NOT NULL DEFAULT '',
    [ColorID] varchar(100) NOT NULL DEFAULT '',
    [WebPrice] varchar(100) NOT NULL DEFAULT '',
    [MinimumSellingPrice] varchar(100) NOT NULL DEFAULT '',
    [SalePrice] varchar(100) NOT NULL DEFAULT '',
    [EverydayPrice] varchar(100) NOT NULL DEFAULT '',
    [CompareToPrice] varchar(100) NOT NULL DEFAULT '',
    [BuilderPrice] varchar(100) NOT NULL DEFAULT '',
    [CommercialPrice] varchar(100) NOT NULL DEFAULT '',
    [RebateCode] varchar(100) NOT NULL DEFAULT '',
    [Quantity] varchar(100) NOT NULL DEFAULT '',
    [fcB2BFOB] varchar(100) NOT NULL DEFAULT '',
    [InsertedBy] varchar(100) NOT NULL DEFAULT SUSER_SNAME(),
    [InsertedDateTime] datetime NULL DEFAULT GETDATE(),
    [LastChangedBy] varchar(100) NOT NULL DEFAULT '',
    [LastChangedDateTime] datetime NULL
);
GO
CREATE TRIGGER [dbo].[GW_Cost_Changed] ON [dbo].[GW_Cost] AFTER INSERT, UPDATE AS UPDATE [GW_Cost] SET [LastChangedDateTime]=GETDATE(), [LastChangedBy]=SUSER_SNAME() WHERE [SeqNum] IN (SELECT [SeqNum] FROM inserted)
GO
