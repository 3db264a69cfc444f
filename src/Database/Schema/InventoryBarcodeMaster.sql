CREATE TABLE [dbo].[InventoryBarcodeMaster] (
    [ZENLAVOBarcode] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [Store] int NULL,
    [Pr_Code] varchar(255) NULL,
    [Item_Num] varchar(255) NULL,
    [Style] varchar(255) NULL,
    [Color] varchar(255) NULL,
    [RunLot] varchar(255) NULL,
    [InsertedBy] varchar(100) NOT NULL DEFAULT SUSER_SNAME(),
    [InsertedDateTime] datetime NULL DEFAULT GETDATE(),
    [LastChangedBy] varchar(100) NOT NULL DEFAULT '',
    [LastChangedDateTime] datetime NULL,
    [UPC] varchar(255) NOT NULL DEFAULT ''
);
GO
CREATE TRIGGER [dbo].[InventoryBarcodeMaster_Changed] ON [dbo].[InventoryBarcodeMaster] AFTER INSERT, UPDATE AS UPDATE [InventoryBarcodeMaster] SET [LastChangedDateTime]=GETDATE(), [LastChangedBy]=SUSER_SNAME() WHERE [ZENLAVOBarcode] IN (SELECT [ZENLAVOBarcode] FROM inserted)
GO
