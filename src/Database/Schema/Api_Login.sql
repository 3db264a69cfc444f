CREATE TABLE [dbo].[Api_Login] (
    [SeqNum] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [Email] varchar(64) NOT NULL DEFAULT '',
    [Password] varchar(64) NULL,
    [Salesman] varchar(26) NOT NULL DEFAULT '',
    [WindowsUsername] varchar(32) NOT NULL DEFAULT '',
    [DateCreated] datetime NULL,
    [InsertedBy] varchar(100) NOT NULL DEFAULT SUSER_SNAME(),
    [InsertedDateTime] datetime NULL DEFAULT GETDATE(),
    [LastChangedBy] varchar(100) NOT NULL DEFAULT '',
    [LastChangedDateTime] datetime NULL
);
GO
CREATE TRIGGER [dbo].[Api_Login_Changed] ON [dbo].[Api_Login] AFTER INSERT, UPDATE AS UPDATE [Api_Login] SET [LastChangedDateTime]=GETDATE(), [LastChangedBy]=SUSER_SNAME() WHERE [SeqNum] IN (SELECT [SeqNum] FROM inserted)
GO
