CREATE TABLE [dbo].[UserCountNew] (
    [UserNo] int NOT NULL PRIMARY KEY DEFAULT 0,
    [UserName] varchar(41) NOT NULL DEFAULT '',
    [ProcessCount] tinyint NOT NULL DEFAULT 0,
    [CheckInDateSeq] int NOT NULL DEFAULT 0,
    [CheckInTimeSeq] int NOT NULL DEFAULT 0,
    [InsertedBy] varchar(100) NOT NULL DEFAULT SUSER_SNAME(),
    [InsertedDateTime] datetime NULL DEFAULT GETDATE(),
    [LastChangedBy] varchar(100) NOT NULL DEFAULT '',
    [LastChangedDateTime] datetime NULL
);
GO
CREATE TRIGGER [dbo].[UserCountNew_Changed] ON [dbo].[UserCountNew] AFTER INSERT, UPDATE AS UPDATE [UserCountNew] SET [LastChangedDateTime]=GETDATE(), [LastChangedBy]=SUSER_SNAME() WHERE [UserNo] IN (SELECT [UserNo] FROM inserted)
GO
