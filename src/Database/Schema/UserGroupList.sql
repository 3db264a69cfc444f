CREATE TABLE [dbo].[UserGroupList] (
    [SeqNum] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [GroupID] int NOT NULL DEFAULT 0,
    [UserID] int NOT NULL DEFAULT 0,
    [InsertedBy] varchar(100) NOT NULL DEFAULT SUSER_SNAME(),
    [InsertedDateTime] datetime NULL DEFAULT GETDATE(),
    [LastChangedBy] varchar(100) NOT NULL DEFAULT '',
    [LastChangedDateTime] datetime NULL
);
GO
CREATE TRIGGER [dbo].[UserGroupList_Changed] ON [dbo].[UserGroupList] AFTER INSERT, UPDATE AS UPDATE [UserGroupList] SET [LastChangedDateTime]=GETDATE(), [LastChangedBy]=SUSER_SNAME() WHERE [SeqNum] IN (SELECT [SeqNum] FROM inserted)
GO
