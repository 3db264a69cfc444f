CREATE TABLE [dbo].[WPassLevel] (
    [SeqNum] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [Level] int NOT NULL DEFAULT 0,
    [Password] char(23) NOT NULL DEFAULT '',
    [LockOut] tinyint NOT NULL DEFAULT 0,
    [Name] varchar(25) NOT NULL DEFAULT '',
    [ViewingRights] int NOT NULL DEFAULT 0,
    [InsertedBy] varchar(100) NOT NULL DEFAULT SUSER_SNAME(),
    [InsertedDateTime] datetime NULL DEFAULT GETDATE(),
    [LastChangedBy] varchar(100) NOT NULL DEFAULT '',
    [LastChangedDateTime] datetime NULL
);
GO
CREATE TRIGGER [dbo].[WPassLevel_Changed] ON [dbo].[WPassLevel] AFTER INSERT, UPDATE AS UPDATE [WPassLevel] SET [LastChangedDateTime]=GETDATE(), [LastChangedBy]=SUSER_SNAME() WHERE [SeqNum] IN (SELECT [SeqNum] FROM inserted)
GO
