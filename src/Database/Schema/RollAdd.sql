CREATE TABLE [dbo].[RollAdd] (
    [SeqNum] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [PriceListSeqNum] int NOT NULL DEFAULT 0,
    [RollLength] float NOT NULL DEFAULT 0,
    [RollWidth] float NOT NULL DEFAULT 0,
    [Quality] int NOT NULL DEFAULT 0,
    [Backing] int NOT NULL DEFAULT 0,
    [Warranty] int NOT NULL DEFAULT 0,
    [PileHeight] float NOT NULL DEFAULT 0,
    [Weight] float NOT NULL DEFAULT 0,
    [ToxicityNum] varchar(20) NOT NULL DEFAULT '',
    [ECFaceWeight] float NOT NULL DEFAULT 0,
    [ECFaceWeightUOM] varchar(2) NOT NULL DEFAULT '',
    [CutGap] float NOT NULL DEFAULT 0,
    [SeamWidth] float NOT NULL DEFAULT 0,
    [CutSquare] tinyint NOT NULL DEFAULT 0,
    [CutGapType] varchar(10) NOT NULL DEFAULT '',
    [InsertedBy] varchar(100) NOT NULL DEFAULT SUSER_SNAME(),
    [InsertedDateTime] datetime NULL DEFAULT GETDATE(),
    [LastChangedBy] varchar(100) NOT NULL DEFAULT '',
    [LastChangedDateTime] datetime NULL,
    [CutIncrement] int NOT NULL DEFAULT 0
);
GO
CREATE TRIGGER [dbo].[RollAdd_Changed] ON [dbo].[RollAdd] AFTER INSERT, UPDATE AS UPDATE [RollAdd] SET [LastChangedDateTime]=GETDATE(), [LastChangedBy]=SUSER_SNAME() WHERE [SeqNum] IN (SELECT [SeqNum] FROM inserted)
GO
