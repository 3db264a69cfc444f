CREATE TABLE [dbo].[CMLINES] (
    [LineID] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [DateCreated] varchar(255) NOT NULL DEFAULT '',
    [CreatedBy] varchar(255) NOT NULL DEFAULT '',
    [DateEdited] varchar(255) NOT NULL DEFAULT '',
    [EditedBy] varchar(255) NOT NULL DEFAULT '',
    [RelatedTable] tinyint NOT NULL DEFAULT 0,
    [RelatedTableID] int NOT NULL DEFAULT 0,
    [Type] varchar(255) NOT NULL DEFAULT '',
    [Number] tinyint NOT NULL DEFAULT 0,
    [Date] varchar(255) NOT NULL DEFAULT '',
    [Description] varchar(255) NOT NULL DEFAULT '',
    [Remarks] varchar(255) NOT NULL DEFAULT '',
    [InsertedBy] varchar(100) NOT NULL DEFAULT SUSER_SNAME(),
    [InsertedDateTime] datetime NULL DEFAULT GETDATE(),
    [LastChangedBy] varchar(100) NOT NULL DEFAULT '',
    [LastChangedDateTime] datetime NULL
);
GO
CREATE TRIGGER [dbo].[CMLINES_Changed] ON [dbo].[CMLINES] AFTER INSERT, UPDATE AS UPDATE [CMLINES] SET [LastChangedDateTime]=GETDATE(), [LastChangedBy]=SUSER_SNAME() WHERE [LineID] IN (SELECT [LineID] FROM inserted)
GO
