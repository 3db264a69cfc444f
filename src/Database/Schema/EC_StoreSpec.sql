CREATE TABLE [dbo].[EC_StoreSpec] (
    [SeqNum] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [StoreCode] int NOT NULL DEFAULT 0,
    [SenderID] varchar(15) NOT NULL DEFAULT '',
    [AccountNum] varchar(30) NOT NULL DEFAULT '',
    [InsertedBy] varchar(100) NOT NULL DEFAULT SUSER_SNAME(),
    [InsertedDateTime] datetime NULL DEFAULT GETDATE(),
    [LastChangedBy] varchar(100) NOT NULL DEFAULT '',
    [LastChangedDateTime] datetime NULL
);
GO
CREATE TRIGGER [dbo].[EC_StoreSpec_Changed] ON [dbo].[EC_StoreSpec] AFTER INSERT, UPDATE AS UPDATE [EC_StoreSpec] SET [LastChangedDateTime]=GETDATE(), [LastChangedBy]=SUSER_SNAME() WHERE [SeqNum] IN (SELECT [SeqNum] FROM inserted)
GO
