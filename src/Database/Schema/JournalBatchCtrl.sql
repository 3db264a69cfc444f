CREATE TABLE [dbo].[JournalBatchCtrl] (
    [BatchNum] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [Flag] int NOT NULL DEFAULT 0,
    [BatchDate] varchar(8) NOT NULL DEFAULT '',
    [BatchTime] varchar(10) NOT NULL DEFAULT '',
    [InsertedBy] varchar(100) NOT NULL DEFAULT SUSER_SNAME(),
    [InsertedDateTime] datetime NULL DEFAULT GETDATE(),
    [LastChangedBy] varchar(100) NOT NULL DEFAULT '',
    [LastChangedDateTime] datetime NULL
);
GO
CREATE TRIGGER [dbo].[JournalBatchCtrl_Changed] ON [dbo].[JournalBatchCtrl] AFTER INSERT, UPDATE AS UPDATE [JournalBatchCtrl] SET [LastChangedDateTime]=GETDATE(), [LastChangedBy]=SUSER_SNAME() WHERE [BatchNum] IN (SELECT [BatchNum] FROM inserted)
GO
