CREATE TABLE [dbo].[Api_Application] (
    [SeqNum] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [ApiLogin] int NOT NULL DEFAULT 0,
    [Name] varchar(400) NOT NULL DEFAULT '',
    [PosEqu] int NOT NULL DEFAULT 0,
    [Active] bit NOT NULL DEFAULT 0,
    [InsertedBy] varchar(100) NOT NULL DEFAULT SUSER_SNAME(),
    [InsertedDateTime] datetime NULL DEFAULT GETDATE(),
    [LastChangedBy] varchar(100) NOT NULL DEFAULT '',
    [LastChangedDateTime] datetime NULL
);
GO
CREATE TRIGGER [dbo].[Api_Application_Changed] ON [dbo].[Api_Application] AFTER INSERT, UPDATE AS UPDATE [Api_Application] SET [LastChangedDateTime]=GETDATE(), [LastChangedBy]=SUSER_SNAME() WHERE [SeqNum] IN (SELECT [SeqNum] FROM inserted)
GO
