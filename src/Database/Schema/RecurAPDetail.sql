CREATE TABLE [dbo].[RecurAPDetail] (
    [SeqNum] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [APSeqNum] int NOT NULL DEFAULT 0,
    [Act] varchar(7) NOT NULL DEFAULT '',
    [Sub] int NOT NULL DEFAULT 0,
    [Amt] float NOT NULL DEFAULT 0,
    [Store_Loc] int NOT NULL DEFAULT 0,
    [APDetailComment] varchar(75) NOT NULL DEFAULT '',
    [GSTCodeSeqNum] int NOT NULL DEFAULT 0,
    [InsertedBy] varchar(100) NOT NULL DEFAULT SUSER_SNAME(),
    [InsertedDateTime] datetime NULL DEFAULT GETDATE(),
    [LastChangedBy] varchar(100) NOT NULL DEFAULT '',
    [LastChangedDateTime] datetime NULL,
    [GSTAmt] float NULL
);
GO
CREATE TRIGGER [dbo].[RecurAPDetail_Changed] ON [dbo].[RecurAPDetail] AFTER INSERT, UPDATE AS UPDATE [RecurAPDetail] SET [LastChangedDateTime]=GETDATE(), [LastChangedBy]=SUSER_SNAME() WHERE [SeqNum] IN (SELECT [SeqNum] FROM inserted)
GO
