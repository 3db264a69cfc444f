CREATE TABLE [dbo].[WPassPath2] (
    [SeqNum] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [Form] varchar(1024) NOT NULL DEFAULT '',
    [SecurityActionTarget] varchar(1024) NULL,
    [Control] varchar(1024) NULL,
    [FormEntry] bit NOT NULL DEFAULT 0,
    [LevelRequired] int NOT NULL DEFAULT 0,
    [InsertedBy] varchar(100) NOT NULL DEFAULT SUSER_SNAME(),
    [InsertedDateTime] datetime NULL DEFAULT GETDATE(),
    [LastChangedBy] varchar(100) NOT NULL DEFAULT '',
    [LastChangedDateTime] datetime NULL
);
GO
CREATE TRIGGER [dbo].[WPassPath2_Changed] ON [dbo].[WPassPath2] AFTER INSERT, UPDATE AS UPDATE [WPassPath2] SET [LastChangedDateTime]=GETDATE(), [LastChangedBy]=SUSER_SNAME() WHERE [SeqNum] IN (SELECT [SeqNum] FROM inserted)
GO
