CREATE TABLE [dbo].[E855SubLines] (
    [SeqNum] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [E855_SeqNum] int NOT NULL DEFAULT 0,
    [ChangeCode] varchar(255) NOT NULL DEFAULT '',
    [PriceCode] varchar(255) NOT NULL DEFAULT '',
    [UnitPrice] float NOT NULL DEFAULT 0,
    [BoU_PriceCode] varchar(255) NOT NULL DEFAULT '',
    [Qty] float NOT NULL DEFAULT 0,
    [BoU_QtyCode] varchar(255) NOT NULL DEFAULT '',
    [Description] varchar(255) NOT NULL DEFAULT '',
    [InsertedBy] varchar(100) NOT NULL DEFAULT SUSER_SNAME(),
    [InsertedDateTime] datetime NULL DEFAULT GETDATE(),
    [LastChangedBy] varchar(100) NOT NULL DEFAULT '',
    [LastChangedDateTime] datetime NULL
);
GO
CREATE TRIGGER [dbo].[E855SubLines_Changed] ON [dbo].[E855SubLines] AFTER INSERT, UPDATE AS UPDATE [E855SubLines] SET [LastChangedDateTime]=GETDATE(), [LastChangedBy]=SUSER_SNAME() WHERE [SeqNum] IN (SELECT [SeqNum] FROM inserted)
GO
