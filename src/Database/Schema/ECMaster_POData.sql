CREATE TABLE [dbo].[ECMaster_POData] (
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
    [InsertDT] datetime NULL,
    [InsertedBy] varchar(100) NOT NULL DEFAULT SUSER_SNAME(),
    [InsertedDateTime] datetime NULL DEFAULT GETDATE(),
    [LastChangedBy] varchar(100) NOT NULL DEFAULT '',
    [LastChangedDateTime] datetime NULL
);
GO
CREATE TRIGGER [dbo].[ECMaster_POData_Changed] ON [dbo].[ECMaster_POData] AFTER INSERT, UPDATE AS UPDATE [ECMaster_POData] SET [LastChangedDateTime]=GETDATE(), [LastChangedBy]=SUSER_SNAME() WHERE [SeqNum] IN (SELECT [SeqNum] FROM inserted)
GO
