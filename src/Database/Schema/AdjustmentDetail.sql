CREATE TABLE [dbo].[AdjustmentDetail] (
    [SeqNum] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [OriginalSeqNum] int NULL,
    [TransferSeqNum] int NULL,
    [AdjustmentID] int NULL,
    [InsertedBy] varchar(100) NOT NULL DEFAULT SUSER_SNAME(),
    [InsertedDateTime] datetime NULL DEFAULT GETDATE(),
    [LastChangedBy] varchar(100) NOT NULL DEFAULT '',
    [LastChangedDateTime] datetime NULL,
    [Pr_Code] varchar(255) NOT NULL DEFAULT ''
);
GO
CREATE TRIGGER [dbo].[AdjustmentDetail_Changed] ON [dbo].[AdjustmentDetail] AFTER INSERT, UPDATE AS UPDATE [AdjustmentDetail] SET [LastChangedDateTime]=GETDATE(), [LastChangedBy]=SUSER_SNAME() WHERE [SeqNum] IN (SELECT [SeqNum] FROM inserted)
GO
