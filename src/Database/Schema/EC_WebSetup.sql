CREATE TABLE [dbo].[EC_WebSetup] (
    [SeqNum] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [Supplier] varchar(255) NOT NULL DEFAULT '',
    [SenderID] varchar(255) NOT NULL DEFAULT '',
    [AccountNum] varchar(255) NOT NULL DEFAULT '',
    [ClientID] varchar(255) NOT NULL DEFAULT '',
    [API_KEY] varchar(255) NOT NULL DEFAULT '',
    [Secret_Key] varchar(255) NOT NULL DEFAULT '',
    [WebAddress] varchar(255) NOT NULL DEFAULT '',
    [Active] tinyint NULL,
    [InsertedBy] varchar(100) NOT NULL DEFAULT SUSER_SNAME(),
    [InsertedDateTime] datetime NULL DEFAULT GETDATE(),
    [LastChangedBy] varchar(100) NOT NULL DEFAULT '',
    [LastChangedDateTime] datetime NULL
);
GO
CREATE TRIGGER [dbo].[EC_WebSetup_Changed] ON [dbo].[EC_WebSetup] AFTER INSERT, UPDATE AS UPDATE [EC_WebSetup] SET [LastChangedDateTime]=GETDATE(), [LastChangedBy]=SUSER_SNAME() WHERE [SeqNum] IN (SELECT [SeqNum] FROM inserted)
GO
