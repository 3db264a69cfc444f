CREATE TABLE [dbo].[RollHst] (
    [SeqNum] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [Status] char(1) NOT NULL DEFAULT '',
    [Del_Date] varchar(255) NOT NULL DEFAULT '',
    [Date_Rcvd] varchar(255) NOT NULL DEFAULT '',
    [Inv_Num] varchar(22) NOT NULL DEFAULT '',
    [Line_Num] smallint NOT NULL DEFAULT 0,
    [Roll_Num] varchar(12) NOT NULL DEFAULT '',
    [Job_Name] varchar(20) NOT NULL DEFAULT '',
    [Cust_Name] varchar(80) NOT NULL DEFAULT '',
    [Amt_Used] float NOT NULL DEFAULT 0,
    [Beg_Length] float NOT NULL DEFAULT 0,
    [CustLineSeqNum] int NOT NULL DEFAULT 0,
    [DelTktDate] varchar(255) NOT NULL DEFAULT '',
    [Remarks] varchar(200) NOT NULL DEFAULT '',
    [Trans_Date] varchar(255) NOT NULL DEFAULT '',
    [Grs_Cost] float NOT NULL DEFAULT 0,
    [AdjustmentID] int NOT NULL DEFAULT 0,
    [InsertedBy] varchar(100) NOT NULL DEFAULT SUSER_SNAME(),
    [InsertedDateTime] datetime NULL DEFAULT GETDATE(),
    [LastChangedBy] varchar(100) NOT NULL DEFAULT '',
    [LastChangedDateTime] datetime NULL
);
GO
CREATE TRIGGER [dbo].[RollHst_Changed] ON [dbo].[RollHst] AFTER INSERT, UPDATE AS UPDATE [RollHst] SET [LastChangedDateTime]=GETDATE(), [LastChangedBy]=SUSER_SNAME() WHERE [SeqNum] IN (SELECT [SeqNum] FROM inserted)
GO
