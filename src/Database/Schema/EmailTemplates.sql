CREATE TABLE [dbo].[EmailTemplates] (
    [TemplateID] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [DateCreated] varchar(255) NOT NULL DEFAULT '',
    [TimeCreated] varchar(255) NOT NULL DEFAULT '',
    [CreatedBy] varchar(255) NOT NULL DEFAULT '',
    [DateEdited] varchar(255) NOT NULL DEFAULT '',
    [TimeEdited] varchar(255) NOT NULL DEFAULT '',
    [EditedBy] varchar(255) NOT NULL DEFAULT '',
    [UsedFor] varchar(255) NOT NULL DEFAULT '',
    [From] varchar(255) NOT NULL DEFAULT '',
    [Recipient] varchar(255) NOT NULL DEFAULT '',
    [CC] varchar(255) NOT NULL DEFAULT '',
    [BCC] varchar(255) NOT NULL DEFAULT '',
    [Subject] varchar(255) NOT NULL DEFAULT '',
    [Body] varchar(255) NULL,
    [AttachFile] varchar(255) NOT NULL DEFAULT '',
    [Status] tinyint NOT NULL DEFAULT 0,
    [TemplateType] varchar(255) NOT NULL DEFAULT '',
    [InsertedBy] varchar(100) NOT NULL DEFAULT SUSER_SNAME(),
    [InsertedDateTime] datetime NULL DEFAULT GETDATE(),
    [LastChangedBy] varchar(100) NOT NULL DEFAULT '',
    [LastChangedDateTime] datetime NULL
);
GO
CREATE TRIGGER [dbo].[EmailTemplates_Changed] ON [dbo].[EmailTemplates] AFTER INSERT, UPDATE AS UPDATE [EmailTemplates] SET [LastChangedDateTime]=GETDATE(), [LastChangedBy]=SUSER_SNAME() WHERE [TemplateID] IN (SELECT [TemplateID] FROM inserted)
GO
