CREATE TABLE [dbo].[StdDeductAct] (
    [SeqNum] int NOT NULL PRIMARY KEY DEFAULT 0,
    [W2BoxNo] char(5) NOT NULL DEFAULT '',
    [Act] char(6) NOT NULL DEFAULT '',
    [RetirementPlan] tinyint NULL,
    [ThirdPartySickPay] tinyint NULL,
    [GrossToUse] char(1) NULL,
    [State] char(5) NOT NULL DEFAULT '',
    [ActCodes] varchar(159) NOT NULL DEFAULT '',
    [InsertedBy] varchar(100) NOT NULL DEFAULT SUSER_SNAME(),
    [InsertedDateTime] datetime NULL DEFAULT GETDATE(),
    [LastChangedBy] varchar(100) NOT NULL DEFAULT '',
    [LastChangedDateTime] datetime NULL
);
GO
CREATE TRIGGER [dbo].[StdDeductAct_Changed] ON [dbo].[StdDeductAct] AFTER INSERT, UPDATE AS UPDATE [StdDeductAct] SET [LastChangedDateTime]=GETDATE(), [LastChangedBy]=SUSER_SNAME() WHERE [SeqNum] IN (SELECT [SeqNum] FROM inserted)
GO
