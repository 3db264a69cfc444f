CREATE TABLE [dbo].[XJOBHISTORY] (
    [JobHistoryID] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [JobID] int NOT NULL DEFAULT 0,
    [EditBy] varchar(29) NOT NULL DEFAULT '',
    [EditReason] varchar(29) NOT NULL DEFAULT '',
    [EditDate] varchar(8) NOT NULL DEFAULT '',
    [EditTime] varchar(10) NOT NULL DEFAULT '',
    [EditField] varchar(29) NOT NULL DEFAULT '',
    [OldVal] varchar(39) NOT NULL DEFAULT '',
    [NewVal] varchar(39) NOT NULL DEFAULT '',
    [InsertedBy] varchar(100) NOT NULL DEFAULT SUSER_SNAME(),
    [InsertedDateTime] datetime NULL DEFAULT GETDATE(),
    [LastChangedBy] varchar(100) NOT NULL DEFAULT '',
    [LastChangedDateTime] datetime NULL
);
GO
CREATE TRIGGER [dbo].[XJOBHISTORY_Changed] ON [dbo].[XJOBHISTORY] AFTER INSERT, UPDATE AS UPDATE [XJOBHISTORY] SET [LastChangedDateTime]=GETDATE(), [LastChangedBy]=SUSER_SNAME() WHERE [JobHistoryID] IN (SELECT [JobHistoryID] FROM inserted)
GO
