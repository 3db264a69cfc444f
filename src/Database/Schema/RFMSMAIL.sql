-- Interoffice mail, tied to a record by TableName, Key1..Key4 and RelatedTableID. Times are
-- centisecond numbers, but ReminderTime is text.
CREATE TABLE [dbo].[RFMSMAIL] (
    [SeqNum] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [MessageID] int NOT NULL DEFAULT 0,
    [RequireReply] int NOT NULL DEFAULT 0,
    [Dest] varchar(100) NOT NULL DEFAULT '',
    [Source] varchar(100) NOT NULL DEFAULT '',
    [DestIsTable] tinyint NOT NULL DEFAULT 0,
    [TableName] varchar(100) NOT NULL DEFAULT '',
    [Key1] varchar(100) NOT NULL DEFAULT '',
    [Key2] varchar(100) NOT NULL DEFAULT '',
    [Key3] varchar(100) NOT NULL DEFAULT '',
    [Key4] varchar(100) NOT NULL DEFAULT '',
    [Subject] varchar(100) NOT NULL DEFAULT '',
    [MessageType] tinyint NOT NULL DEFAULT 0,
    [DateSent] varchar(8) NOT NULL DEFAULT '',
    [TimeSent] int NOT NULL DEFAULT 0,
    [DateRead] varchar(8) NOT NULL DEFAULT '',
    [TimeRead] int NOT NULL DEFAULT 0,
    [Priority] int NOT NULL DEFAULT 0,
    [NeedToRead] tinyint NOT NULL DEFAULT 0,
    [Message] varchar(5000) NULL,
    [RelatedTableID] int NOT NULL DEFAULT 0,
    [ReplyByDate] varchar(8) NOT NULL DEFAULT '',
    [Reminder] tinyint NOT NULL DEFAULT 0,
    [ReminderDate] varchar(8) NOT NULL DEFAULT '',
    [ReminderTime] varchar(10) NOT NULL DEFAULT '',
    [InsertedBy] varchar(100) NOT NULL DEFAULT SUSER_SNAME(),
    [InsertedDateTime] datetime NULL DEFAULT GETDATE(),
    [LastChangedBy] varchar(100) NOT NULL DEFAULT '',
    [LastChangedDateTime] datetime NULL
);
GO
CREATE TRIGGER [dbo].[RFMSMAIL_Changed] ON [dbo].[RFMSMAIL] AFTER INSERT, UPDATE AS UPDATE [RFMSMAIL] SET [LastChangedDateTime]=GETDATE(), [LastChangedBy]=SUSER_SNAME() WHERE [SeqNum] IN (SELECT [SeqNum] FROM inserted)
GO
