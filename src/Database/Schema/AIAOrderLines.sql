CREATE TABLE [dbo].[AIAOrderLines] (
    [SeqNum] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [AIASeqNum] int NULL,
    [BillingGroupNumber] int NULL,
    [HeaderSeqNum] int NULL,
    [CustLineSeqNum] int NULL,
    [Line_Num] smallint NULL,
    [Status] varchar(1) NULL,
    [Pr_Code] varchar(2) NULL,
    [Style] varchar(80) NULL,
    [Color] varchar(80) NULL,
    [Width] float NOT NULL DEFAULT 0,
    [Qty] float NOT NULL DEFAULT 0,
    [Units] varchar(6) NULL,
    [Price] float NOT NULL DEFAULT 0,
    [Line_Tot] float NOT NULL DEFAULT 0,
    [AIATotal] float NOT NULL DEFAULT 0,
    [DescripWork] varchar(80) NOT NULL DEFAULT '',
    [InsertedBy] varchar(100) NOT NULL DEFAULT SUSER_SNAME(),
    [InsertedDateTime] datetime NULL DEFAULT GETDATE(),
    [LastChangedBy] varchar(100) NOT NULL DEFAULT '',
    [LastChangedDateTime] datetime NULL,
    [Split] tinyint NULL,
    [Stored] float NOT NULL DEFAULT 0
);
GO
CREATE TRIGGER [dbo].[AIAOrderLines_Changed] ON [dbo].[AIAOrderLines] AFTER INSERT, UPDATE AS UPDATE [AIAOrderLines] SET [LastChangedDateTime]=GETDATE(), [LastChangedBy]=SUSER_SNAME() WHERE [SeqNum] IN (SELECT [SeqNum] FROM inserted)
GO
