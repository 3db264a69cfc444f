CREATE TABLE [dbo].[ReceiptExtra] (
    [SeqNum] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [ReceiptRefNum] int NOT NULL DEFAULT 0,
    [User] varchar(32) NOT NULL DEFAULT '',
    [ApprovalCode] varchar(255) NOT NULL DEFAULT '',
    [ChkNum] varchar(10) NOT NULL DEFAULT '',
    [EmptySpace] varchar(252) NOT NULL DEFAULT '',
    [InsertedBy] varchar(100) NOT NULL DEFAULT SUSER_SNAME(),
    [InsertedDateTime] datetime NULL DEFAULT GETDATE(),
    [LastChangedBy] varchar(100) NOT NULL DEFAULT '',
    [LastChangedDateTime] datetime NULL
);
GO
CREATE TRIGGER [dbo].[ReceiptExtra_Changed] ON [dbo].[ReceiptExtra] AFTER INSERT, UPDATE AS UPDATE [ReceiptExtra] SET [LastChangedDateTime]=GETDATE(), [LastChangedBy]=SUSER_SNAME() WHERE [SeqNum] IN (SELECT [SeqNum] FROM inserted)
GO
