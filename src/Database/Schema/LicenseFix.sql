-- A licence lookup that found no match or failed (LicenseCounts.PostFixMessage), for the vendor to fix.
CREATE TABLE [dbo].[LicenseFix] (
    [SeqNum] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [CustomerName] varchar(100) NOT NULL DEFAULT '',
    [CustomerSeqNum] int NOT NULL DEFAULT 0,
    [Message] varchar(1000) NOT NULL DEFAULT '',
    [Fixed] tinyint NOT NULL DEFAULT 0,
    [FixedBy] varchar(100) NOT NULL DEFAULT ''
);
GO
