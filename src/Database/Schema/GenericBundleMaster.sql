CREATE TABLE [dbo].[GenericBundleMaster] (
    [SeqNum] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [BundleName] varchar(50) NOT NULL DEFAULT '',
    [ProdCode] varchar(2) NULL,
    [Style] varchar(80) NULL,
    [PrivateStyle] varchar(80) NULL,
    [StyleNumber] varchar(48) NULL,
    [PrivateStyleNumber] varchar(48) NULL,
    [ColorDesc] varchar(80) NULL,
    [ColorNumber] varchar(80) NULL,
    [ColorSeqNum] int NULL,
    [PricelistSeqNum] int NULL,
    [Width] varchar(20) NOT NULL DEFAULT '',
    [Length] varchar(20) NOT NULL DEFAULT '',
    [DefaultQty] float NOT NULL DEFAULT 0,
    [Store_Code] int NOT NULL DEFAULT 0,
    [Source] varchar(20) NOT NULL DEFAULT '',
    [Units] varchar(6) NOT NULL DEFAULT '',
    [Supplier] varchar(80) NOT NULL DEFAULT '',
    [PrivateSupplier] varchar(80) NOT NULL DEFAULT '',
    [InsertedBy] varchar(100) NOT NULL DEFAULT SUSER_SNAME(),
    [InsertedDateTime] datetime NULL DEFAULT GETDATE(),
    [LastChangedBy] varchar(100) NOT NULL DEFAULT '',
    [LastChangedDateTime] datetime NULL
);
GO
CREATE TRIGGER [dbo].[GenericBundleMaster_Changed] ON [dbo].[GenericBundleMaster] AFTER INSERT, UPDATE AS UPDATE [GenericBundleMaster] SET [LastChangedDateTime]=GETDATE(), [LastChangedBy]=SUSER_SNAME() WHERE [SeqNum] IN (SELECT [SeqNum] FROM inserted)
GO
