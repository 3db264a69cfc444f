CREATE TABLE [dbo].[Web_SettingsMap] (
    [SeqNum] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [Web_FrontEnd] int NOT NULL DEFAULT 0,
    [Key] varchar(255) NOT NULL DEFAULT '',
    [Description] varchar(255) NOT NULL DEFAULT '',
    [Default] varchar(255) NOT NULL DEFAULT '',
    [InsertedBy] varchar(100) NOT NULL DEFAULT SUSER_SNAME(),
    [InsertedDateTime] datetime NULL DEFAULT GETDATE(),
    [LastChangedBy] varchar(100) NOT NULL DEFAULT '',
    [LastChangedDateTime] datetime NULL
);
GO
CREATE TRIGGER [dbo].[Web_SettingsMap_Changed] ON [dbo].[Web_SettingsMap] AFTER INSERT, UPDATE AS UPDATE [Web_SettingsMap] SET [LastChangedDateTime]=GETDATE(), [LastChangedBy]=SUSER_SNAME() WHERE [SeqNum] IN (SELECT [SeqNum] FROM inserted)
GO
