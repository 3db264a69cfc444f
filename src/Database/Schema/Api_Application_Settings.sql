CREATE TABLE [dbo].[Api_Application_Settings] (
    [SeqNum] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [ApiApplication] int NOT NULL DEFAULT 0,
    [ApiLogin] int NOT NULL DEFAULT 0,
    [Name] varchar(64) NOT NULL DEFAULT '',
    [DisplayName] varchar(64) NOT NULL DEFAULT '',
    [Value] varchar(max) NOT NULL DEFAULT '',
    [Type] varchar(16) NOT NULL DEFAULT '',
    [InsertedBy] varchar(100) NOT NULL DEFAULT SUSER_SNAME(),
    [InsertedDateTime] datetime NULL DEFAULT GETDATE(),
    [LastChangedBy] varchar(100) NOT NULL DEFAULT '',
    [LastChangedDateTime] datetime NULL
);
GO
CREATE TRIGGER [dbo].[Api_Application_Settings_Changed] ON [dbo].[Api_Application_Settings] AFTER INSERT, UPDATE AS UPDATE [Api_Application_Settings] SET [LastChangedDateTime]=GETDATE(), [LastChangedBy]=SUSER_SNAME() WHERE [SeqNum] IN (SELECT [SeqNum] FROM inserted)
GO
