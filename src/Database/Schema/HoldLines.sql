-- The actions a hold blocks: one row a hold (Holds.SeqNum) and action (HoldActions.SeqNum).
CREATE TABLE [dbo].[HoldLines] (
    [SeqNum] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [HoldSeqNum] int NOT NULL DEFAULT 0,
    [ActionID] int NOT NULL DEFAULT 0,
    [InsertedBy] varchar(100) NOT NULL DEFAULT SUSER_SNAME(),
    [InsertedDateTime] datetime NULL DEFAULT GETDATE(),
    [LastChangedBy] varchar(100) NOT NULL DEFAULT '',
    [LastChangedDateTime] datetime NULL
);
GO
CREATE TRIGGER [dbo].[HoldLines_Changed] ON [dbo].[HoldLines] AFTER INSERT, UPDATE AS UPDATE [HoldLines] SET [LastChangedDateTime]=GETDATE(), [LastChangedBy]=SUSER_SNAME() WHERE [SeqNum] IN (SELECT [SeqNum] FROM inserted)
GO
