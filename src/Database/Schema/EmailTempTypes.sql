CREATE TABLE [dbo].[EmailTempTypes] (
    [TypeID] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [DateCreated] varchar(255) NOT NULL DEFAULT '',
    [CreatedBy] varchar(100) NOT NULL DEFAULT '',
    [DateEdited] varchar(255) NOT NULL DEFAULT '',
    [EditedBy] varchar(100) NOT NULL DEFAULT '',
    [Status] bit NOT NULL DEFAULT 0,
    [TemplateType] varchar(30) NOT NULL DEFAULT '',
    [InsertedBy] varchar(100) NOT NULL DEFAULT SUSER_SNAME(),
    [InsertedDateTime] datetime NULL DEFAULT GETDATE(),
    [LastChangedBy] varchar(100) NOT NULL DEFAULT '',
    [LastChangedDateTime] datetime NULL
);
GO
CREATE TRIGGER [dbo].[EmailTempTypes_Changed] ON [dbo].[EmailTempTypes] AFTER INSERT, UPDATE AS UPDATE [EmailTempTypes] SET [LastChangedDateTime]=GETDATE(), [LastChangedBy]=SUSER_SNAME() WHERE [TypeID] IN (SELECT [TypeID] FROM inserted)
GO
