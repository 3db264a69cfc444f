CREATE TABLE [dbo].[DoNotPayReason] (
    [SeqNum] tinyint NOT NULL PRIMARY KEY DEFAULT 0,
    [Reason] varchar(255) NOT NULL DEFAULT '',
    [InsertedBy] varchar(100) NOT NULL DEFAULT SUSER_SNAME(),
    [InsertedDateTime] datetime NULL DEFAULT GETDATE(),
    [LastChangedBy] varchar(100) NOT NULL DEFAULT '',
    [LastChangedDateTime] datetime NULL
);
GO
CREATE TRIGGER [dbo].[DoNotPayReason_Changed] ON [dbo].[DoNotPayReason] AFTER INSERT, UPDATE AS UPDATE [DoNotPayReason] SET [LastChangedDateTime]=GETDATE(), [LastChangedBy]=SUSER_SNAME() WHERE [SeqNum] IN (SELECT [SeqNum] FROM inserted)
GO
