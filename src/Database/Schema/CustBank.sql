CREATE TABLE [dbo].[CustBank] (
    [SeqNum] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [CustSeqNum] int NOT NULL DEFAULT 0,
    [TRNumber] char(9) NOT NULL DEFAULT '',
    [ActNumber] char(17) NOT NULL DEFAULT '',
    [PNote] tinyint NOT NULL DEFAULT 0,
    [Type] char(1) NOT NULL DEFAULT '',
    [InsertedBy] varchar(100) NOT NULL DEFAULT SUSER_SNAME(),
    [InsertedDateTime] datetime NULL DEFAULT GETDATE(),
    [LastChangedBy] varchar(100) NOT NULL DEFAULT '',
    [LastChangedDateTime] datetime NULL
);
GO
CREATE TRIGGER [dbo].[CustBank_Changed] ON [dbo].[CustBank] AFTER INSERT, UPDATE AS UPDATE [CustBank] SET [LastChangedDateTime]=GETDATE(), [LastChangedBy]=SUSER_SNAME() WHERE [SeqNum] IN (SELECT [SeqNum] FROM inserted)
GO
