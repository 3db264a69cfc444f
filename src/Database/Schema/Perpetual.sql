CREATE TABLE [dbo].[Perpetual] (
    [SeqNum] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [DedSeqNum] int NOT NULL DEFAULT 0,
    [TransDate] varchar(255) NOT NULL DEFAULT '',
    [Amount] float NOT NULL DEFAULT 0,
    [Description] varchar(30) NOT NULL DEFAULT '',
    [InsertedBy] varchar(100) NOT NULL DEFAULT SUSER_SNAME(),
    [InsertedDateTime] datetime NULL DEFAULT GETDATE(),
    [LastChangedBy] varchar(100) NOT NULL DEFAULT '',
    [LastChangedDateTime] datetime NULL
);
GO
CREATE TRIGGER [dbo].[Perpetual_Changed] ON [dbo].[Perpetual] AFTER INSERT, UPDATE AS UPDATE [Perpetual] SET [LastChangedDateTime]=GETDATE(), [LastChangedBy]=SUSER_SNAME() WHERE [SeqNum] IN (SELECT [SeqNum] FROM inserted)
GO
