CREATE TABLE [dbo].[UserCount] (
    [UserNo] int NOT NULL PRIMARY KEY DEFAULT 0,
    [UserName] varchar(255) NOT NULL DEFAULT '',
    [ProcessCount] tinyint NOT NULL DEFAULT 0,
    [InsertedBy] varchar(100) NOT NULL DEFAULT SUSER_SNAME(),
    [InsertedDateTime] datetime NULL DEFAULT GETDATE(),
    [LastChangedBy] varchar(100) NOT NULL DEFAULT '',
    [LastChangedDateTime] datetime NULL
);
GO
CREATE TRIGGER [dbo].[UserCount_Changed] ON [dbo].[UserCount] AFTER INSERT, UPDATE AS UPDATE [UserCount] SET [LastChangedDateTime]=GETDATE(), [LastChangedBy]=SUSER_SNAME() WHERE [UserNo] IN (SELECT [UserNo] FROM inserted)
GO
