CREATE TABLE [dbo].[RSysConfigSave] (
    [LineNum] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [Line] char(80) NULL,
    [InsertedBy] varchar(100) NOT NULL DEFAULT SUSER_SNAME(),
    [InsertedDateTime] datetime NULL DEFAULT GETDATE(),
    [LastChangedBy] varchar(100) NOT NULL DEFAULT '',
    [LastChangedDateTime] datetime NULL
);
GO
CREATE TRIGGER [dbo].[RSysConfigSave_Changed] ON [dbo].[RSysConfigSave] AFTER INSERT, UPDATE AS UPDATE [RSysConfigSave] SET [LastChangedDateTime]=GETDATE(), [LastChangedBy]=SUSER_SNAME() WHERE [LineNum] IN (SELECT [LineNum] FROM inserted)
GO
