CREATE TABLE [dbo].[CMCHKLST] (
    [ListID] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [DateCreated] varchar(255) NOT NULL DEFAULT '',
    [CreatedBy] varchar(255) NOT NULL DEFAULT '',
    [DateEdited] varchar(255) NOT NULL DEFAULT '',
    [EditedBy] varchar(255) NOT NULL DEFAULT '',
    [Status] tinyint NOT NULL DEFAULT 0,
    [Item] varchar(255) NOT NULL DEFAULT '',
    [RelatedTable] tinyint NOT NULL DEFAULT 0,
    [InsertedBy] varchar(100) NOT NULL DEFAULT SUSER_SNAME(),
    [InsertedDateTime] datetime NULL DEFAULT GETDATE(),
    [LastChangedBy] varchar(100) NOT NULL DEFAULT '',
    [LastChangedDateTime] datetime NULL
);
GO
CREATE TRIGGER [dbo].[CMCHKLST_Changed] ON [dbo].[CMCHKLST] AFTER INSERT, UPDATE AS UPDATE [CMCHKLST] SET [LastChangedDateTime]=GETDATE(), [LastChangedBy]=SUSER_SNAME() WHERE [ListID] IN (SELECT [ListID] FROM inserted)
GO
