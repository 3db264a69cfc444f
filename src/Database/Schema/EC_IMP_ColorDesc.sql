CREATE TABLE [dbo].[EC_IMP_ColorDesc] (
    [SeqNum] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [PID_ColorName] varchar(80) NOT NULL DEFAULT '',
    [ColorDesc] varchar(80) NOT NULL DEFAULT '',
    [EC832ColorSeqNum] int NOT NULL DEFAULT 0,
    [ColorSeqNum] int NOT NULL DEFAULT 0,
    [RecoveryFee] float NOT NULL DEFAULT 0,
    [SellingUnitQty] float NOT NULL DEFAULT 0,
    [InsertedBy] varchar(100) NOT NULL DEFAULT SUSER_SNAME(),
    [InsertedDateTime] datetime NULL DEFAULT GETDATE(),
    [LastChangedBy] varchar(100) NOT NULL DEFAULT '',
    [LastChangedDateTime] datetime NULL
);
GO
CREATE TRIGGER [dbo].[EC_IMP_ColorDesc_Changed] ON [dbo].[EC_IMP_ColorDesc] AFTER INSERT, UPDATE AS UPDATE [EC_IMP_ColorDesc] SET [LastChangedDateTime]=GETDATE(), [LastChangedBy]=SUSER_SNAME() WHERE [SeqNum] IN (SELECT [SeqNum] FROM inserted)
GO
