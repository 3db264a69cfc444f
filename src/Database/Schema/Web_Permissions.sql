CREATE TABLE [dbo].[Web_Permissions] (
    [SeqNum] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [Web_Login] int NOT NULL DEFAULT 0,
    [Web_Method] int NOT NULL DEFAULT 0,
    [Web_FrontEnd] int NOT NULL DEFAULT 0,
    [View] tinyint NOT NULL DEFAULT 0,
    [Insert] tinyint NOT NULL DEFAULT 0,
    [Update] tinyint NOT NULL DEFAULT 0,
    [Delete] tinyint NOT NULL DEFAULT 0,
    [InsertedBy] varchar(100) NOT NULL DEFAULT SUSER_SNAME(),
    [InsertedDateTime] datetime NULL DEFAULT GETDATE(),
    [LastChangedBy] varchar(100) NOT NULL DEFAULT '',
    [LastChangedDateTime] datetime NULL
);
GO
CREATE TRIGGER [dbo].[Web_Permissions_Changed] ON [dbo].[Web_Permissions] AFTER INSERT, UPDATE AS UPDATE [Web_Permissions] SET [LastChangedDateTime]=GETDATE(), [LastChangedBy]=SUSER_SNAME() WHERE [SeqNum] IN (SELECT [SeqNum] FROM inserted)
GO
