CREATE TABLE [dbo].[EDC_ProdHead] (
    [SeqNum] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [PricelistSeqNum] int NOT NULL DEFAULT 0,
    [MaterClass] varchar(3) NOT NULL DEFAULT '',
    [MaterSClass] varchar(3) NOT NULL DEFAULT '',
    [MaterResCom] varchar(1) NOT NULL DEFAULT '',
    [FOBPoint] varchar(80) NOT NULL DEFAULT '',
    [InsertedBy] varchar(100) NOT NULL DEFAULT SUSER_SNAME(),
    [InsertedDateTime] datetime NULL DEFAULT GETDATE(),
    [LastChangedBy] varchar(100) NOT NULL DEFAULT '',
    [LastChangedDateTime] datetime NULL
);
GO
CREATE TRIGGER [dbo].[EDC_ProdHead_Changed] ON [dbo].[EDC_ProdHead] AFTER INSERT, UPDATE AS UPDATE [EDC_ProdHead] SET [LastChangedDateTime]=GETDATE(), [LastChangedBy]=SUSER_SNAME() WHERE [SeqNum] IN (SELECT [SeqNum] FROM inserted)
GO
