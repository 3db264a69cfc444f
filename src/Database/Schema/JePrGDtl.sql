CREATE TABLE [dbo].[JePrGDtl] (
    [SysId] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [JPHSysId] int NOT NULL DEFAULT 0,
    [GroupName] varchar(59) NOT NULL DEFAULT '',
    [PrintOrder] int NOT NULL DEFAULT 0,
    [InsertedBy] varchar(100) NOT NULL DEFAULT SUSER_SNAME(),
    [InsertedDateTime] datetime NULL DEFAULT GETDATE(),
    [LastChangedBy] varchar(100) NOT NULL DEFAULT '',
    [LastChangedDateTime] datetime NULL
);
GO
CREATE TRIGGER [dbo].[JePrGDtl_Changed] ON [dbo].[JePrGDtl] AFTER INSERT, UPDATE AS UPDATE [JePrGDtl] SET [LastChangedDateTime]=GETDATE(), [LastChangedBy]=SUSER_SNAME() WHERE [SysId] IN (SELECT [SysId] FROM inserted)
GO
