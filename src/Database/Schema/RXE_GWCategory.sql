CREATE TABLE [dbo].[RXE_GWCategory] (
    [SeqNum] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [CategoryID] int NOT NULL DEFAULT 0,
    [ProductCategory] varchar(255) NOT NULL DEFAULT '',
    [ProductGroup] varchar(255) NOT NULL DEFAULT '',
    [PrCode] varchar(255) NOT NULL DEFAULT '',
    [GuidSeqNum] int NOT NULL DEFAULT 0,
    [InsertedBy] varchar(100) NOT NULL DEFAULT SUSER_SNAME(),
    [InsertedDateTime] datetime NULL DEFAULT GETDATE(),
    [LastChangedBy] varchar(100) NOT NULL DEFAULT '',
    [LastChangedDateTime] datetime NULL
);
GO
CREATE TRIGGER [dbo].[RXE_GWCategory_Changed] ON [dbo].[RXE_GWCategory] AFTER INSERT, UPDATE AS UPDATE [RXE_GWCategory] SET [LastChangedDateTime]=GETDATE(), [LastChangedBy]=SUSER_SNAME() WHERE [SeqNum] IN (SELECT [SeqNum] FROM inserted)
GO
