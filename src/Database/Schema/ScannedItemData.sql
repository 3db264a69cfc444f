CREATE TABLE [dbo].[ScannedItemData] (
    [SeqNum] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [Location] varchar(255) NULL,
    [ZENLAVOBarcodeStr] varchar(255) NULL,
    [ZENLAVOBarcode] int NULL,
    [Qty] float NULL,
    [IgnoreThisBarcode] tinyint NULL,
    [QtyProcessed] tinyint NULL,
    [LocationProcessed] tinyint NULL,
    [BCType] varchar(255) NULL,
    [InsertedBy] varchar(100) NOT NULL DEFAULT SUSER_SNAME(),
    [InsertedDateTime] datetime NULL DEFAULT GETDATE(),
    [LastChangedBy] varchar(100) NOT NULL DEFAULT '',
    [LastChangedDateTime] datetime NULL
);
GO
CREATE TRIGGER [dbo].[ScannedItemData_Changed] ON [dbo].[ScannedItemData] AFTER INSERT, UPDATE AS UPDATE [ScannedItemData] SET [LastChangedDateTime]=GETDATE(), [LastChangedBy]=SUSER_SNAME() WHERE [SeqNum] IN (SELECT [SeqNum] FROM inserted)
GO
