CREATE TABLE [dbo].[TaxState] (
    [SeqNum] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [TaxFormSeqNum] int NOT NULL DEFAULT 0,
    [StateName] varchar(2) NOT NULL DEFAULT '',
    [StateID] varchar(20) NOT NULL DEFAULT '',
    [Gross] float NOT NULL DEFAULT 0,
    [StateWithheldTax] float NOT NULL DEFAULT 0,
    [InsertedBy] varchar(100) NOT NULL DEFAULT SUSER_SNAME(),
    [InsertedDateTime] datetime NULL DEFAULT GETDATE(),
    [LastChangedBy] varchar(100) NOT NULL DEFAULT '',
    [LastChangedDateTime] datetime NULL
);
GO
CREATE TRIGGER [dbo].[TaxState_Changed] ON [dbo].[TaxState] AFTER INSERT, UPDATE AS UPDATE [TaxState] SET [LastChangedDateTime]=GETDATE(), [LastChangedBy]=SUSER_SNAME() WHERE [SeqNum] IN (SELECT [SeqNum] FROM inserted)
GO
