CREATE TABLE [dbo].[CMCUSCL] (
    [CustListID] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [DateCreated] varchar(8) NOT NULL DEFAULT '',
    [CreatedBy] varchar(100) NOT NULL DEFAULT '',
    [DateEdited] varchar(8) NOT NULL DEFAULT '',
    [EditedBy] varchar(100) NOT NULL DEFAULT '',
    [RelatedTable] tinyint NOT NULL DEFAULT 0,
    [RelatedTableID] int NOT NULL DEFAULT 0,
    [Item] varchar(50) NOT NULL DEFAULT '',
    [AssignedTo] varchar(100) NOT NULL DEFAULT '',
    [Status] tinyint NOT NULL DEFAULT 0,
    [Details] varchar(100) NOT NULL DEFAULT '',
    [InsertedBy] varchar(100) NOT NULL DEFAULT SUSER_SNAME(),
    [InsertedDateTime] datetime NULL DEFAULT GETDATE(),
    [LastChangedBy] varchar(100) NOT NULL DEFAULT '',
    [LastChangedDateTime] datetime NULL
);
GO
CREATE TRIGGER [dbo].[CMCUSCL_Changed] ON [dbo].[CMCUSCL] AFTER INSERT, UPDATE AS UPDATE [CMCUSCL] SET [LastChangedDateTime]=GETDATE(), [LastChangedBy]=SUSER_SNAME() WHERE [CustListID] IN (SELECT [CustListID] FROM inserted)
GO
