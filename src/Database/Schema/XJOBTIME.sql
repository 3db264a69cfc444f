CREATE TABLE [dbo].[XJOBTIME] (
    [SeqNum] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [JobID] int NOT NULL DEFAULT 0,
    [CrewName] varchar(255) NOT NULL DEFAULT '',
    [JobStatus] int NOT NULL DEFAULT 0,
    [Message] varchar(255) NOT NULL DEFAULT '',
    [Date] varchar(255) NOT NULL DEFAULT '',
    [Time] varchar(255) NOT NULL DEFAULT '',
    [Timestamp] datetime NULL,
    [Posted] varchar(255) NOT NULL DEFAULT '',
    [EndDate] varchar(255) NOT NULL DEFAULT '',
    [EndTime] varchar(255) NOT NULL DEFAULT '',
    [Parent] int NOT NULL DEFAULT 0,
    [InsertedBy] varchar(100) NOT NULL DEFAULT SUSER_SNAME(),
    [InsertedDateTime] datetime NULL DEFAULT GETDATE(),
    [LastChangedBy] varchar(100) NOT NULL DEFAULT '',
    [LastChangedDateTime] datetime NULL
);
GO
CREATE TRIGGER [dbo].[XJOBTIME_Changed] ON [dbo].[XJOBTIME] AFTER INSERT, UPDATE AS UPDATE [XJOBTIME] SET [LastChangedDateTime]=GETDATE(), [LastChangedBy]=SUSER_SNAME() WHERE [SeqNum] IN (SELECT [SeqNum] FROM inserted)
GO
