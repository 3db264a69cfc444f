CREATE TABLE [dbo].[RXE_PriceLevelMap] (
    [SeqNum] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [Store] int NOT NULL DEFAULT 0,
    [PriceName] varchar(255) NOT NULL DEFAULT '',
    [ZenlavoPriceLevel] int NOT NULL DEFAULT 0,
    [Monitor] bit NOT NULL DEFAULT 0,
    [InsertedBy] varchar(100) NOT NULL DEFAULT SUSER_SNAME(),
    [InsertedDateTime] datetime NULL DEFAULT GETDATE(),
    [LastChangedBy] varchar(100) NOT NULL DEFAULT '',
    [LastChangedDateTime] datetime NULL
);
GO
CREATE TRIGGER [dbo].[RXE_PriceLevelMap_Changed] ON [dbo].[RXE_PriceLevelMap] AFTER INSERT, UPDATE AS UPDATE [RXE_PriceLevelMap] SET [LastChangedDateTime]=GETDATE(), [LastChangedBy]=SUSER_SNAME() WHERE [SeqNum] IN (SELECT [SeqNum] FROM inserted)
GO
