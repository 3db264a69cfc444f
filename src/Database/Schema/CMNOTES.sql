CREATE TABLE [dbo].[CMNOTES] (
    [NoteID] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [DateCreated] varchar(8) NOT NULL DEFAULT '',
    [CreatedBy] varchar(100) NOT NULL DEFAULT '',
    [DateEdited] varchar(8) NOT NULL DEFAULT '',
    [EditedBy] varchar(100) NOT NULL DEFAULT '',
    [ViewingRights] tinyint NOT NULL DEFAULT 0,
    [RelatedTable] tinyint NOT NULL DEFAULT 0,
    [RelatedTableID] int NOT NULL DEFAULT 0,
    [Recurring] tinyint NOT NULL DEFAULT 0,
    [Note] varchar(500) NOT NULL DEFAULT '',
    [TimeCreated] varchar(30) NOT NULL DEFAULT '',
    [TimeEdited] varchar(30) NOT NULL DEFAULT '',
    [RemarkType] varchar(50) NOT NULL DEFAULT '',
    [Status] tinyint NOT NULL DEFAULT 0,
    [InsertedBy] varchar(100) NOT NULL DEFAULT SUSER_SNAME(),
    [InsertedDateTime] datetime NULL DEFAULT GETDATE(),
    [LastChangedBy] varchar(100) NOT NULL DEFAULT '',
    [LastChangedDateTime] datetime NULL
);
GO
CREATE TRIGGER [dbo].[CMNOTES_Changed] ON [dbo].[CMNOTES] AFTER INSERT, UPDATE AS UPDATE [CMNOTES] SET [LastChangedDateTime]=GETDATE(), [LastChangedBy]=SUSER_SNAME() WHERE [NoteID] IN (SELECT [NoteID] FROM inserted)
GO
