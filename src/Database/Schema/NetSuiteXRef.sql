CREATE TABLE [dbo].[NetSuiteXRef] (
    [SeqNum] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [Pr_Code] varchar(2) NOT NULL DEFAULT '',
    [Style] varchar(80) NOT NULL DEFAULT '',
    [ID] int NOT NULL DEFAULT 0
);
GO
