-- A successful licence check (LicenseCounts.PostSuccess): when it was made and when the next is due (yyyyMMdd).
CREATE TABLE [dbo].[LicenseCheck] (
    [SeqNum] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [CustomerSeqNum] int NOT NULL DEFAULT 0,
    [CompanyName] varchar(100) NOT NULL DEFAULT '',
    [Version] varchar(20) NOT NULL DEFAULT '',
    [CheckDate] varchar(8) NOT NULL DEFAULT '',
    [NextCheck] varchar(8) NOT NULL DEFAULT ''
);
GO
