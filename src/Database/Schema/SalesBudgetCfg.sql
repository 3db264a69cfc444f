CREATE TABLE [dbo].[SalesBudgetCfg] (
    [SEQNUM] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [DESCRIPTION] varchar(255) NOT NULL DEFAULT '',
    [STARTDATE] varchar(255) NOT NULL DEFAULT '',
    [INCLUDEJOBTYPES] tinyint NOT NULL DEFAULT 0,
    [DEFAULT] tinyint NOT NULL DEFAULT 0,
    [InsertedBy] varchar(100) NOT NULL DEFAULT SUSER_SNAME(),
    [InsertedDateTime] datetime NULL DEFAULT GETDATE(),
    [LastChangedBy] varchar(100) NOT NULL DEFAULT '',
    [LastChangedDateTime] datetime NULL
);
GO
CREATE TRIGGER [dbo].[SalesBudgetCfg_Changed] ON [dbo].[SalesBudgetCfg] AFTER INSERT, UPDATE AS UPDATE [SalesBudgetCfg] SET [LastChangedDateTime]=GETDATE(), [LastChangedBy]=SUSER_SNAME() WHERE [SEQNUM] IN (SELECT [SEQNUM] FROM inserted)
GO
