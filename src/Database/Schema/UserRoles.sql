CREATE TABLE [dbo].[UserRoles] (
    [SeqNum] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [UserSeqNum] int NOT NULL DEFAULT 0,
    [Level] int NOT NULL DEFAULT 0,
    [InsertedBy] varchar(100) NOT NULL DEFAULT SUSER_SNAME(),
    [InsertedDateTime] datetime NULL DEFAULT GETDATE(),
    [LastChangedBy] varchar(100) NOT NULL DEFAULT '',
    [LastChangedDateTime] datetime NULL
);
GO
CREATE TRIGGER [dbo].[UserRoles_Changed] ON [dbo].[UserRoles] AFTER INSERT, UPDATE AS UPDATE [UserRoles] SET [LastChangedDateTime]=GETDATE(), [LastChangedBy]=SUSER_SNAME() WHERE [SeqNum] IN (SELECT [SeqNum] FROM inserted)
GO
