CREATE TABLE [dbo].[Budget] (
    [SeqNum] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [BudgetSheetID] int NOT NULL DEFAULT 0,
    [ActCode] varchar(255) NOT NULL DEFAULT '',
    [TieToSales] tinyint NOT NULL DEFAULT 0,
    [PercOfSales] float NOT NULL DEFAULT 0,
    [BudAmt1] int NOT NULL DEFAULT 0,
    [BudAmt2] int NOT NULL DEFAULT 0,
    [BudAmt3] int NOT NULL DEFAULT 0,
    [BudAmt4] int NOT NULL DEFAULT 0,
    [BudAmt5] int NOT NULL DEFAULT 0,
    [BudAmt6] int NOT NULL DEFAULT 0,
    [BudAmt7] int NOT NULL DEFAULT 0,
    [BudAmt8] int NOT NULL DEFAULT 0,
    [BudAmt9] int NOT NULL DEFAULT 0,
    [BudAmt10] int NOT NULL DEFAULT 0,
    [BudAmt11] int NOT NULL DEFAULT 0,
    [BudAmt12] int NOT NULL DEFAULT 0,
    [FillMethod] varchar(255) NOT NULL DEFAULT '',
    [WhichCode] varchar(255) NOT NULL DEFAULT '',
    [TiedToMe] tinyint NOT NULL DEFAULT 0,
    [Control] tinyint NOT NULL DEFAULT 0,
    [InsertedBy] varchar(100) NOT NULL DEFAULT SUSER_SNAME(),
    [InsertedDateTime] datetime NULL DEFAULT GETDATE(),
    [LastChangedBy] varchar(100) NOT NULL DEFAULT '',
    [LastChangedDateTime] datetime NULL
);
GO
CREATE TRIGGER [dbo].[Budget_Changed] ON [dbo].[Budget] AFTER INSERT, UPDATE AS UPDATE [Budget] SET [LastChangedDateTime]=GETDATE(), [LastChangedBy]=SUSER_SNAME() WHERE [SeqNum] IN (SELECT [SeqNum] FROM inserted)
GO
