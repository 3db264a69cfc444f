CREATE TABLE [dbo].[LineExtra] (
    [Inv_Num] varchar(8) NOT NULL DEFAULT '',
    [Line_Num] smallint NOT NULL DEFAULT 0,
    [BillQty] float NOT NULL DEFAULT 0,
    [LineArea] varchar(50) NOT NULL DEFAULT '',
    [ColorSeqNum] int NOT NULL DEFAULT 0,
    [Status] tinyint NOT NULL DEFAULT 0,
    [TotalLocked] tinyint NOT NULL DEFAULT 0,
    [ExtraSpace] varchar(144) NOT NULL DEFAULT '',
    [SeqNum] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [PriceListSeqNum] int NOT NULL DEFAULT 0,
    [InsertedBy] varchar(100) NOT NULL DEFAULT SUSER_SNAME(),
    [InsertedDateTime] datetime NULL DEFAULT GETDATE(),
    [LastChangedBy] varchar(100) NOT NULL DEFAULT '',
    [LastChangedDateTime] datetime NULL
);
GO
CREATE TRIGGER [dbo].[LineExtra_Changed] ON [dbo].[LineExtra] AFTER INSERT, UPDATE AS UPDATE [LineExtra] SET [LastChangedDateTime]=GETDATE(), [LastChangedBy]=SUSER_SNAME() WHERE [SeqNum] IN (SELECT [SeqNum] FROM inserted)
GO
