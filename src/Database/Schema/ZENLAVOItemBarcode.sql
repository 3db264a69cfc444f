CREATE TABLE [dbo].[ZENLAVOItemBarcode] (
    [SEQNUM] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [RFMSBARCODE] int NOT NULL DEFAULT 0,
    [SYSTEM] float NOT NULL DEFAULT 0,
    [ADJUSTED] float NOT NULL DEFAULT 0,
    [PHYSICAL] float NOT NULL DEFAULT 0,
    [PREPARED] tinyint NOT NULL DEFAULT 0,
    [STATUS] int NOT NULL DEFAULT 0,
    [QTYRECONCILED] tinyint NOT NULL DEFAULT 0,
    [LOCATIONRECONCILED] tinyint NOT NULL DEFAULT 0,
    [SysRefNum] int NOT NULL DEFAULT 0,
    [Store] int NOT NULL DEFAULT 0,
    [BarcodeStr] varchar(99) NOT NULL DEFAULT '',
    [InsertedBy] varchar(100) NOT NULL DEFAULT SUSER_SNAME(),
    [InsertedDateTime] datetime NULL DEFAULT GETDATE(),
    [LastChangedBy] varchar(100) NOT NULL DEFAULT '',
    [LastChangedDateTime] datetime NULL
);
GO
CREATE TRIGGER [dbo].[ZENLAVOItemBarcode_Changed] ON [dbo].[ZENLAVOItemBarcode] AFTER INSERT, UPDATE AS UPDATE [ZENLAVOItemBarcode] SET [LastChangedDateTime]=GETDATE(), [LastChangedBy]=SUSER_SNAME() WHERE [SEQNUM] IN (SELECT [SEQNUM] FROM inserted)
GO
