CREATE TABLE [dbo].[ProdS1] (
    [SeqNum] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [Prod_Code] varchar(2) NOT NULL DEFAULT '',
    [ProdSpec1] varchar(20) NOT NULL DEFAULT '',
    [InsertedBy] varchar(100) NOT NULL DEFAULT SUSER_SNAME(),
    [InsertedDateTime] datetime NULL DEFAULT GETDATE(),
    [LastChangedBy] varchar(100) NOT NULL DEFAULT '',
    [LastChangedDateTime] datetime NULL
);
GO
CREATE TRIGGER [dbo].[ProdS1_Changed] ON [dbo].[ProdS1] AFTER INSERT, UPDATE AS UPDATE [ProdS1] SET [LastChangedDateTime]=GETDATE(), [LastChangedBy]=SUSER_SNAME() WHERE [SeqNum] IN (SELECT [SeqNum] FROM inserted)
GO
