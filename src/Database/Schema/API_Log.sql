CREATE TABLE [dbo].[API_Log] (
    [SeqNum] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [Token] varchar(100) NULL,
    [LogDateTime] datetime NULL,
    [LogType] varchar(1) NULL,
    [LogMessage] varchar(200) NULL,
    [InsertedBy] varchar(100) NOT NULL DEFAULT SUSER_SNAME(),
    [InsertedDateTime] datetime NULL DEFAULT GETDATE(),
    [LastChangedBy] varchar(100) NOT NULL DEFAULT '',
    [LastChangedDateTime] datetime NULL
);
GO
CREATE TRIGGER [dbo].[API_Log_Changed] ON [dbo].[API_Log] AFTER INSERT, UPDATE AS UPDATE [API_Log] SET [LastChangedDateTime]=GETDATE(), [LastChangedBy]=SUSER_SNAME() WHERE [SeqNum] IN (SELECT [SeqNum] FROM inserted)
GO
