CREATE TABLE [dbo].[EEPAYI] (
    [SeqNum] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [PERSeqNum] int NOT NULL DEFAULT 0,
    [SSNumber] char(15) NOT NULL DEFAULT '',
    [ActNum] char(17) NOT NULL DEFAULT '',
    [TRNumber] char(9) NOT NULL DEFAULT '',
    [DepositType] char(1) NOT NULL DEFAULT '',
    [Amount] float NOT NULL DEFAULT 0,
    [InsertedBy] varchar(100) NOT NULL DEFAULT SUSER_SNAME(),
    [InsertedDateTime] datetime NULL DEFAULT GETDATE(),
    [LastChangedBy] varchar(100) NOT NULL DEFAULT '',
    [LastChangedDateTime] datetime NULL
);
GO
CREATE TRIGGER [dbo].[EEPAYI_Changed] ON [dbo].[EEPAYI] AFTER INSERT, UPDATE AS UPDATE [EEPAYI] SET [LastChangedDateTime]=GETDATE(), [LastChangedBy]=SUSER_SNAME() WHERE [SeqNum] IN (SELECT [SeqNum] FROM inserted)
GO
