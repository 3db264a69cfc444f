CREATE TABLE [dbo].[Sam_Color] (
    [SeqNum] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [ProdSeqNum] int NOT NULL DEFAULT 0,
    [Color] varchar(255) NOT NULL DEFAULT '',
    [PrivateColor] varchar(255) NOT NULL DEFAULT '',
    [ColorNum] varchar(255) NOT NULL DEFAULT '',
    [PrivColorNum] varchar(255) NOT NULL DEFAULT '',
    [ColorType] varchar(255) NOT NULL DEFAULT '',
    [SKU] varchar(255) NOT NULL DEFAULT '',
    [Manf_SKU] varchar(255) NOT NULL DEFAULT '',
    [UPC] varchar(255) NOT NULL DEFAULT '',
    [ECColorID] varchar(255) NOT NULL DEFAULT '',
    [InActiveDate] varchar(255) NOT NULL DEFAULT '',
    [PricelistSeqNum] int NOT NULL DEFAULT 0,
    [Match] int NOT NULL DEFAULT 0,
    [IsEC] int NOT NULL DEFAULT 0,
    [InsertedBy] varchar(100) NOT NULL DEFAULT SUSER_SNAME(),
    [InsertedDateTime] datetime NULL DEFAULT GETDATE(),
    [LastChangedBy] varchar(100) NOT NULL DEFAULT '',
    [LastChangedDateTime] datetime NULL
);
GO
CREATE TRIGGER [dbo].[Sam_Color_Changed] ON [dbo].[Sam_Color] AFTER INSERT, UPDATE AS UPDATE [Sam_Color] SET [LastChangedDateTime]=GETDATE(), [LastChangedBy]=SUSER_SNAME() WHERE [SeqNum] IN (SELECT [SeqNum] FROM inserted)
GO
