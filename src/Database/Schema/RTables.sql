CREATE TABLE [dbo].[RTables] (
    [SeqNum] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [TTable] varchar(255) NOT NULL DEFAULT '',
    [AuditInsert] tinyint NOT NULL DEFAULT 0,
    [AuditDelete] tinyint NOT NULL DEFAULT 0,
    [K1] varchar(255) NOT NULL DEFAULT '',
    [K2] varchar(255) NOT NULL DEFAULT '',
    [K3] varchar(255) NOT NULL DEFAULT '',
    [K4] varchar(255) NOT NULL DEFAULT '',
    [TimeStampRecord] tinyint NOT NULL DEFAULT 0,
    [InsertedBy] varchar(100) NOT NULL DEFAULT SUSER_SNAME(),
    [InsertedDateTime] datetime NULL DEFAULT GETDATE(),
    [LastChangedBy] varchar(100) NOT NULL DEFAULT '',
    [LastChangedDateTime] datetime NULL
);
GO
CREATE TRIGGER [dbo].[RTables_Changed] ON [dbo].[RTables] AFTER INSERT, UPDATE AS UPDATE [RTables] SET [LastChangedDateTime]=GETDATE(), [LastChangedBy]=SUSER_SNAME() WHERE [SeqNum] IN (SELECT [SeqNum] FROM inserted)
GO
