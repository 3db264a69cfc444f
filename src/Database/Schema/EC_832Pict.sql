-- A price file's pictures (observation code and address) of a product or colour.
CREATE TABLE [dbo].[EC_832Pict] (
    [SeqNum] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [ProdSeqNum] int NOT NULL DEFAULT 0,
    [ColorSeqNum] int NOT NULL DEFAULT 0,
    [Observation] varchar(3) NOT NULL DEFAULT '',
    [URL] varchar(5000) NOT NULL DEFAULT '',
    [InsertedBy] varchar(100) NOT NULL DEFAULT SUSER_SNAME(),
    [InsertedDateTime] datetime NULL DEFAULT GETDATE(),
    [LastChangedBy] varchar(100) NOT NULL DEFAULT '',
    [LastChangedDateTime] datetime NULL
);
GO
CREATE TRIGGER [dbo].[EC_832Pict_Changed] ON [dbo].[EC_832Pict] AFTER INSERT, UPDATE AS UPDATE [EC_832Pict] SET [LastChangedDateTime]=GETDATE(), [LastChangedBy]=SUSER_SNAME() WHERE [SeqNum] IN (SELECT [SeqNum] FROM inserted)
GO
