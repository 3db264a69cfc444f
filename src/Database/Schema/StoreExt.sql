CREATE TABLE [dbo].[StoreExt] (
    [SeqNum] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [InString] varchar(255) NOT NULL DEFAULT '',
    [InStore] int NOT NULL DEFAULT 0,
    [InsertedBy] varchar(100) NOT NULL DEFAULT SUSER_SNAME(),
    [InsertedDateTime] datetime NULL DEFAULT GETDATE(),
    [LastChangedBy] varchar(100) NOT NULL DEFAULT '',
    [LastChangedDateTime] datetime NULL
);
GO
CREATE TRIGGER [dbo].[StoreExt_Changed] ON [dbo].[StoreExt] AFTER INSERT, UPDATE AS UPDATE [StoreExt] SET [LastChangedDateTime]=GETDATE(), [LastChangedBy]=SUSER_SNAME() WHERE [SeqNum] IN (SELECT [SeqNum] FROM inserted)
GO
