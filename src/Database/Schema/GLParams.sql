CREATE TABLE [dbo].[GLParams] (
    [SeqNum] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [CurrentAssets] int NULL,
    [FixedAssets] int NULL,
    [OtherAssets] int NULL,
    [CurrentLiabilities] int NULL,
    [LongTermLiabilities] int NULL,
    [OtherLiabilities] int NULL,
    [CapitalAccounts] int NULL,
    [SalesIncome] int NULL,
    [CostOfSales] int NULL,
    [ExpenseAccount] int NULL,
    [MiscIncome] int NULL,
    [MiscExpense] int NULL,
    [ProvisionForTax] int NULL,
    [EndingParam] int NULL,
    [InsertedBy] varchar(100) NOT NULL DEFAULT SUSER_SNAME(),
    [InsertedDateTime] datetime NULL DEFAULT GETDATE(),
    [LastChangedBy] varchar(100) NOT NULL DEFAULT '',
    [LastChangedDateTime] datetime NULL
);
GO
CREATE TRIGGER [dbo].[GLParams_Changed] ON [dbo].[GLParams] AFTER INSERT, UPDATE AS UPDATE [GLParams] SET [LastChangedDateTime]=GETDATE(), [LastChangedBy]=SUSER_SNAME() WHERE [SeqNum] IN (SELECT [SeqNum] FROM inserted)
GO
