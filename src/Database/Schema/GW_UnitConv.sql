CREATE TABLE [dbo].[GW_UnitConv] (
    [SeqNum] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [RevelationStyleNumber] varchar(255) NOT NULL DEFAULT '',
    [SizeID] varchar(255) NOT NULL DEFAULT '',
    [Factor] varchar(255) NOT NULL DEFAULT '',
    [FromUnit] varchar(255) NOT NULL DEFAULT '',
    [ToUnit] varchar(255) NOT NULL DEFAULT '',
    [SellMultiple] varchar(255) NOT NULL DEFAULT '',
    [PurchaseMultiple] varchar(255) NOT NULL DEFAULT '',
    [InsertedBy] varchar(100) NOT NULL DEFAULT SUSER_SNAME(),
    [InsertedDateTime] datetime NULL DEFAULT GETDATE(),
    [LastChangedBy] varchar(100) NOT NULL DEFAULT '',
    [LastChangedDateTime] datetime NULL
);
GO
CREATE TRIGGER [dbo].[GW_UnitConv_Changed] ON [dbo].[GW_UnitConv] AFTER INSERT, UPDATE AS UPDATE [GW_UnitConv] SET [LastChangedDateTime]=GETDATE(), [LastChangedBy]=SUSER_SNAME() WHERE [SeqNum] IN (SELECT [SeqNum] FROM inserted)
GO
