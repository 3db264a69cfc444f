CREATE TABLE [dbo].[DeletedRecords] (
    [SeqNum] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [FileCode] varchar(3) NOT NULL DEFAULT '',
    [RecSeqnum] int NOT NULL DEFAULT 0,
    [DeletedDateTime] datetime NULL DEFAULT GETDATE()
);
GO
