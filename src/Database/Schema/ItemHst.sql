CREATE TABLE [dbo].[ItemHst] (
    [SysID] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [Item_Num] varchar(255) NOT NULL DEFAULT '',
    [Inv_Number] varchar(255) NOT NULL DEFAULT '',
    [Supplier] varchar(255) NOT NULL DEFAULT '',
    [Trans_Date] varchar(255) NOT NULL DEFAULT '',
    [Trans_Type] varchar(255) NOT NULL DEFAULT '',
    [Qty] float NOT NULL DEFAULT 0,
    [Grs_Cost] float NOT NULL DEFAULT 0,
    [SeqNum] int NOT NULL DEFAULT 0,
    [PoNumber] varchar(255) NOT NULL DEFAULT '',
    [InvLineNum] smallint NOT NULL DEFAULT 0,
    [CustLineSeqNum] int NOT NULL DEFAULT 0,
    [DelTktDate] varchar(255) NOT NULL DEFAULT '',
    [Qty_Avail] float NOT NULL DEFAULT 0,
    [CurrentValue] float NOT NULL DEFAULT 0,
    [Remarks] varchar(255) NOT NULL DEFAULT '',
    [BatchNum] int NOT NULL DEFAULT 0,
    [AdjustmentID] int NOT NULL DEFAULT 0,
    [InsertedBy] varchar(100) NOT NULL DEFAULT SUSER_SNAME(),
    [InsertedDateTime] datetime NULL DEFAULT GETDATE(),
    [LastChangedBy] varchar(100) NOT NULL DEFAULT '',
    [LastChangedDateTime] datetime NULL,
    [Del_Date] varchar(255) NOT NULL DEFAULT ''
);
GO
CREATE TRIGGER [dbo].[ItemHst_Changed] ON [dbo].[ItemHst] AFTER INSERT, UPDATE AS UPDATE [ItemHst] SET [LastChangedDateTime]=GETDATE(), [LastChangedBy]=SUSER_SNAME() WHERE [SysID] IN (SELECT [SysID] FROM inserted)
GO
