CREATE TABLE [dbo].[DelTicketBatchDetail] (
    [SeqNum] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [BatchNum] int NOT NULL DEFAULT 0,
    [CustLineSeqNum] int NOT NULL DEFAULT 0,
    [InsertedBy] varchar(100) NOT NULL DEFAULT SUSER_SNAME(),
    [InsertedDateTime] datetime NULL DEFAULT GETDATE(),
    [LastChangedBy] varchar(100) NOT NULL DEFAULT '',
    [LastChangedDateTime] datetime NULL
);
GO
CREATE TRIGGER [dbo].[DelTicketBatchDetail_Changed] ON [dbo].[DelTicketBatchDetail] AFTER INSERT, UPDATE AS UPDATE [DelTicketBatchDetail] SET [LastChangedDateTime]=GETDATE(), [LastChangedBy]=SUSER_SNAME() WHERE [SeqNum] IN (SELECT [SeqNum] FROM inserted)
GO
