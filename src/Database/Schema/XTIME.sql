CREATE TABLE [dbo].[XTIME] (
    [TimeID] tinyint NOT NULL PRIMARY KEY DEFAULT 0,
    [Slot] char(30) NOT NULL DEFAULT '',
    [StartTime] varchar(10) NOT NULL DEFAULT '',
    [EndTime] varchar(10) NOT NULL DEFAULT '',
    [Unused] varchar(19) NOT NULL DEFAULT '',
    [InsertedBy] varchar(100) NOT NULL DEFAULT SUSER_SNAME(),
    [InsertedDateTime] datetime NULL DEFAULT GETDATE(),
    [LastChangedBy] varchar(100) NOT NULL DEFAULT '',
    [LastChangedDateTime] datetime NULL
);
GO
CREATE TRIGGER [dbo].[XTIME_Changed] ON [dbo].[XTIME] AFTER INSERT, UPDATE AS UPDATE [XTIME] SET [LastChangedDateTime]=GETDATE(), [LastChangedBy]=SUSER_SNAME() WHERE [TimeID] IN (SELECT [TimeID] FROM inserted)
GO
