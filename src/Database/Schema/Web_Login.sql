CREATE TABLE [dbo].[Web_Login] (
    [SeqNum] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [Username] varchar(255) NOT NULL DEFAULT '',
    [Password] varchar(255) NOT NULL DEFAULT '',
    [Web_FrontEnd] int NOT NULL DEFAULT 0,
    [Active] bit NOT NULL DEFAULT 0,
    [Firstname] varchar(255) NOT NULL DEFAULT '',
    [Lastname] varchar(255) NOT NULL DEFAULT '',
    [Email] varchar(255) NOT NULL DEFAULT '',
    [UserSeqNum] int NOT NULL DEFAULT 0,
    [InsertedBy] varchar(100) NOT NULL DEFAULT SUSER_SNAME(),
    [InsertedDateTime] datetime NULL DEFAULT GETDATE(),
    [LastChangedBy] varchar(100) NOT NULL DEFAULT '',
    [LastChangedDateTime] datetime NULL
);
GO
CREATE TRIGGER [dbo].[Web_Login_Changed] ON [dbo].[Web_Login] AFTER INSERT, UPDATE AS UPDATE [Web_Login] SET [LastChangedDateTime]=GETDATE(), [LastChangedBy]=SUSER_SNAME() WHERE [SeqNum] IN (SELECT [SeqNum] FROM inserted)
GO
