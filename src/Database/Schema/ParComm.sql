CREATE TABLE [dbo].[ParComm] (
    [SeqNum] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [ProdSeqNum] int NOT NULL DEFAULT 0,
    [ColorSeqNum] int NOT NULL DEFAULT 0,
    [HighPrice] float NOT NULL DEFAULT 0,
    [HighComm] float NOT NULL DEFAULT 0,
    [LowPrice] float NOT NULL DEFAULT 0,
    [LowComm] float NOT NULL DEFAULT 0,
    [StdPadPrice] float NOT NULL DEFAULT 0,
    [PadUpPerc] float NOT NULL DEFAULT 0,
    [Name] varchar(255) NOT NULL DEFAULT '',
    [B1] tinyint NOT NULL DEFAULT 0,
    [Store] varchar(255) NOT NULL DEFAULT '',
    [InsertedBy] varchar(100) NOT NULL DEFAULT SUSER_SNAME(),
    [InsertedDateTime] datetime NULL DEFAULT GETDATE(),
    [LastChangedBy] varchar(100) NOT NULL DEFAULT '',
    [LastChangedDateTime] datetime NULL
);
GO
CREATE TRIGGER [dbo].[ParComm_Changed] ON [dbo].[ParComm] AFTER INSERT, UPDATE AS UPDATE [ParComm] SET [LastChangedDateTime]=GETDATE(), [LastChangedBy]=SUSER_SNAME() WHERE [SeqNum] IN (SELECT [SeqNum] FROM inserted)
GO
