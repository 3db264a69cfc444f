-- Support website logins (WebsiteUser.Login/ChangePassword); Password holds dbo.CreateHash of the password.
CREATE TABLE [dbo].[Internal_ZenlavoSupportLogin] (
    [SeqNum] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [Customer] int NOT NULL DEFAULT 0,
    [Username] varchar(100) NOT NULL DEFAULT '',
    [Password] varchar(256) NOT NULL DEFAULT '',
    [IsAdmin] bit NOT NULL DEFAULT 0
);
GO
