CREATE TABLE [dbo].[ItemBarcodeAdjust] (
    [SEQNUM] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [RFMSBARCODE] int NOT NULL DEFAULT 0,
    [SYSTEMREFNUM] int NOT NULL DEFAULT 0,
    [ADJUSTAMT] float NOT NULL DEFAULT 0,
    [LOCATION] varchar(12) NOT NULL DEFAULT '',
    [CANTADJUST] tinyint NOT NULL DEFAULT 0,
    [BARCODESTR] char(99) NOT NULL DEFAULT '',
    [InsertedBy] varchar(100) NOT NULL DEFAULT SUSER_SNAME(),
    [InsertedDateTime] datetime NULL DEFAULT GETDATE(),
    [LastChangedBy] varchar(100) NOT NULL DEFAULT '',
    [LastChangedDateTime] datetime NULL
);
GO
CREATE TRIGGER [dbo].[ItemBarcodeAdjust_Changed] ON [dbo].[ItemBarcodeAdjust] AFTER INSERT, UPDATE AS UPDATE [ItemBarcodeAdjust] SET [LastChangedDateTime]=GETDATE(), [LastChangedBy]=SUSER_SNAME() WHERE [SEQNUM] IN (SELECT [SEQNUM] FROM inserted)
GO
