CREATE TABLE [dbo].[BusyProcess] (
    [SeqNum] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [Hostname] varchar(255) NOT NULL DEFAULT '',
    [AppName] varchar(255) NOT NULL DEFAULT '',
    [ProcessName] varchar(255) NOT NULL DEFAULT '',
    [NetAddress] varchar(255) NOT NULL DEFAULT '',
    [IsRunning] tinyint NOT NULL DEFAULT 0,
    [LastRun] datetime NULL,
    [InsertedBy] varchar(100) NOT NULL DEFAULT SUSER_SNAME(),
    [InsertedDateTime] datetime NULL DEFAULT GETDATE(),
    [LastChangedBy] varchar(100) NOT NULL DEFAULT '',
    [LastChangedDateTime] datetime NULL
);
GO
CREATE TRIGGER [dbo].[BusyProcess_Changed] ON [dbo].[BusyProcess] AFTER INSERT, UPDATE AS UPDATE [BusyProcess] SET [LastChangedDateTime]=GETDATE(), [LastChangedBy]=SUSER_SNAME() WHERE [SeqNum] IN (SELECT [SeqNum] FROM inserted)
GO
