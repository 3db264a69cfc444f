CREATE TABLE [dbo].[EC_IMP_UpdateTable] (
    [SeqNum] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [FOB] varchar(80) NOT NULL DEFAULT '',
    [ProdSeqNum] int NOT NULL DEFAULT 0,
    [ECIMPProdInfoSeqNum] int NOT NULL DEFAULT 0,
    [InsertedBy] varchar(100) NOT NULL DEFAULT SUSER_SNAME(),
    [InsertedDateTime] datetime NULL DEFAULT GETDATE(),
    [LastChangedBy] varchar(100) NOT NULL DEFAULT '',
    [LastChangedDateTime] datetime NULL
);
GO
CREATE TRIGGER [dbo].[EC_IMP_UpdateTable_Changed] ON [dbo].[EC_IMP_UpdateTable] AFTER INSERT, UPDATE AS UPDATE [EC_IMP_UpdateTable] SET [LastChangedDateTime]=GETDATE(), [LastChangedBy]=SUSER_SNAME() WHERE [SeqNum] IN (SELECT [SeqNum] FROM inserted)
GO
