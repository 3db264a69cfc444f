CREATE TABLE [dbo].[CMCOLREM] (
    [ColRemID] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [DateCreated] varchar(255) NOT NULL DEFAULT '',
    [CreatedBy] varchar(100) NOT NULL DEFAULT '',
    [DateEdited] varchar(255) NOT NULL DEFAULT '',
    [EditedBy] varchar(100) NOT NULL DEFAULT '',
    [ColSpecific] tinyint NOT NULL DEFAULT 0,
    [ColID] int NOT NULL DEFAULT 0,
    [ColType] varchar(50) NOT NULL DEFAULT '',
    [ActionType] varchar(1) NOT NULL DEFAULT '',
    [Item] varchar(50) NOT NULL DEFAULT '',
    [State] varchar(5) NOT NULL DEFAULT '',
    [LeadDateToUse] tinyint NOT NULL DEFAULT 0,
    [LeadDays] int NOT NULL DEFAULT 0,
    [InsertedBy] varchar(100) NOT NULL DEFAULT SUSER_SNAME(),
    [InsertedDateTime] datetime NULL DEFAULT GETDATE(),
    [LastChangedBy] varchar(100) NOT NULL DEFAULT '',
    [LastChangedDateTime] datetime NULL
);
GO
CREATE TRIGGER [dbo].[CMCOLREM_Changed] ON [dbo].[CMCOLREM] AFTER INSERT, UPDATE AS UPDATE [CMCOLREM] SET [LastChangedDateTime]=GETDATE(), [LastChangedBy]=SUSER_SNAME() WHERE [ColRemID] IN (SELECT [ColRemID] FROM inserted)
GO
