CREATE TABLE [dbo].[Re_JobCost] (
    [SeqNum] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [Inv_Num] char(8) NOT NULL DEFAULT '',
    [Line_Num] int NOT NULL DEFAULT 0,
    [Status] char(1) NOT NULL DEFAULT '',
    [Pr_Code] char(2) NOT NULL DEFAULT '',
    [Roll_Item_Num] char(48) NOT NULL DEFAULT '',
    [Style] char(80) NOT NULL DEFAULT '',
    [Color] char(80) NOT NULL DEFAULT '',
    [Supplier] char(80) NOT NULL DEFAULT '',
    [ItemSeqNumber] int NOT NULL DEFAULT 0,
    [Old_Gross_Cost] float NOT NULL DEFAULT 0,
    [Old_Net_Cost] float NOT NULL DEFAULT 0,
    [Old_Freight] float NOT NULL DEFAULT 0,
    [New_Gross_Cost] float NOT NULL DEFAULT 0,
    [New_Net_Cost] float NOT NULL DEFAULT 0,
    [New_Freight] float NOT NULL DEFAULT 0,
    [InsertedBy] varchar(100) NOT NULL DEFAULT SUSER_SNAME(),
    [InsertedDateTime] datetime NULL DEFAULT GETDATE(),
    [LastChangedBy] varchar(100) NOT NULL DEFAULT '',
    [LastChangedDateTime] datetime NULL
);
GO
CREATE TRIGGER [dbo].[Re_JobCost_Changed] ON [dbo].[Re_JobCost] AFTER INSERT, UPDATE AS UPDATE [Re_JobCost] SET [LastChangedDateTime]=GETDATE(), [LastChangedBy]=SUSER_SNAME() WHERE [SeqNum] IN (SELECT [SeqNum] FROM inserted)
GO
