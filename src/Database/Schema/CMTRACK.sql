CREATE TABLE [dbo].[CMTRACK] (
    [TrackID] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [Date] varchar(8) NOT NULL DEFAULT '',
    [Time] varchar(8) NOT NULL DEFAULT '',
    [UserName] varchar(100) NOT NULL DEFAULT '',
    [RelatedTable] tinyint NOT NULL DEFAULT 0,
    [RelatedTableID] int NOT NULL DEFAULT 0,
    [ActionType] tinyint NOT NULL DEFAULT 0,
    [Description] varchar(100) NOT NULL DEFAULT '',
    [OldValue] varchar(100) NOT NULL DEFAULT '',
    [NewValue] varchar(100) NOT NULL DEFAULT '',
    [InsertedBy] varchar(100) NOT NULL DEFAULT SUSER_SNAME(),
    [InsertedDateTime] datetime NULL DEFAULT GETDATE(),
    [LastChangedBy] varchar(100) NOT NULL DEFAULT '',
    [LastChangedDateTime] datetime NULL
);
GO
CREATE TRIGGER [dbo].[CMTRACK_Changed] ON [dbo].[CMTRACK] AFTER INSERT, UPDATE AS UPDATE [CMTRACK] SET [LastChangedDateTime]=GETDATE(), [LastChangedBy]=SUSER_SNAME() WHERE [TrackID] IN (SELECT [TrackID] FROM inserted)
GO
