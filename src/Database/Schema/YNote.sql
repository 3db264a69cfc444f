CREATE TABLE [dbo].[YNote] (
    [NoteID] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [HomeBuyerID] int NOT NULL DEFAULT 0,
    [Type] varchar(255) NOT NULL DEFAULT '',
    [Date] varchar(255) NOT NULL DEFAULT '',
    [Note] varchar(255) NOT NULL DEFAULT '',
    [SelectorType] varchar(255) NOT NULL DEFAULT '',
    [UnusedString] varchar(255) NOT NULL DEFAULT '',
    [InsertedBy] varchar(100) NOT NULL DEFAULT SUSER_SNAME(),
    [InsertedDateTime] datetime NULL DEFAULT GETDATE(),
    [LastChangedBy] varchar(100) NOT NULL DEFAULT '',
    [LastChangedDateTime] datetime NULL
);
GO
CREATE TRIGGER [dbo].[YNote_Changed] ON [dbo].[YNote] AFTER INSERT, UPDATE AS UPDATE [YNote] SET [LastChangedDateTime]=GETDATE(), [LastChangedBy]=SUSER_SNAME() WHERE [NoteID] IN (SELECT [NoteID] FROM inserted)
GO
