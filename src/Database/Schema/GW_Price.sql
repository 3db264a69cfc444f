CREATE TABLE [dbo].[GW_Price] (
    [SeqNum] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [RevelationStyleNumber] varchar(100) NOT NULL DEFAULT '',
    [SizeID] varchar(100) NOT NULL DEFAULT '',
    [ColorID] varchar(100) NOT NULL DEFAULT '',
    [PriceTypeCode] varchar(100) NOT NULL DEFAULT '',
    [ZENLAVOPriceLevel] varchar(100) NOT NULL DEFAULT '',
    [UnitCode] varchar(100) NOT NULL DEFAULT '',
    [FromDate] varchar(255) NOT NULL DEFAULT '',
    [ToDate] varchar(255) NOT NULL DEFAULT '',
    [Price] varchar(100) NOT NULL DEFAULT '',
    [InsertedBy] varchar(100) NOT NULL DEFAULT SUSER_SNAME(),
    [InsertedDateTime] datetime NULL DEFAULT GETDATE(),
    [LastChangedBy] varchar(100) NOT NULL DEFAULT '',
    [LastChangedDateTime] datetime NULL
);
GO
CREATE TRIGGER [dbo].[GW_Price_Changed] ON [dbo].[GW_Price] AFTER INSERT, UPDATE AS UPDATE [GW_Price] SET [LastChangedDateTime]=GETDATE(), [LastChangedBy]=SUSER_SNAME() WHERE [SeqNum] IN (SELECT [SeqNum] FROM inserted)
GO
