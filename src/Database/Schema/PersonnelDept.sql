CREATE TABLE [dbo].[PersonnelDept] (
    [SeqNum] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [Department] varchar(255) NOT NULL DEFAULT '',
    [PassLevl] int NOT NULL DEFAULT 0,
    [UserName] varchar(255) NOT NULL DEFAULT '',
    [LastPayDate] varchar(8) NOT NULL DEFAULT '',
    [Unused] varchar(255) NOT NULL DEFAULT '',
    [Sub] int NOT NULL DEFAULT 0,
    [Inactive] bit NOT NULL DEFAULT 0,
    [InsertedBy] varchar(100) NOT NULL DEFAULT SUSER_SNAME(),
    [InsertedDateTime] datetime NULL DEFAULT GETDATE(),
    [LastChangedBy] varchar(100) NOT NULL DEFAULT '',
    [LastChangedDateTime] datetime NULL
);
GO
CREATE TRIGGER [dbo].[PersonnelDept_Changed] ON [dbo].[PersonnelDept] AFTER INSERT, UPDATE AS UPDATE [PersonnelDept] SET [LastChangedDateTime]=GETDATE(), [LastChangedBy]=SUSER_SNAME() WHERE [SeqNum] IN (SELECT [SeqNum] FROM inserted)
GO
