CREATE TABLE [dbo].[EDC_CustProdXfer] (
    [SeqNum] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [ZENLAVOCustSeqNum] int NOT NULL DEFAULT 0,
    [ColorSeqNum] int NOT NULL DEFAULT 0,
    [Last832Date] varchar(255) NOT NULL DEFAULT '',
    [DropFromCatalogDate] varchar(255) NOT NULL DEFAULT '',
    [Last832DocName] varchar(12) NOT NULL DEFAULT '',
    [InsertedBy] varchar(100) NOT NULL DEFAULT SUSER_SNAME(),
    [InsertedDateTime] datetime NULL DEFAULT GETDATE(),
    [LastChangedBy] varchar(100) NOT NULL DEFAULT '',
    [LastChangedDateTime] datetime NULL
);
GO
CREATE TRIGGER [dbo].[EDC_CustProdXfer_Changed] ON [dbo].[EDC_CustProdXfer] AFTER INSERT, UPDATE AS UPDATE [EDC_CustProdXfer] SET [LastChangedDateTime]=GETDATE(), [LastChangedBy]=SUSER_SNAME() WHERE [SeqNum] IN (SELECT [SeqNum] FROM inserted)
GO
