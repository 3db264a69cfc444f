CREATE TABLE [dbo].[ALEMPTY] (
    [Area] varchar(255) NOT NULL DEFAULT '',
    [Length] float NOT NULL DEFAULT 0,
    [Qty] float NOT NULL DEFAULT 0,
    [TQty] float NOT NULL DEFAULT 0,
    [WoLineNum] int NOT NULL DEFAULT 0,
    [SeqNum] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [CreateDate] varchar(255) NOT NULL DEFAULT '',
    [CreateTime] int NOT NULL DEFAULT 0,
    [CreatorName] varchar(255) NOT NULL DEFAULT '',
    [LastEditDate] varchar(255) NOT NULL DEFAULT '',
    [LastEditTime] int NOT NULL DEFAULT 0,
    [LastEditorName] varchar(255) NOT NULL DEFAULT '',
    [Notes] varchar(255) NOT NULL DEFAULT '',
    [InsertedBy] varchar(100) NOT NULL DEFAULT SUSER_SNAME(),
    [InsertedDateTime] datetime NULL DEFAULT GETDATE(),
    [LastChangedBy] varchar(100) NOT NULL DEFAULT '',
    [LastChangedDateTime] datetime NULL
);
GO
CREATE TRIGGER [dbo].[ALEMPTY_Changed] ON [dbo].[ALEMPTY] AFTER INSERT, UPDATE AS UPDATE [ALEMPTY] SET [LastChangedDateTime]=GETDATE(), [LastChangedBy]=SUSER_SNAME() WHERE [SeqNum] IN (SELECT [SeqNum] FROM inserted)
GO
