CREATE TABLE [dbo].[CMCOLHIS] (
    [PDF] varchar(255) NULL,
    [HistoryID] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [DateCreated] varchar(255) NOT NULL DEFAULT '',
    [CreatedBy] varchar(100) NOT NULL DEFAULT '',
    [CollectionID] int NOT NULL DEFAULT 0,
    [Type] varchar(50) NOT NULL DEFAULT '',
    [Number] int NOT NULL DEFAULT 0,
    [Date] varchar(255) NOT NULL DEFAULT '',
    [Description] varchar(100) NOT NULL DEFAULT '',
    [Details] varchar(500) NOT NULL DEFAULT '',
    [ColRemID] int NOT NULL DEFAULT 0,
    [DateEdited] varchar(255) NOT NULL DEFAULT '',
    [EditedBy] varchar(100) NOT NULL DEFAULT '',
    [DateSent] varchar(255) NOT NULL DEFAULT '',
    [SentBy] varchar(100) NOT NULL DEFAULT '',
    [TimeEdited] varchar(255) NOT NULL DEFAULT '',
    [Format] tinyint NOT NULL DEFAULT 0,
    [RelatedTable] tinyint NOT NULL DEFAULT 0,
    [InsertedBy] varchar(100) NOT NULL DEFAULT SUSER_SNAME(),
    [InsertedDateTime] datetime NULL DEFAULT GETDATE(),
    [LastChangedBy] varchar(100) NOT NULL DEFAULT '',
    [LastChangedDateTime] datetime NULL
);
GO
CREATE TRIGGER [dbo].[CMCOLHIS_Changed] ON [dbo].[CMCOLHIS] AFTER INSERT, UPDATE AS UPDATE [CMCOLHIS] SET [LastChangedDateTime]=GETDATE(), [LastChangedBy]=SUSER_SNAME() WHERE [HistoryID] IN (SELECT [HistoryID] FROM inserted)
GO
