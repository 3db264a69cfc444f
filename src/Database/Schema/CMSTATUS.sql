CREATE TABLE [dbo].[CMSTATUS] (
    [StatusID] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [DateCreated] varchar(8) NOT NULL DEFAULT '',
    [CreatedBy] varchar(100) NOT NULL DEFAULT '',
    [DateEdited] varchar(8) NOT NULL DEFAULT '',
    [EditedBy] varchar(100) NOT NULL DEFAULT '',
    [Status] tinyint NOT NULL DEFAULT 0,
    [StatusDescrip] varchar(50) NOT NULL DEFAULT '',
    [Order] tinyint NOT NULL DEFAULT 0,
    [RelatedTable] tinyint NOT NULL DEFAULT 0,
    [InsertedBy] varchar(100) NOT NULL DEFAULT SUSER_SNAME(),
    [InsertedDateTime] datetime NULL DEFAULT GETDATE(),
    [LastChangedBy] varchar(100) NOT NULL DEFAULT '',
    [LastChangedDateTime] datetime NULL
);
GO
CREATE TRIGGER [dbo].[CMSTATUS_Changed] ON [dbo].[CMSTATUS] AFTER INSERT, UPDATE AS UPDATE [CMSTATUS] SET [LastChangedDateTime]=GETDATE(), [LastChangedBy]=SUSER_SNAME() WHERE [StatusID] IN (SELECT [StatusID] FROM inserted)
GO

