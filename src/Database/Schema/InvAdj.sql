CREATE TABLE [dbo].[InvAdj] (
    [SeqNum] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [Pr_Code] varchar(255) NOT NULL DEFAULT '',
    [Invent_Num] varchar(255) NOT NULL DEFAULT '',
    [ItemSeqNum] int NOT NULL DEFAULT 0,
    [Supplier] varchar(255) NOT NULL DEFAULT '',
    [StyleItem] varchar(255) NOT NULL DEFAULT '',
    [ColorDesc] varchar(255) NOT NULL DEFAULT '',
    [AP_Invoice_Num] varchar(255) NOT NULL DEFAULT '',
    [Invent_Rcvd_Date] varchar(255) NOT NULL DEFAULT '',
    [Adj_Date] varchar(255) NOT NULL DEFAULT '',
    [Adj_Desc] varchar(255) NOT NULL DEFAULT '',
    [Adj_Amt] float NOT NULL DEFAULT 0,
    [GrossMat] float NOT NULL DEFAULT 0,
    [Unit_Cost] float NOT NULL DEFAULT 0,
    [OldUnitCost] float NOT NULL DEFAULT 0,
    [Store_Loc] int NOT NULL DEFAULT 0,
    [PostatJournalClose] tinyint NOT NULL DEFAULT 0,
    [LogicalDelete] tinyint NOT NULL DEFAULT 0,
    [BatchNum] int NOT NULL DEFAULT 0,
    [AdjustmentID] int NOT NULL DEFAULT 0,
    [InsertedBy] varchar(100) NOT NULL DEFAULT SUSER_SNAME(),
    [InsertedDateTime] datetime NULL DEFAULT GETDATE(),
    [LastChangedBy] varchar(100) NOT NULL DEFAULT '',
    [LastChangedDateTime] datetime NULL
);
GO
CREATE TRIGGER [dbo].[InvAdj_Changed] ON [dbo].[InvAdj] AFTER INSERT, UPDATE AS UPDATE [InvAdj] SET [LastChangedDateTime]=GETDATE(), [LastChangedBy]=SUSER_SNAME() WHERE [SeqNum] IN (SELECT [SeqNum] FROM inserted)
GO
