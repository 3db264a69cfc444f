CREATE TABLE [dbo].[EC_IMP_SKU] (
    [SeqNum] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [EC832ColorSeqNum] int NOT NULL DEFAULT 0,
    [ColorSeqNum] int NOT NULL DEFAULT 0,
    [DLUPC] varchar(48) NOT NULL DEFAULT '',
    [ManufPartNum] varchar(48) NOT NULL DEFAULT '',
    [UPC] varchar(48) NOT NULL DEFAULT '',
    [Manf_SKU] varchar(48) NOT NULL DEFAULT '',
    [InsertedBy] varchar(100) NOT NULL DEFAULT SUSER_SNAME(),
    [InsertedDateTime] datetime NULL DEFAULT GETDATE(),
    [LastChangedBy] varchar(100) NOT NULL DEFAULT '',
    [LastChangedDateTime] datetime NULL
);
GO
CREATE TRIGGER [dbo].[EC_IMP_SKU_Changed] ON [dbo].[EC_IMP_SKU] AFTER INSERT, UPDATE AS UPDATE [EC_IMP_SKU] SET [LastChangedDateTime]=GETDATE(), [LastChangedBy]=SUSER_SNAME() WHERE [SeqNum] IN (SELECT [SeqNum] FROM inserted)
GO
