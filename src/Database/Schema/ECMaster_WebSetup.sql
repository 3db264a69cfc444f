CREATE TABLE [dbo].[ECMaster_WebSetup] (
    [SeqNum] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [Supplier] varchar(80) NOT NULL DEFAULT '',
    [SenderID] varchar(15) NOT NULL DEFAULT '',
    [AccountNum] varchar(30) NOT NULL DEFAULT '',
    [ClientID] varchar(100) NOT NULL DEFAULT '',
    [API_KEY] varchar(100) NOT NULL DEFAULT '',
    [Secret_Key] varchar(100) NOT NULL DEFAULT '',
    [WebAddress] varchar(1000) NOT NULL DEFAULT '',
    [Active] tinyint NULL,
    [ClientPhone] varchar(11) NOT NULL DEFAULT '',
    [InsertedBy] varchar(100) NOT NULL DEFAULT SUSER_SNAME(),
    [InsertedDateTime] datetime NULL DEFAULT GETDATE(),
    [LastChangedBy] varchar(100) NOT NULL DEFAULT '',
    [LastChangedDateTime] datetime NULL
);
GO
CREATE TRIGGER [dbo].[ECMaster_WebSetup_Changed] ON [dbo].[ECMaster_WebSetup] AFTER INSERT, UPDATE AS UPDATE [ECMaster_WebSetup] SET [LastChangedDateTime]=GETDATE(), [LastChangedBy]=SUSER_SNAME() WHERE [SeqNum] IN (SELECT [SeqNum] FROM inserted)
GO
