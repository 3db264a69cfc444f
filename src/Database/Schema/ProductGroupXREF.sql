-- The product sets (groups) a price list product or colour belongs to.
CREATE TABLE [dbo].[ProductGroupXREF] (
    [SeqNum] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [PricelistSeqnum] int NOT NULL DEFAULT 0,
    [ColorSeqnum] int NOT NULL DEFAULT 0,
    [GroupSeqnum] int NOT NULL DEFAULT 0,
    [InsertedBy] varchar(100) NOT NULL DEFAULT SUSER_SNAME(),
    [InsertedDateTime] datetime NULL DEFAULT GETDATE(),
    [LastChangedBy] varchar(100) NOT NULL DEFAULT '',
    [LastChangedDateTime] datetime NULL
);
GO
CREATE TRIGGER [dbo].[ProductGroupXREF_Changed] ON [dbo].[ProductGroupXREF] AFTER INSERT, UPDATE AS UPDATE [ProductGroupXREF] SET [LastChangedDateTime]=GETDATE(), [LastChangedBy]=SUSER_SNAME() WHERE [SeqNum] IN (SELECT [SeqNum] FROM inserted)
GO
