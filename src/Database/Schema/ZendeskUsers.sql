-- Support desk users of a customer (CustomerData.Add/Get); AccessCode 1 lets the user have access codes.
CREATE TABLE [dbo].[ZendeskUsers] (
    [SeqNum] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [CustSeqNum] int NOT NULL DEFAULT 0,
    [Name] varchar(512) NOT NULL DEFAULT '',
    [Email] varchar(512) NOT NULL DEFAULT '',
    [AccessCode] tinyint NOT NULL DEFAULT 0
);
GO
