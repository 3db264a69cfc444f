CREATE TABLE [dbo].[ContractType] (
    [SeqNum] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [Description] varchar(255) NOT NULL DEFAULT '',
    [Inactive] tinyint NOT NULL DEFAULT 0,
    [InsertedBy] varchar(100) NOT NULL DEFAULT SUSER_SNAME(),
    [InsertedDateTime] datetime NULL DEFAULT GETDATE(),
    [LastChangedBy] varchar(100) NOT NULL DEFAULT '',
    [LastChangedDateTime] datetime NULL
);
GO
CREATE TRIGGER [dbo].[ContractType_Changed] ON [dbo].[ContractType] AFTER INSERT, UPDATE AS UPDATE [ContractType] SET [LastChangedDateTime]=GETDATE(), [LastChangedBy]=SUSER_SNAME() WHERE [SeqNum] IN (SELECT [SeqNum] FROM inserted)
GO
