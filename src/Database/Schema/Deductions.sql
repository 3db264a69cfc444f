CREATE TABLE [dbo].[Deductions] (
    [SeqNum] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [PerSeqNum] int NOT NULL DEFAULT 0,
    [Type] varchar(255) NOT NULL DEFAULT '',
    [Desc] varchar(255) NOT NULL DEFAULT '',
    [Act] int NOT NULL DEFAULT 0,
    [Sub] tinyint NOT NULL DEFAULT 0,
    [PayCycle] varchar(255) NOT NULL DEFAULT '',
    [GrossToUse] varchar(255) NOT NULL DEFAULT '',
    [Rate] float NOT NULL DEFAULT 0,
    [Limit] float NOT NULL DEFAULT 0,
    [EmpRate] float NOT NULL DEFAULT 0,
    [EmpLimit] float NOT NULL DEFAULT 0,
    [MaxDeduction] float NOT NULL DEFAULT 0,
    [LockMaxDeduction] bit NOT NULL DEFAULT 0,
    [LockDeducted] bit NOT NULL DEFAULT 0,
    [TaxState] varchar(255) NOT NULL DEFAULT '',
    [Exempt] tinyint NOT NULL DEFAULT 0,
    [StateExempt] varchar(255) NOT NULL DEFAULT '',
    [Perpetual] bit NOT NULL DEFAULT 0,
    [InsertedBy] varchar(100) NOT NULL DEFAULT SUSER_SNAME(),
    [InsertedDateTime] datetime NULL DEFAULT GETDATE(),
    [LastChangedBy] varchar(100) NOT NULL DEFAULT '',
    [LastChangedDateTime] datetime NULL
);
GO
CREATE TRIGGER [dbo].[Deductions_Changed] ON [dbo].[Deductions] AFTER INSERT, UPDATE AS UPDATE [Deductions] SET [LastChangedDateTime]=GETDATE(), [LastChangedBy]=SUSER_SNAME() WHERE [SeqNum] IN (SELECT [SeqNum] FROM inserted)
GO
