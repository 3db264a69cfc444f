CREATE TABLE [dbo].[ItemHstBatchCtrl] (
    [BatchNum] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [Flag] int NOT NULL DEFAULT 0,
    [BatchDate] varchar(255) NOT NULL DEFAULT '',
    [BatchTime] varchar(255) NOT NULL DEFAULT '',
    [InsertedBy] varchar(100) NOT NULL DEFAULT SUSER_SNAME(),
    [InsertedDateTime] datetime NULL DEFAULT GETDATE(),
    [LastChangedBy] varchar(100) NOT NULL DEFAULT '',
    [LastChangedDateTime] datetime NULL
);
GO
CREATE TRIGGER [dbo].[ItemHstBatchCtrl_Changed] ON [dbo].[ItemHstBatchCtrl] AFTER INSERT, UPDATE AS UPDATE [ItemHstBatchCtrl] SET [LastChangedDateTime]=GETDATE(), [LastChangedBy]=SUSER_SNAME() WHERE [BatchNum] IN (SELECT [BatchNum] FROM inserted)
GO
