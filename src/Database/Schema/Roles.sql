CREATE TABLE [dbo].[Roles] (
    [Level] int NOT NULL PRIMARY KEY DEFAULT 0,
    [RoleDesc] varchar(100) NOT NULL DEFAULT '',
    [InsertedBy] varchar(100) NOT NULL DEFAULT SUSER_SNAME(),
    [InsertedDateTime] datetime NULL DEFAULT GETDATE(),
    [LastChangedBy] varchar(100) NOT NULL DEFAULT '',
    [LastChangedDateTime] datetime NULL
);
GO
CREATE TRIGGER [dbo].[Roles_Changed] ON [dbo].[Roles] AFTER INSERT, UPDATE AS UPDATE [Roles] SET [LastChangedDateTime]=GETDATE(), [LastChangedBy]=SUSER_SNAME() WHERE [Level] IN (SELECT [Level] FROM inserted)
GO
