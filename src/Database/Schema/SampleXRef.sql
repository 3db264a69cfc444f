-- The sample types a price list product uses.
CREATE TABLE [dbo].[SampleXRef] (
    [SeqNum] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [PriceListSeqNum] int NOT NULL DEFAULT 0,
    [SampleTypeSeqNum] int NOT NULL DEFAULT 0,
    [Using] tinyint NOT NULL DEFAULT 0,
    [InsertedBy] varchar(100) NOT NULL DEFAULT SUSER_SNAME(),
    [InsertedDateTime] datetime NULL DEFAULT GETDATE(),
    [LastChangedBy] varchar(100) NOT NULL DEFAULT '',
    [LastChangedDateTime] datetime NULL
);
GO
CREATE TRIGGER [dbo].[SampleXRef_Changed] ON [dbo].[SampleXRef] AFTER INSERT, UPDATE AS UPDATE [SampleXRef] SET [LastChangedDateTime]=GETDATE(), [LastChangedBy]=SUSER_SNAME() WHERE [SeqNum] IN (SELECT [SeqNum] FROM inserted)
GO
