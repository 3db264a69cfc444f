CREATE TABLE [dbo].[ProdCostRunDate] (
    [SeqNum] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [LastRunDate] varchar(255) NOT NULL DEFAULT '',
    [InsertedBy] varchar(100) NOT NULL DEFAULT SUSER_SNAME(),
    [InsertedDateTime] datetime NULL DEFAULT GETDATE(),
    [LastChangedBy] varchar(100) NOT NULL DEFAULT '',
    [LastChangedDateTime] datetime NULL
);
GO
CREATE TRIGGER [dbo].[ProdCostRunDate_Changed] ON [dbo].[ProdCostRunDate] AFTER INSERT, UPDATE AS UPDATE [ProdCostRunDate] SET [LastChangedDateTime]=GETDATE(), [LastChangedBy]=SUSER_SNAME() WHERE [SeqNum] IN (SELECT [SeqNum] FROM inserted)
GO
