CREATE TABLE [dbo].[APTime] (
    [SeqNum] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [ID] varchar(10) NOT NULL DEFAULT '',
    [TheUser] varchar(100) NOT NULL DEFAULT '',
    [ClockTick] int NOT NULL DEFAULT 0,
    [InsertedBy] varchar(100) NOT NULL DEFAULT SUSER_SNAME(),
    [InsertedDateTime] datetime NULL DEFAULT GETDATE(),
    [LastChangedBy] varchar(100) NOT NULL DEFAULT '',
    [LastChangedDateTime] datetime NULL
);
GO
CREATE TRIGGER [dbo].[APTime_Changed] ON [dbo].[APTime] AFTER INSERT, UPDATE AS UPDATE [APTime] SET [LastChangedDateTime]=GETDATE(), [LastChangedBy]=SUSER_SNAME() WHERE [SeqNum] IN (SELECT [SeqNum] FROM inserted)
GO
