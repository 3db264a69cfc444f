CREATE TABLE [dbo].[EC_IMP_Change_Rpt] (
    [SeqNum] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [Style] varchar(255) NULL,
    [StyleNum] varchar(255) NULL,
    [Supplier] varchar(255) NULL,
    [InfoAction] tinyint NULL,
    [CostChange] tinyint NULL,
    [ColorsAdded] int NULL,
    [InActiveDate] varchar(255) NOT NULL DEFAULT '',
    [FOBPoint] varchar(255) NULL,
    [SenderID] varchar(255) NULL,
    [Account] varchar(255) NULL,
    [FileInfo] varchar(255) NULL,
    [CostType] varchar(255) NULL,
    [OldCost] real NULL,
    [NewCost] real NULL,
    [PercentChange] real NULL,
    [PRP] tinyint NULL,
    [DFrom] varchar(255) NULL,
    [DTo] varchar(255) NULL,
    [ProdSeqNum] int NULL,
    [ImportDate] varchar(255) NOT NULL DEFAULT '',
    [InsertedBy] varchar(100) NOT NULL DEFAULT SUSER_SNAME(),
    [InsertedDateTime] datetime NULL DEFAULT GETDATE(),
    [LastChangedBy] varchar(100) NOT NULL DEFAULT '',
    [LastChangedDateTime] datetime NULL
);
GO
CREATE TRIGGER [dbo].[EC_IMP_Change_Rpt_Changed] ON [dbo].[EC_IMP_Change_Rpt] AFTER INSERT, UPDATE AS UPDATE [EC_IMP_Change_Rpt] SET [LastChangedDateTime]=GETDATE(), [LastChangedBy]=SUSER_SNAME() WHERE [SeqNum] IN (SELECT [SeqNum] FROM inserted)
GO
