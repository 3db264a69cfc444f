CREATE TABLE [dbo].[RColumns] (
    [SeqNum] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [RTablesSeqNum] int NOT NULL DEFAULT 0,
    [CColumn] varchar(255) NOT NULL DEFAULT '',
    [AuditChange] tinyint NOT NULL DEFAULT 0,
    [InsertedBy] varchar(100) NOT NULL DEFAULT SUSER_SNAME(),
    [InsertedDateTime] datetime NULL DEFAULT GETDATE(),
    [LastChangedBy] varchar(100) NOT NULL DEFAULT '',
    [LastChangedDateTime] datetime NULL
);
GO
CREATE TRIGGER [dbo].[RColumns_Changed] ON [dbo].[RColumns] AFTER INSERT, UPDATE AS UPDATE [RColumns] SET [LastChangedDateTime]=GETDATE(), [LastChangedBy]=SUSER_SNAME() WHERE [SeqNum] IN (SELECT [SeqNum] FROM inserted)
GO
