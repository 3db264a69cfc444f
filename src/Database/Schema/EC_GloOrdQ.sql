CREATE TABLE [dbo].[EC_GloOrdQ] (
    [SysID] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [InvNum] varchar(255) NOT NULL DEFAULT '',
    [LineNum] int NOT NULL DEFAULT 0,
    [ItemNum] varchar(255) NOT NULL DEFAULT '',
    [SeqNum] int NOT NULL DEFAULT 0,
    [CutDed] tinyint NOT NULL DEFAULT 0,
    [QSeq] int NOT NULL DEFAULT 0,
    [AmtOrd] float NOT NULL DEFAULT 0,
    [AmtRec] float NOT NULL DEFAULT 0,
    [AP_InvNum] varchar(255) NOT NULL DEFAULT '',
    [AP_Supplier] varchar(255) NOT NULL DEFAULT '',
    [InsertedBy] varchar(100) NOT NULL DEFAULT SUSER_SNAME(),
    [InsertedDateTime] datetime NULL DEFAULT GETDATE(),
    [LastChangedBy] varchar(100) NOT NULL DEFAULT '',
    [LastChangedDateTime] datetime NULL
);
GO
CREATE TRIGGER [dbo].[EC_GloOrdQ_Changed] ON [dbo].[EC_GloOrdQ] AFTER INSERT, UPDATE AS UPDATE [EC_GloOrdQ] SET [LastChangedDateTime]=GETDATE(), [LastChangedBy]=SUSER_SNAME() WHERE [SysID] IN (SELECT [SysID] FROM inserted)
GO
