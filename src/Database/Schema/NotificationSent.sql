CREATE TABLE [dbo].[NotificationSent] (
    [SeqNum] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [NotificationSetUpSeqNum] int NOT NULL DEFAULT 0,
    [SystemGenerated] tinyint NOT NULL DEFAULT 0,
    [Owner] varchar(255) NOT NULL DEFAULT '',
    [RelatedTable] tinyint NOT NULL DEFAULT 0,
    [RelatedTableID] int NOT NULL DEFAULT 0,
    [SendMethod] varchar(255) NOT NULL DEFAULT '',
    [SendDate] varchar(255) NOT NULL DEFAULT '',
    [SendTime] varchar(255) NOT NULL DEFAULT '',
    [SendRelatedTable] tinyint NOT NULL DEFAULT 0,
    [SendRelatedTableID] int NOT NULL DEFAULT 0,
    [SendAddress] varchar(255) NOT NULL DEFAULT '',
    [SendTitle] varchar(255) NOT NULL DEFAULT '',
    [SendMessage] varchar(255) NULL,
    [ReplyAllowed] tinyint NOT NULL DEFAULT 0,
    [ReplyDate] varchar(255) NOT NULL DEFAULT '',
    [ReplyTime] varchar(255) NOT NULL DEFAULT '',
    [ReplyText] varchar(255) NULL,
    [Status] tinyint NOT NULL DEFAULT 0,
    [Completed] tinyint NOT NULL DEFAULT 0,
    [InsertedBy] varchar(100) NOT NULL DEFAULT SUSER_SNAME(),
    [InsertedDateTime] datetime NULL DEFAULT GETDATE(),
    [LastChangedBy] varchar(100) NOT NULL DEFAULT '',
    [LastChangedDateTime] datetime NULL,
    [TrackGatherSeqNum] int NOT NULL DEFAULT 0
);
GO
CREATE TRIGGER [dbo].[NotificationSent_Changed] ON [dbo].[NotificationSent] AFTER INSERT, UPDATE AS UPDATE [NotificationSent] SET [LastChangedDateTime]=GETDATE(), [LastChangedBy]=SUSER_SNAME() WHERE [SeqNum] IN (SELECT [SeqNum] FROM inserted)
GO
