CREATE TABLE [dbo].[ProductsMaintenance] (
    [SeqNum] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [LastRunDate] int NOT NULL DEFAULT 0,
    [LastRunTime] int NOT NULL DEFAULT 0,
    [MaintenanceType] varchar(20) NOT NULL DEFAULT '',
    [InsertedBy] varchar(100) NOT NULL DEFAULT SUSER_SNAME(),
    [InsertedDateTime] datetime NULL DEFAULT GETDATE(),
    [LastChangedBy] varchar(100) NOT NULL DEFAULT '',
    [LastChangedDateTime] datetime NULL
);
GO
CREATE TRIGGER [dbo].[ProductsMaintenance_Changed] ON [dbo].[ProductsMaintenance] AFTER INSERT, UPDATE AS UPDATE [ProductsMaintenance] SET [LastChangedDateTime]=GETDATE(), [LastChangedBy]=SUSER_SNAME() WHERE [SeqNum] IN (SELECT [SeqNum] FROM inserted)
GO
