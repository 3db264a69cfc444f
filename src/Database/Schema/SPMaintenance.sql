CREATE TABLE [dbo].[SPMaintenance] (
    [SeqNum] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [Name] varchar(255) NOT NULL DEFAULT '',
    [LastVersion] int NOT NULL DEFAULT 0,
    [InsertedBy] varchar(100) NOT NULL DEFAULT SUSER_SNAME(),
    [InsertedDateTime] datetime NULL DEFAULT GETDATE(),
    [LastChangedBy] varchar(100) NOT NULL DEFAULT '',
    [LastChangedDateTime] datetime NULL
);
GO
CREATE TRIGGER [dbo].[SPMaintenance_Changed] ON [dbo].[SPMaintenance] AFTER INSERT, UPDATE AS UPDATE [SPMaintenance] SET [LastChangedDateTime]=GETDATE(), [LastChangedBy]=SUSER_SNAME() WHERE [SeqNum] IN (SELECT [SeqNum] FROM inserted)
GO
