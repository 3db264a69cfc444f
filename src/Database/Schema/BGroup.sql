CREATE TABLE [dbo].[BGroup] (
    [SeqNum] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [Val] int NOT NULL DEFAULT 0,
    [InsertedBy] varchar(100) NOT NULL DEFAULT SUSER_SNAME(),
    [InsertedDateTime] datetime NULL DEFAULT GETDATE(),
    [LastChangedBy] varchar(100) NOT NULL DEFAULT '',
    [LastChangedDateTime] datetime NULL
);
GO
CREATE TRIGGER [dbo].[BGroup_Changed] ON [dbo].[BGroup] AFTER INSERT, UPDATE AS UPDATE [BGroup] SET [LastChangedDateTime]=GETDATE(), [LastChangedBy]=SUSER_SNAME() WHERE [SeqNum] IN (SELECT [SeqNum] FROM inserted)
GO
