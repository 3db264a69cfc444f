CREATE TABLE [dbo].[ServPo] (
    [SeqNum] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [PoNum] varchar(8) NOT NULL DEFAULT '',
    [PoLine] int NOT NULL DEFAULT 0,
    [Sup_InvNum] varchar(22) NOT NULL DEFAULT '',
    [Sup_InvDate] int NOT NULL DEFAULT 0,
    [Qty_Rcvd] float NOT NULL DEFAULT 0,
    [UnitPrice] float NOT NULL DEFAULT 0,
    [Grs_Cost] float NOT NULL DEFAULT 0,
    [Net_Cost] float NOT NULL DEFAULT 0,
    [Load] float NOT NULL DEFAULT 0,
    [Freight] float NOT NULL DEFAULT 0,
    [ExtraSpace] char(200) NOT NULL DEFAULT '',
    [InsertedBy] varchar(100) NOT NULL DEFAULT SUSER_SNAME(),
    [InsertedDateTime] datetime NULL DEFAULT GETDATE(),
    [LastChangedBy] varchar(100) NOT NULL DEFAULT '',
    [LastChangedDateTime] datetime NULL
);
GO
CREATE TRIGGER [dbo].[ServPo_Changed] ON [dbo].[ServPo] AFTER INSERT, UPDATE AS UPDATE [ServPo] SET [LastChangedDateTime]=GETDATE(), [LastChangedBy]=SUSER_SNAME() WHERE [SeqNum] IN (SELECT [SeqNum] FROM inserted)
GO
