CREATE TABLE [dbo].[EC_GloIUQ] (
    [SeqNum] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [FileSeqNum] int NOT NULL DEFAULT 0,
    [UpdateSeqNum] int NOT NULL DEFAULT 0,
    [NewSeqNum] int NOT NULL DEFAULT 0,
    [Average] tinyint NOT NULL DEFAULT 0,
    [AP_InvNum] char(12) NOT NULL DEFAULT '',
    [AP_Supplier] char(80) NOT NULL DEFAULT '',
    [InsertedBy] varchar(100) NOT NULL DEFAULT SUSER_SNAME(),
    [InsertedDateTime] datetime NULL DEFAULT GETDATE(),
    [LastChangedBy] varchar(100) NOT NULL DEFAULT '',
    [LastChangedDateTime] datetime NULL
);
GO
CREATE TRIGGER [dbo].[EC_GloIUQ_Changed] ON [dbo].[EC_GloIUQ] AFTER INSERT, UPDATE AS UPDATE [EC_GloIUQ] SET [LastChangedDateTime]=GETDATE(), [LastChangedBy]=SUSER_SNAME() WHERE [SeqNum] IN (SELECT [SeqNum] FROM inserted)
GO
