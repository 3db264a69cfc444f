CREATE TABLE [dbo].[OauthTokens] (
    [SeqNum] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [User] varchar(255) NOT NULL DEFAULT '',
    [TokenProvider] varchar(255) NOT NULL DEFAULT '',
    [Application] varchar(255) NOT NULL DEFAULT '',
    [Scope] varchar(255) NOT NULL DEFAULT '',
    [Token] varchar(255) NULL,
    [InsertedBy] varchar(100) NOT NULL DEFAULT SUSER_SNAME(),
    [InsertedDateTime] datetime NULL DEFAULT GETDATE(),
    [LastChangedBy] varchar(100) NOT NULL DEFAULT '',
    [LastChangedDateTime] datetime NULL
);
GO
CREATE TRIGGER [dbo].[OauthTokens_Changed] ON [dbo].[OauthTokens] AFTER INSERT, UPDATE AS UPDATE [OauthTokens] SET [LastChangedDateTime]=GETDATE(), [LastChangedBy]=SUSER_SNAME() WHERE [SeqNum] IN (SELECT [SeqNum] FROM inserted)
GO
