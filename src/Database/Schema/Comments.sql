CREATE TABLE [dbo].[Comments] (
    [SeqNum] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [CommentBuffer] varchar(max) NOT NULL DEFAULT '',
    [FileCode] varchar(3) NOT NULL DEFAULT '',
    [Control] varchar(30) NOT NULL DEFAULT '',
    [CreateDate] varchar(8) NOT NULL DEFAULT '',
    [CreateTime] varchar(10) NOT NULL DEFAULT '',
    [CreatorName] varchar(100) NOT NULL DEFAULT '',
    [LastEditDate] varchar(8) NOT NULL DEFAULT '',
    [LastEditTime] varchar(10) NOT NULL DEFAULT '',
    [LastEditorName] varchar(100) NOT NULL DEFAULT '',
    [RecSeqNum] int NOT NULL DEFAULT 0,
    [AddlInfo] varchar(30) NOT NULL DEFAULT ''
);
GO
