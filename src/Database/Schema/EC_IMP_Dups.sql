CREATE TABLE [dbo].[EC_IMP_Dups] (
    [SeqNum] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [ProdSeqNum] int NOT NULL DEFAULT 0,
    [SKU] varchar(48) NOT NULL DEFAULT '',
    [FOB] varchar(80) NOT NULL DEFAULT '',
    [AccountNumber] varchar(30) NOT NULL DEFAULT '',
    [SenderID] varchar(15) NOT NULL DEFAULT '',
    [InsertedBy] varchar(100) NOT NULL DEFAULT SUSER_SNAME(),
    [InsertedDateTime] datetime NULL DEFAULT GETDATE(),
    [LastChangedBy] varchar(100) NOT NULL DEFAULT '',
    [LastChangedDateTime] datetime NULL
);
GO
CREATE TRIGGER [dbo].[EC_IMP_Dups_Changed] ON [dbo].[EC_IMP_Dups] AFTER INSERT, UPDATE AS UPDATE [EC_IMP_Dups] SET [LastChangedDateTime]=GETDATE(), [LastChangedBy]=SUSER_SNAME() WHERE [SeqNum] IN (SELECT [SeqNum] FROM inserted)
GO
