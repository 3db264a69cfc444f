CREATE TABLE [dbo].[EC_832SupplierXRef] (
    [Seqnum] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [SenderID] varchar(255) NOT NULL DEFAULT '',
    [AcctNum] varchar(255) NOT NULL DEFAULT '',
    [SupplierSeqNum] int NOT NULL DEFAULT 0,
    [PSupplierSeqNum] int NOT NULL DEFAULT 0,
    [InsertedBy] varchar(100) NOT NULL DEFAULT SUSER_SNAME(),
    [InsertedDateTime] datetime NULL DEFAULT GETDATE(),
    [LastChangedBy] varchar(100) NOT NULL DEFAULT '',
    [LastChangedDateTime] datetime NULL,
    [StoreCode] int NOT NULL DEFAULT 0
);
GO
CREATE TRIGGER [dbo].[EC_832SupplierXRef_Changed] ON [dbo].[EC_832SupplierXRef] AFTER INSERT, UPDATE AS UPDATE [EC_832SupplierXRef] SET [LastChangedDateTime]=GETDATE(), [LastChangedBy]=SUSER_SNAME() WHERE [Seqnum] IN (SELECT [Seqnum] FROM inserted)
GO
