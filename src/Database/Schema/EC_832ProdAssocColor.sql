-- A price file colour's associated product numbers.
CREATE TABLE [dbo].[EC_832ProdAssocColor] (
    [SeqNum] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [ColorSeqNum] int NOT NULL DEFAULT 0,
    [AssocProdNum] varchar(80) NOT NULL DEFAULT '',
    [InsertedBy] varchar(100) NOT NULL DEFAULT SUSER_SNAME(),
    [InsertedDateTime] datetime NULL DEFAULT GETDATE(),
    [LastChangedBy] varchar(100) NOT NULL DEFAULT '',
    [LastChangedDateTime] datetime NULL
);
GO
CREATE TRIGGER [dbo].[EC_832ProdAssocColor_Changed] ON [dbo].[EC_832ProdAssocColor] AFTER INSERT, UPDATE AS UPDATE [EC_832ProdAssocColor] SET [LastChangedDateTime]=GETDATE(), [LastChangedBy]=SUSER_SNAME() WHERE [SeqNum] IN (SELECT [SeqNum] FROM inserted)
GO
