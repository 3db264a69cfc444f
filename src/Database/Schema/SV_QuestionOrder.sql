CREATE TABLE [dbo].[SV_QuestionOrder] (
    [SeqNum] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [Survey] int NOT NULL DEFAULT 0,
    [Question] int NOT NULL DEFAULT 0,
    [Parent] int NOT NULL DEFAULT 0,
    [Condition] varchar(255) NOT NULL DEFAULT '',
    [InsertedBy] varchar(100) NOT NULL DEFAULT SUSER_SNAME(),
    [InsertedDateTime] datetime NULL DEFAULT GETDATE(),
    [LastChangedBy] varchar(100) NOT NULL DEFAULT '',
    [LastChangedDateTime] datetime NULL
);
GO
CREATE TRIGGER [dbo].[SV_QuestionOrder_Changed] ON [dbo].[SV_QuestionOrder] AFTER INSERT, UPDATE AS UPDATE [SV_QuestionOrder] SET [LastChangedDateTime]=GETDATE(), [LastChangedBy]=SUSER_SNAME() WHERE [SeqNum] IN (SELECT [SeqNum] FROM inserted)
GO
