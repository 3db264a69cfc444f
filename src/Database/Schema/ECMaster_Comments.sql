CREATE TABLE [dbo].[ECMaster_Comments] (
    [SeqNum] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [TableSeqNum] int NOT NULL DEFAULT 0,
    [Comment] varchar(2500) NOT NULL DEFAULT '',
    [UserName] varchar(100) NOT NULL DEFAULT '',
    [SQlDateTime] datetime NULL,
    [InsertedBy] varchar(100) NOT NULL DEFAULT SUSER_SNAME(),
    [InsertedDateTime] datetime NULL DEFAULT GETDATE(),
    [LastChangedBy] varchar(100) NOT NULL DEFAULT '',
    [LastChangedDateTime] datetime NULL
);
GO
CREATE TRIGGER [dbo].[ECMaster_Comments_Changed] ON [dbo].[ECMaster_Comments] AFTER INSERT, UPDATE AS UPDATE [ECMaster_Comments] SET [LastChangedDateTime]=GETDATE(), [LastChangedBy]=SUSER_SNAME() WHERE [SeqNum] IN (SELECT [SeqNum] FROM inserted)
GO
