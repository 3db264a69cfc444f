CREATE TABLE [dbo].[Fiber] (
    [SeqNum] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [Fiber] varchar(90) NOT NULL DEFAULT '',
    [InsertedBy] varchar(100) NOT NULL DEFAULT SUSER_SNAME(),
    [InsertedDateTime] datetime NULL DEFAULT GETDATE(),
    [LastChangedBy] varchar(100) NOT NULL DEFAULT '',
    [LastChangedDateTime] datetime NULL
);
GO
CREATE TRIGGER [dbo].[Fiber_Changed] ON [dbo].[Fiber] AFTER INSERT, UPDATE AS UPDATE [Fiber] SET [LastChangedDateTime]=GETDATE(), [LastChangedBy]=SUSER_SNAME() WHERE [SeqNum] IN (SELECT [SeqNum] FROM inserted)
GO
