-- Notes (comment buffers) of any record: FileCode names the kind of record, RecSeqNum its key and
-- AddlInfo the note's slot. Times are centisecond numbers.
CREATE TABLE [dbo].[Comments] (
    [SeqNum] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [CommentBuffer] varchar(max) NULL,
    [FileCode] varchar(3) NOT NULL DEFAULT '',
    [Control] varchar(500) NOT NULL DEFAULT '',
    [CreateDate] varchar(8) NOT NULL DEFAULT '',
    [CreateTime] int NOT NULL DEFAULT 0,
    [CreatorName] varchar(50) NOT NULL DEFAULT '',
    [LastEditDate] varchar(8) NOT NULL DEFAULT '',
    [LastEditTime] int NOT NULL DEFAULT 0,
    [LastEditorName] varchar(50) NOT NULL DEFAULT '',
    [RecSeqNum] int NOT NULL DEFAULT 0,
    [AddlInfo] varchar(30) NOT NULL DEFAULT '',
    [InsertedBy] varchar(100) NOT NULL DEFAULT SUSER_SNAME(),
    [InsertedDateTime] datetime NULL DEFAULT GETDATE(),
    [LastChangedBy] varchar(100) NOT NULL DEFAULT '',
    [LastChangedDateTime] datetime NULL
);
GO
CREATE TRIGGER [dbo].[Comments_Changed] ON [dbo].[Comments] AFTER INSERT, UPDATE AS UPDATE [Comments] SET [LastChangedDateTime]=GETDATE(), [LastChangedBy]=SUSER_SNAME() WHERE [SeqNum] IN (SELECT [SeqNum] FROM inserted)
GO
