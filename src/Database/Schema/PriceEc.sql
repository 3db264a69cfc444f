CREATE TABLE [dbo].[PriceEc] (
    [PriceListSeqNum] int NOT NULL DEFAULT 0,
    [SenderID] varchar(15) NOT NULL DEFAULT '',
    [AcctNum] varchar(30) NOT NULL DEFAULT '',
    [Xtra] varchar(469) NOT NULL DEFAULT '',
    [SeqNum] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [InsertedBy] varchar(100) NOT NULL DEFAULT SUSER_SNAME(),
    [InsertedDateTime] datetime NULL DEFAULT GETDATE(),
    [LastChangedBy] varchar(100) NOT NULL DEFAULT '',
    [LastChangedDateTime] datetime NULL
);
GO
CREATE TRIGGER [dbo].[PriceEc_Changed] ON [dbo].[PriceEc] AFTER INSERT, UPDATE AS UPDATE [PriceEc] SET [LastChangedDateTime]=GETDATE(), [LastChangedBy]=SUSER_SNAME() WHERE [SeqNum] IN (SELECT [SeqNum] FROM inserted)
GO
