CREATE TABLE [dbo].[BTRBackXRef] (
    [SeqNum] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [ProdSeqNum] int NOT NULL DEFAULT 0,
    [Backing] varchar(255) NOT NULL DEFAULT '',
    [Xtra] varchar(255) NOT NULL DEFAULT '',
    [InsertedBy] varchar(100) NOT NULL DEFAULT SUSER_SNAME(),
    [InsertedDateTime] datetime NULL DEFAULT GETDATE(),
    [LastChangedBy] varchar(100) NOT NULL DEFAULT '',
    [LastChangedDateTime] datetime NULL
);
GO
CREATE TRIGGER [dbo].[BTRBackXRef_Changed] ON [dbo].[BTRBackXRef] AFTER INSERT, UPDATE AS UPDATE [BTRBackXRef] SET [LastChangedDateTime]=GETDATE(), [LastChangedBy]=SUSER_SNAME() WHERE [SeqNum] IN (SELECT [SeqNum] FROM inserted)
GO
