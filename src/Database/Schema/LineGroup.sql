CREATE TABLE [dbo].[LineGroup] (
    [SeqNum] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [GroupNo] int NOT NULL DEFAULT 0,
    [Description] varchar(60) NOT NULL DEFAULT '',
    [Color] int NOT NULL DEFAULT 0,
    [Inactive] bit NOT NULL DEFAULT 0,
    [Pr_Codes] varchar(300) NOT NULL DEFAULT '',
    [InsertedBy] varchar(100) NOT NULL DEFAULT SUSER_SNAME(),
    [InsertedDateTime] datetime NULL DEFAULT GETDATE(),
    [LastChangedBy] varchar(100) NOT NULL DEFAULT '',
    [LastChangedDateTime] datetime NULL
);
GO
CREATE TRIGGER [dbo].[LineGroup_Changed] ON [dbo].[LineGroup] AFTER INSERT, UPDATE AS UPDATE [LineGroup] SET [LastChangedDateTime]=GETDATE(), [LastChangedBy]=SUSER_SNAME() WHERE [SeqNum] IN (SELECT [SeqNum] FROM inserted)
GO
