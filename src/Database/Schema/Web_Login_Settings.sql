CREATE TABLE [dbo].[Web_Login_Settings] (
    [SeqNum] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [Web_Login] int NOT NULL DEFAULT 0,
    [Key] varchar(255) NOT NULL DEFAULT '',
    [Value] varchar(255) NOT NULL DEFAULT '',
    [InsertedBy] varchar(100) NOT NULL DEFAULT SUSER_SNAME(),
    [InsertedDateTime] datetime NULL DEFAULT GETDATE(),
    [LastChangedBy] varchar(100) NOT NULL DEFAULT '',
    [LastChangedDateTime] datetime NULL
);
GO
CREATE TRIGGER [dbo].[Web_Login_Settings_Changed] ON [dbo].[Web_Login_Settings] AFTER INSERT, UPDATE AS UPDATE [Web_Login_Settings] SET [LastChangedDateTime]=GETDATE(), [LastChangedBy]=SUSER_SNAME() WHERE [SeqNum] IN (SELECT [SeqNum] FROM inserted)
GO
