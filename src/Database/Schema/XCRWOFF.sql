CREATE TABLE [dbo].[XCRWOFF] (
    [CrewOffID] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [OffType] tinyint NOT NULL DEFAULT 0,
    [DepotName] char(30) NOT NULL DEFAULT '',
    [CrewName] char(30) NOT NULL DEFAULT '',
    [OffDate] varchar(255) NOT NULL DEFAULT '',
    [Description] char(50) NOT NULL DEFAULT '',
    [Unused] varchar(19) NOT NULL DEFAULT '',
    [InsertedBy] varchar(100) NOT NULL DEFAULT SUSER_SNAME(),
    [InsertedDateTime] datetime NULL DEFAULT GETDATE(),
    [LastChangedBy] varchar(100) NOT NULL DEFAULT '',
    [LastChangedDateTime] datetime NULL
);
GO
CREATE TRIGGER [dbo].[XCRWOFF_Changed] ON [dbo].[XCRWOFF] AFTER INSERT, UPDATE AS UPDATE [XCRWOFF] SET [LastChangedDateTime]=GETDATE(), [LastChangedBy]=SUSER_SNAME() WHERE [CrewOffID] IN (SELECT [CrewOffID] FROM inserted)
GO
