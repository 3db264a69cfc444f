CREATE TABLE [dbo].[CMTSKTYP] (
    [TypeID] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [DateCreated] varchar(255) NOT NULL DEFAULT '',
    [CreatedBy] varchar(100) NOT NULL DEFAULT '',
    [DateEdited] varchar(255) NOT NULL DEFAULT '',
    [EditedBy] varchar(100) NOT NULL DEFAULT '',
    [Status] bit NOT NULL DEFAULT 0,
    [TaskType] varchar(50) NOT NULL DEFAULT '',
    [BackColor] int NOT NULL DEFAULT 0,
    [TextColor] int NOT NULL DEFAULT 0,
    [InsertedBy] varchar(100) NOT NULL DEFAULT SUSER_SNAME(),
    [InsertedDateTime] datetime NULL DEFAULT GETDATE(),
    [LastChangedBy] varchar(100) NOT NULL DEFAULT '',
    [LastChangedDateTime] datetime NULL
);
GO
CREATE TRIGGER [dbo].[CMTSKTYP_Changed] ON [dbo].[CMTSKTYP] AFTER INSERT, UPDATE AS UPDATE [CMTSKTYP] SET [LastChangedDateTime]=GETDATE(), [LastChangedBy]=SUSER_SNAME() WHERE [TypeID] IN (SELECT [TypeID] FROM inserted)
GO
