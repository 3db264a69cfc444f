CREATE TABLE [dbo].[Notification_SMSQueue] (
    [SeqNum] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [From] varchar(32) NOT NULL DEFAULT '',
    [To] varchar(32) NOT NULL DEFAULT '',
    [DateTime] datetime NULL,
    [Message] varchar(max) NOT NULL DEFAULT '',
    [Return] varchar(max) NOT NULL DEFAULT '',
    [IsSend] bit NOT NULL DEFAULT 0,
    [IsError] bit NOT NULL DEFAULT 0,
    [Notification_SMSSeqNum] int NOT NULL DEFAULT 0,
    [InsertedBy] varchar(100) NOT NULL DEFAULT SUSER_SNAME(),
    [InsertedDateTime] datetime NULL DEFAULT GETDATE(),
    [LastChangedBy] varchar(100) NOT NULL DEFAULT '',
    [LastChangedDateTime] datetime NULL
);
GO
CREATE TRIGGER [dbo].[Notification_SMSQueue_Changed] ON [dbo].[Notification_SMSQueue] AFTER INSERT, UPDATE AS UPDATE [Notification_SMSQueue] SET [LastChangedDateTime]=GETDATE(), [LastChangedBy]=SUSER_SNAME() WHERE [SeqNum] IN (SELECT [SeqNum] FROM inserted)
GO
