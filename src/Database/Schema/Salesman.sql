CREATE TABLE [dbo].[Salesman] (
    [SeqNum] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [Comm_Paid] varchar(30) NOT NULL DEFAULT '',
    [Debt_Settled] tinyint NOT NULL DEFAULT 0,
    [Del_Date] varchar(8) NOT NULL DEFAULT '',
    [Date_Paid] varchar(8) NOT NULL DEFAULT '',
    [Inv_Num] varchar(30) NOT NULL DEFAULT '',
    [Control_Num] varchar(30) NOT NULL DEFAULT '',
    [Salesman] varchar(30) NOT NULL DEFAULT '',
    [Cust_Name] varchar(30) NOT NULL DEFAULT '',
    [Mat_Only] float NOT NULL DEFAULT 0,
    [Tot_Sales] float NOT NULL DEFAULT 0,
    [Perc_Rate] float NOT NULL DEFAULT 0,
    [Tot_Comm] float NOT NULL DEFAULT 0,
    [Profit] float NOT NULL DEFAULT 0,
    [Comm_Base_Perc] float NOT NULL DEFAULT 0,
    [Com_Base] float NOT NULL DEFAULT 0,
    [Comm_Base_Type] varchar(1) NOT NULL DEFAULT '',
    [Comm_Schd_No] tinyint NOT NULL DEFAULT 0,
    [RetainageSeperate] tinyint NOT NULL DEFAULT 0,
    [RetainageLine] tinyint NOT NULL DEFAULT 0,
    [InsertedBy] varchar(100) NOT NULL DEFAULT SUSER_SNAME(),
    [InsertedDateTime] datetime NULL DEFAULT GETDATE(),
    [LastChangedBy] varchar(100) NOT NULL DEFAULT '',
    [LastChangedDateTime] datetime NULL
);
GO
CREATE TRIGGER [dbo].[Salesman_Changed] ON [dbo].[Salesman] AFTER INSERT, UPDATE AS UPDATE [Salesman] SET [LastChangedDateTime]=GETDATE(), [LastChangedBy]=SUSER_SNAME() WHERE [SeqNum] IN (SELECT [SeqNum] FROM inserted)
GO
