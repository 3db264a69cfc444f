CREATE TABLE [dbo].[OrderType] (
    [SeqNum] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [Description] varchar(30) NOT NULL DEFAULT '',
    [Inactive] tinyint NOT NULL DEFAULT 0,
    [InsertedBy] varchar(100) NOT NULL DEFAULT SUSER_SNAME(),
    [InsertedDateTime] datetime NULL DEFAULT GETDATE(),
    [LastChangedBy] varchar(100) NOT NULL DEFAULT '',
    [LastChangedDateTime] datetime NULL
);
GO
CREATE TRIGGER [dbo].[OrderType_Changed] ON [dbo].[OrderType] AFTER INSERT, UPDATE AS UPDATE [OrderType] SET [LastChangedDateTime]=GETDATE(), [LastChangedBy]=SUSER_SNAME() WHERE [SeqNum] IN (SELECT [SeqNum] FROM inserted)
GO
