CREATE TABLE [dbo].[EDC_Customer] (
    [SeqNum] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [ZENLAVOCustSeqNum] int NOT NULL DEFAULT 0,
    [AccountNum] varchar(30) NOT NULL DEFAULT '',
    [SenderID] varchar(15) NOT NULL DEFAULT '',
    [SenderIDQualifier] varchar(2) NOT NULL DEFAULT '',
    [FTPFolder] varchar(250) NOT NULL DEFAULT '',
    [FtpUserName] varchar(45) NOT NULL DEFAULT '',
    [FtpPassword] varchar(45) NOT NULL DEFAULT '',
    [RollCost] int NOT NULL DEFAULT 0,
    [CutCost] int NOT NULL DEFAULT 0,
    [ItemCost] int NOT NULL DEFAULT 0,
    [ProdCatalogDoc] tinyint NOT NULL DEFAULT 0,
    [PurOrderDoc] tinyint NOT NULL DEFAULT 0,
    [AdvShipDoc] tinyint NOT NULL DEFAULT 0,
    [InvoiceDoc] tinyint NOT NULL DEFAULT 0,
    [ControlNum832] int NOT NULL DEFAULT 0,
    [ControlNum810] int NOT NULL DEFAULT 0,
    [ControlNum856] int NOT NULL DEFAULT 0,
    [FlagFull832] tinyint NOT NULL DEFAULT 0,
    [InsertedBy] varchar(100) NOT NULL DEFAULT SUSER_SNAME(),
    [InsertedDateTime] datetime NULL DEFAULT GETDATE(),
    [LastChangedBy] varchar(100) NOT NULL DEFAULT '',
    [LastChangedDateTime] datetime NULL
);
GO
CREATE TRIGGER [dbo].[EDC_Customer_Changed] ON [dbo].[EDC_Customer] AFTER INSERT, UPDATE AS UPDATE [EDC_Customer] SET [LastChangedDateTime]=GETDATE(), [LastChangedBy]=SUSER_SNAME() WHERE [SeqNum] IN (SELECT [SeqNum] FROM inserted)
GO
