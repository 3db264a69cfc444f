CREATE TABLE [dbo].[Backing] (
    [SeqNum] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [Backing] varchar(48) NOT NULL DEFAULT '',
    [InsertedBy] varchar(100) NOT NULL DEFAULT SUSER_SNAME(),
    [InsertedDateTime] datetime NULL DEFAULT GETDATE(),
    [LastChangedBy] varchar(100) NOT NULL DEFAULT '',
    [LastChangedDateTime] datetime NULL
);
GO
CREATE TRIGGER [dbo].[Backing_Changed] ON [dbo].[Backing] AFTER INSERT, UPDATE AS UPDATE [Backing] SET [LastChangedDateTime]=GETDATE(), [LastChangedBy]=SUSER_SNAME() WHERE [SeqNum] IN (SELECT [SeqNum] FROM inserted)
GO
