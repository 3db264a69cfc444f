CREATE TABLE [dbo].[SoftResv] (
    [SeqNum] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [PR_Code] varchar(255) NOT NULL DEFAULT '',
    [Roll_Num] varchar(255) NOT NULL DEFAULT '',
    [ItemSeqNum] int NOT NULL DEFAULT 0,
    [Cust_Name] varchar(255) NOT NULL DEFAULT '',
    [Salesman] varchar(255) NOT NULL DEFAULT '',
    [Amt_Resv] float NOT NULL DEFAULT 0,
    [Resv_Period] int NOT NULL DEFAULT 0,
    [Beg_Date] varchar(255) NOT NULL DEFAULT '',
    [Exp_Date] varchar(255) NOT NULL DEFAULT '',
    [InsertedBy] varchar(100) NOT NULL DEFAULT SUSER_SNAME(),
    [InsertedDateTime] datetime NULL DEFAULT GETDATE(),
    [LastChangedBy] varchar(100) NOT NULL DEFAULT '',
    [LastChangedDateTime] datetime NULL
);
GO
CREATE TRIGGER [dbo].[SoftResv_Changed] ON [dbo].[SoftResv] AFTER INSERT, UPDATE AS UPDATE [SoftResv] SET [LastChangedDateTime]=GETDATE(), [LastChangedBy]=SUSER_SNAME() WHERE [SeqNum] IN (SELECT [SeqNum] FROM inserted)
GO
