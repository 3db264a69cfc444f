CREATE TABLE [dbo].[GLHAct] (
    [SeqNum] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [GLHeaderSeqNum] int NOT NULL DEFAULT 0,
    [GLConfigSeqNum] int NOT NULL DEFAULT 0,
    [ActCode] varchar(255) NOT NULL DEFAULT '',
    [InsertedBy] varchar(100) NOT NULL DEFAULT SUSER_SNAME(),
    [InsertedDateTime] datetime NULL DEFAULT GETDATE(),
    [LastChangedBy] varchar(100) NOT NULL DEFAULT '',
    [LastChangedDateTime] datetime NULL
);
GO
CREATE TRIGGER [dbo].[GLHAct_Changed] ON [dbo].[GLHAct] AFTER INSERT, UPDATE AS UPDATE [GLHAct] SET [LastChangedDateTime]=GETDATE(), [LastChangedBy]=SUSER_SNAME() WHERE [SeqNum] IN (SELECT [SeqNum] FROM inserted)
GO
