CREATE TABLE [dbo].[EC_FileDialog] (
    [SeqNum] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [Tag] tinyint NOT NULL DEFAULT 0,
    [Display] tinyint NOT NULL DEFAULT 0,
    [Supplier] varchar(80) NOT NULL DEFAULT '',
    [LongName] varchar(256) NOT NULL DEFAULT '',
    [ShortName] varchar(80) NOT NULL DEFAULT '',
    [FileDate] int NOT NULL DEFAULT 0,
    [FileTime] int NOT NULL DEFAULT 0,
    [FileSize] int NOT NULL DEFAULT 0,
    [FileAttrib] tinyint NOT NULL DEFAULT 0,
    [DateGen] varchar(255) NOT NULL DEFAULT '',
    [FileExt] varchar(80) NOT NULL DEFAULT '',
    [DateConv] varchar(255) NOT NULL DEFAULT '',
    [TimeConv] varchar(255) NOT NULL DEFAULT '',
    [FieldSizeStr] varchar(80) NOT NULL DEFAULT '',
    [Importer] tinyint NOT NULL DEFAULT 0,
    [Path] varchar(1000) NOT NULL DEFAULT '',
    [InsertedBy] varchar(100) NOT NULL DEFAULT SUSER_SNAME(),
    [InsertedDateTime] datetime NULL DEFAULT GETDATE(),
    [LastChangedBy] varchar(100) NOT NULL DEFAULT '',
    [LastChangedDateTime] datetime NULL
);
GO
CREATE TRIGGER [dbo].[EC_FileDialog_Changed] ON [dbo].[EC_FileDialog] AFTER INSERT, UPDATE AS UPDATE [EC_FileDialog] SET [LastChangedDateTime]=GETDATE(), [LastChangedBy]=SUSER_SNAME() WHERE [SeqNum] IN (SELECT [SeqNum] FROM inserted)
GO
