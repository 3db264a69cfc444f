CREATE TABLE [dbo].[JePrGHdr] (
    [SysId] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [SortName] varchar(59) NOT NULL DEFAULT '',
    [EstNum] varchar(8) NOT NULL DEFAULT '',
    [SubNum] tinyint NOT NULL DEFAULT 0,
    [InsertedBy] varchar(100) NOT NULL DEFAULT SUSER_SNAME(),
    [InsertedDateTime] datetime NULL DEFAULT GETDATE(),
    [LastChangedBy] varchar(100) NOT NULL DEFAULT '',
    [LastChangedDateTime] datetime NULL
);
GO
CREATE TRIGGER [dbo].[JePrGHdr_Changed] ON [dbo].[JePrGHdr] AFTER INSERT, UPDATE AS UPDATE [JePrGHdr] SET [LastChangedDateTime]=GETDATE(), [LastChangedBy]=SUSER_SNAME() WHERE [SysId] IN (SELECT [SysId] FROM inserted)
GO
