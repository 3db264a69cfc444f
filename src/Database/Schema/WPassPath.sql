CREATE TABLE [dbo].[WPassPath] (
    [AppName] char(40) NOT NULL DEFAULT '',
    [ProcedureName] char(60) NOT NULL DEFAULT '',
    [ID] char(60) NOT NULL DEFAULT '',
    [LevelRequired] int NOT NULL DEFAULT 0,
    [SeqNum] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [InsertedBy] varchar(100) NOT NULL DEFAULT SUSER_SNAME(),
    [InsertedDateTime] datetime NULL DEFAULT GETDATE(),
    [LastChangedBy] varchar(100) NOT NULL DEFAULT '',
    [LastChangedDateTime] datetime NULL
);
GO
CREATE TRIGGER [dbo].[WPassPath_Changed] ON [dbo].[WPassPath] AFTER INSERT, UPDATE AS UPDATE [WPassPath] SET [LastChangedDateTime]=GETDATE(), [LastChangedBy]=SUSER_SNAME() WHERE [SeqNum] IN (SELECT [SeqNum] FROM inserted)
GO
