CREATE TABLE [dbo].[EC_ASNPack] (
    [SeqNum] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [HeaderSeqNum] int NOT NULL DEFAULT 0,
    [OrderSeqNum] int NOT NULL DEFAULT 0,
    [HL_IDNum] varchar(255) NOT NULL DEFAULT '',
    [HL_ParentNum] varchar(255) NOT NULL DEFAULT '',
    [Barcode] varchar(255) NOT NULL DEFAULT '',
    [InsertedBy] varchar(100) NOT NULL DEFAULT SUSER_SNAME(),
    [InsertedDateTime] datetime NULL DEFAULT GETDATE(),
    [LastChangedBy] varchar(100) NOT NULL DEFAULT '',
    [LastChangedDateTime] datetime NULL
);
GO
CREATE TRIGGER [dbo].[EC_ASNPack_Changed] ON [dbo].[EC_ASNPack] AFTER INSERT, UPDATE AS UPDATE [EC_ASNPack] SET [LastChangedDateTime]=GETDATE(), [LastChangedBy]=SUSER_SNAME() WHERE [SeqNum] IN (SELECT [SeqNum] FROM inserted)
GO
