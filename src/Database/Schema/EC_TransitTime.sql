CREATE TABLE [dbo].[EC_TransitTime] (
    [SeqNum] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [SenderID] varchar(15) NOT NULL DEFAULT '',
    [Store] int NOT NULL DEFAULT 0,
    [PrCode] varchar(2) NOT NULL DEFAULT '',
    [PromiseDateAdjust] int NOT NULL DEFAULT 0,
    [InsertedBy] varchar(100) NOT NULL DEFAULT SUSER_SNAME(),
    [InsertedDateTime] datetime NULL DEFAULT GETDATE(),
    [LastChangedBy] varchar(100) NOT NULL DEFAULT '',
    [LastChangedDateTime] datetime NULL
);
GO
CREATE TRIGGER [dbo].[EC_TransitTime_Changed] ON [dbo].[EC_TransitTime] AFTER INSERT, UPDATE AS UPDATE [EC_TransitTime] SET [LastChangedDateTime]=GETDATE(), [LastChangedBy]=SUSER_SNAME() WHERE [SeqNum] IN (SELECT [SeqNum] FROM inserted)
GO
