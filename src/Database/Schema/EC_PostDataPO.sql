CREATE TABLE [dbo].[EC_PostDataPO] (
    [SeqNum] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [SenderID] varchar(255) NOT NULL DEFAULT '',
    [ReceiverID] varchar(255) NOT NULL DEFAULT '',
    [AcctNum] varchar(255) NOT NULL DEFAULT '',
    [PONum] varchar(255) NOT NULL DEFAULT '',
    [PoLine] int NOT NULL DEFAULT 0,
    [QtyOrdered] real NOT NULL DEFAULT 0,
    [Unit] varchar(255) NOT NULL DEFAULT '',
    [UnitPrice] real NOT NULL DEFAULT 0,
    [SKU] varchar(255) NOT NULL DEFAULT '',
    [ProdType] varchar(255) NOT NULL DEFAULT '',
    [Post] tinyint NOT NULL DEFAULT 0,
    [InsertDT] datetime NULL,
    [InsertedBy] varchar(100) NOT NULL DEFAULT SUSER_SNAME(),
    [InsertedDateTime] datetime NULL DEFAULT GETDATE(),
    [LastChangedBy] varchar(100) NOT NULL DEFAULT '',
    [LastChangedDateTime] datetime NULL
);
GO
CREATE TRIGGER [dbo].[EC_PostDataPO_Changed] ON [dbo].[EC_PostDataPO] AFTER INSERT, UPDATE AS UPDATE [EC_PostDataPO] SET [LastChangedDateTime]=GETDATE(), [LastChangedBy]=SUSER_SNAME() WHERE [SeqNum] IN (SELECT [SeqNum] FROM inserted)
GO
