CREATE TABLE [dbo].[API_Locks] (
    [SeqNum] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [Entity] varchar(30) NOT NULL DEFAULT '',
    [TheValue] varchar(255) NOT NULL DEFAULT '',
    [LockDate] datetime NULL,
    [Token] varchar(100) NOT NULL DEFAULT '',
    [TheUser] varchar(100) NOT NULL DEFAULT '',
    [LockCount] int NOT NULL DEFAULT 0
);
GO
