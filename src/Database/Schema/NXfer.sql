CREATE TABLE [dbo].[NXfer] (
    [SeqNum] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [SourceName] varchar(12) NOT NULL DEFAULT '',
    [PrCode] varchar(2) NOT NULL DEFAULT '',
    [InventNum] varchar(12) NOT NULL DEFAULT '',
    [InventName] varchar(20) NOT NULL DEFAULT '',
    [InventDesc] varchar(20) NOT NULL DEFAULT '',
    [TransferDate] varchar(255) NOT NULL DEFAULT '',
    [BeginningAmount] float NOT NULL DEFAULT 0,
    [AmountTransfered] float NOT NULL DEFAULT 0,
    [TransferValue] float NOT NULL DEFAULT 0,
    [Units] varchar(5) NOT NULL DEFAULT '',
    [Location] varchar(12) NOT NULL DEFAULT '',
    [StoreFrom] int NOT NULL DEFAULT 0,
    [StoreTo] int NOT NULL DEFAULT 0,
    [InsertedBy] varchar(100) NOT NULL DEFAULT SUSER_SNAME(),
    [InsertedDateTime] datetime NULL DEFAULT GETDATE(),
    [LastChangedBy] varchar(100) NOT NULL DEFAULT '',
    [LastChangedDateTime] datetime NULL
);
GO
CREATE TRIGGER [dbo].[NXfer_Changed] ON [dbo].[NXfer] AFTER INSERT, UPDATE AS UPDATE [NXfer] SET [LastChangedDateTime]=GETDATE(), [LastChangedBy]=SUSER_SNAME() WHERE [SeqNum] IN (SELECT [SeqNum] FROM inserted)
GO
