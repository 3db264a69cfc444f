CREATE TABLE [dbo].[ColorDesc] (
    [SeqNum] int NOT NULL DEFAULT 0,
    [PrivateColor] varchar(80) NOT NULL DEFAULT '',
    [ColorDesc] varchar(80) NOT NULL DEFAULT '',
    [ReOrderLevel] float NOT NULL DEFAULT 0,
    [ReOrderQty] float NOT NULL DEFAULT 0,
    [ColorSeqNum] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [PatternLength] float NOT NULL DEFAULT 0,
    [PatternWidth] float NOT NULL DEFAULT 0,
    [PatternHorDrop] float NOT NULL DEFAULT 0,
    [PatternVerDrop] float NOT NULL DEFAULT 0,
    [PatternLengthUnits] varchar(2) NOT NULL DEFAULT '',
    [PatternWidthUnits] varchar(2) NOT NULL DEFAULT '',
    [PatternHorDropUnits] varchar(2) NOT NULL DEFAULT '',
    [PatternVerDropUnits] varchar(2) NOT NULL DEFAULT '',
    [ECImport] int NOT NULL DEFAULT 0,
    [OldColorSeqNum] int NOT NULL DEFAULT 0,
    [EcColorID] varchar(80) NOT NULL DEFAULT '',
    [SourcePricelist] int NOT NULL DEFAULT 0,
    [GWPrivColorDesc] tinyint NOT NULL DEFAULT 0,
    [DoNotAverage] tinyint NOT NULL DEFAULT 0,
    [InsertedBy] varchar(100) NOT NULL DEFAULT SUSER_SNAME(),
    [InsertedDateTime] datetime NULL DEFAULT GETDATE(),
    [LastChangedBy] varchar(100) NOT NULL DEFAULT '',
    [LastChangedDateTime] datetime NULL,
    [RecoveryFee] float NOT NULL DEFAULT 0,
    [BuyConversion] float NOT NULL DEFAULT 0,
    [SellConversion] float NOT NULL DEFAULT 0,
    [MMWeb] int NOT NULL DEFAULT 0
);
GO
CREATE TRIGGER [dbo].[ColorDesc_Changed] ON [dbo].[ColorDesc] AFTER INSERT, UPDATE AS UPDATE [ColorDesc] SET [LastChangedDateTime]=GETDATE(), [LastChangedBy]=SUSER_SNAME() WHERE [ColorSeqNum] IN (SELECT [ColorSeqNum] FROM inserted)
GO
