CREATE TABLE [dbo].[FreightCost] (
    [SeqNum] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [PriceListSeqNum] int NOT NULL DEFAULT 0,
    [Cost] float NOT NULL DEFAULT 0,
    [InsertDateTime] datetime NULL,
    [Update] tinyint NOT NULL DEFAULT 0,
    [InsertedBy] varchar(100) NOT NULL DEFAULT SUSER_SNAME(),
    [InsertedDateTime] datetime NULL DEFAULT GETDATE(),
    [LastChangedBy] varchar(100) NOT NULL DEFAULT '',
    [LastChangedDateTime] datetime NULL
);
GO
CREATE TRIGGER [dbo].[FreightCost_Changed] ON [dbo].[FreightCost] AFTER INSERT, UPDATE AS UPDATE [FreightCost] SET [LastChangedDateTime]=GETDATE(), [LastChangedBy]=SUSER_SNAME() WHERE [SeqNum] IN (SELECT [SeqNum] FROM inserted)
GO
