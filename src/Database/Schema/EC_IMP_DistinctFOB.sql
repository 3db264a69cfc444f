CREATE TABLE [dbo].[EC_IMP_DistinctFOB] (
    [SeqNum] int NOT NULL PRIMARY KEY DEFAULT 0,
    [FOB] varchar(80) NOT NULL DEFAULT '',
    [ProdSeqNum] int NOT NULL DEFAULT 0,
    [InsertedBy] varchar(100) NOT NULL DEFAULT SUSER_SNAME(),
    [InsertedDateTime] datetime NULL DEFAULT GETDATE(),
    [LastChangedBy] varchar(100) NOT NULL DEFAULT '',
    [LastChangedDateTime] datetime NULL
);
GO
CREATE TRIGGER [dbo].[EC_IMP_DistinctFOB_Changed] ON [dbo].[EC_IMP_DistinctFOB] AFTER INSERT, UPDATE AS UPDATE [EC_IMP_DistinctFOB] SET [LastChangedDateTime]=GETDATE(), [LastChangedBy]=SUSER_SNAME() WHERE [SeqNum] IN (SELECT [SeqNum] FROM inserted)
GO
