CREATE TABLE [dbo].[EC_PostDataWS] (
    [SeqNum] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [ReceiverID] varchar(15) NOT NULL DEFAULT '',
    [RequestName] varchar(100) NOT NULL DEFAULT '',
    [RequestCount] int NOT NULL DEFAULT 0,
    [InsertedBy] varchar(100) NOT NULL DEFAULT SUSER_SNAME(),
    [InsertedDateTime] datetime NULL DEFAULT GETDATE(),
    [LastChangedBy] varchar(100) NOT NULL DEFAULT '',
    [LastChangedDateTime] datetime NULL
);
GO
CREATE TRIGGER [dbo].[EC_PostDataWS_Changed] ON [dbo].[EC_PostDataWS] AFTER INSERT, UPDATE AS UPDATE [EC_PostDataWS] SET [LastChangedDateTime]=GETDATE(), [LastChangedBy]=SUSER_SNAME() WHERE [SeqNum] IN (SELECT [SeqNum] FROM inserted)
GO
