CREATE TABLE [dbo].[ProvRatesChild] (
    [SeqNum] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [ProvRateSeqNum] int NOT NULL DEFAULT 0,
    [Type] varchar(1) NOT NULL DEFAULT '',
    [Description] varchar(50) NOT NULL DEFAULT '',
    [Amount] float NOT NULL DEFAULT 0,
    [InsertedBy] varchar(100) NOT NULL DEFAULT SUSER_SNAME(),
    [InsertedDateTime] datetime NULL DEFAULT GETDATE(),
    [LastChangedBy] varchar(100) NOT NULL DEFAULT '',
    [LastChangedDateTime] datetime NULL
);
GO
CREATE TRIGGER [dbo].[ProvRatesChild_Changed] ON [dbo].[ProvRatesChild] AFTER INSERT, UPDATE AS UPDATE [ProvRatesChild] SET [LastChangedDateTime]=GETDATE(), [LastChangedBy]=SUSER_SNAME() WHERE [SeqNum] IN (SELECT [SeqNum] FROM inserted)
GO
