CREATE TABLE [dbo].[GW_ManagedAccounts] (
    [SeqNum] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [fcB2BSenderId] varchar(100) NOT NULL DEFAULT '',
    [fcB2BAccountNumber] varchar(100) NOT NULL DEFAULT '',
    [InsertedBy] varchar(100) NOT NULL DEFAULT SUSER_SNAME(),
    [InsertedDateTime] datetime NULL DEFAULT GETDATE(),
    [LastChangedBy] varchar(100) NOT NULL DEFAULT '',
    [LastChangedDateTime] datetime NULL
);
GO
CREATE TRIGGER [dbo].[GW_ManagedAccounts_Changed] ON [dbo].[GW_ManagedAccounts] AFTER INSERT, UPDATE AS UPDATE [GW_ManagedAccounts] SET [LastChangedDateTime]=GETDATE(), [LastChangedBy]=SUSER_SNAME() WHERE [SeqNum] IN (SELECT [SeqNum] FROM inserted)
GO
