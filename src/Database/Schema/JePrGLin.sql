CREATE TABLE [dbo].[JePrGLin] (
    [SysId] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [JPDSysId] int NOT NULL DEFAULT 0,
    [JPHSysId] int NOT NULL DEFAULT 0,
    [EstNum] varchar(8) NOT NULL DEFAULT '',
    [SubNum] tinyint NOT NULL DEFAULT 0,
    [LineNum] int NOT NULL DEFAULT 0,
    [InsertedBy] varchar(100) NOT NULL DEFAULT SUSER_SNAME(),
    [InsertedDateTime] datetime NULL DEFAULT GETDATE(),
    [LastChangedBy] varchar(100) NOT NULL DEFAULT '',
    [LastChangedDateTime] datetime NULL
);
GO
CREATE TRIGGER [dbo].[JePrGLin_Changed] ON [dbo].[JePrGLin] AFTER INSERT, UPDATE AS UPDATE [JePrGLin] SET [LastChangedDateTime]=GETDATE(), [LastChangedBy]=SUSER_SNAME() WHERE [SysId] IN (SELECT [SysId] FROM inserted)
GO
