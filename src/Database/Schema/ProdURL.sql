-- Addresses (pictures, documents) of a price list colour.
CREATE TABLE [dbo].[ProdURL] (
    [SeqNum] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [ColorSeqNum] int NOT NULL DEFAULT 0,
    [Description] varchar(160) NOT NULL DEFAULT '',
    [URL] varchar(500) NOT NULL DEFAULT '',
    [Custom] tinyint NOT NULL DEFAULT 0,
    [InsertedBy] varchar(100) NOT NULL DEFAULT SUSER_SNAME(),
    [InsertedDateTime] datetime NULL DEFAULT GETDATE(),
    [LastChangedBy] varchar(100) NOT NULL DEFAULT '',
    [LastChangedDateTime] datetime NULL
);
GO
CREATE TRIGGER [dbo].[ProdURL_Changed] ON [dbo].[ProdURL] AFTER INSERT, UPDATE AS UPDATE [ProdURL] SET [LastChangedDateTime]=GETDATE(), [LastChangedBy]=SUSER_SNAME() WHERE [SeqNum] IN (SELECT [SeqNum] FROM inserted)
GO
