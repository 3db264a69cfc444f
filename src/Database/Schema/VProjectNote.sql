CREATE TABLE [dbo].[VProjectNote] (
    [NoteID] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [ProjectOverviewID] int NOT NULL DEFAULT 0,
    [ProjectID] int NOT NULL DEFAULT 0,
    [Date] varchar(255) NOT NULL DEFAULT '',
    [Note] varchar(254) NOT NULL DEFAULT '',
    [UnusedString] char(1) NOT NULL DEFAULT '',
    [Type] tinyint NOT NULL DEFAULT 0,
    [OEExport] tinyint NOT NULL DEFAULT 0,
    [RelatedTableType] tinyint NOT NULL DEFAULT 0,
    [RelatedTableID] int NOT NULL DEFAULT 0,
    [Recurring] tinyint NOT NULL DEFAULT 0,
    [Content] varchar(255) NULL,
    [InsertedBy] varchar(100) NOT NULL DEFAULT SUSER_SNAME(),
    [InsertedDateTime] datetime NULL DEFAULT GETDATE(),
    [LastChangedBy] varchar(100) NOT NULL DEFAULT '',
    [LastChangedDateTime] datetime NULL
);
GO
CREATE TRIGGER [dbo].[VProjectNote_Changed] ON [dbo].[VProjectNote] AFTER INSERT, UPDATE AS UPDATE [VProjectNote] SET [LastChangedDateTime]=GETDATE(), [LastChangedBy]=SUSER_SNAME() WHERE [NoteID] IN (SELECT [NoteID] FROM inserted)
GO
