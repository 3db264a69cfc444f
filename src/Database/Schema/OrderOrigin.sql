CREATE TABLE [dbo].[OrderOrigin] (
    [SeqNum] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [Origin] varchar(255) NOT NULL DEFAULT '',
    [InsertedBy] varchar(100) NOT NULL DEFAULT SUSER_SNAME(),
    [InsertedDateTime] datetime NULL DEFAULT GETDATE(),
    [LastChangedBy] varchar(100) NOT NULL DEFAULT '',
    [LastChangedDateTime] datetime NULL
);
GO
CREATE TRIGGER [dbo].[OrderOrigin_Changed] ON [dbo].[OrderOrigin] AFTER INSERT, UPDATE AS UPDATE [OrderOrigin] SET [LastChangedDateTime]=GETDATE(), [LastChangedBy]=SUSER_SNAME() WHERE [SeqNum] IN (SELECT [SeqNum] FROM inserted)
GO
