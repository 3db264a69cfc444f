CREATE TABLE [dbo].[EDC_810SAC] (
    [Seqnum] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [OriginationTable] varchar(6) NOT NULL DEFAULT '',
    [OriginationSeqnum] int NOT NULL DEFAULT 0,
    [SAC_1] varchar(1) NOT NULL DEFAULT '',
    [SAC_2] varchar(4) NOT NULL DEFAULT '',
    [SAC_5] real NOT NULL DEFAULT 0,
    [SAC_12] varchar(2) NOT NULL DEFAULT '',
    [SAC_15] varchar(80) NOT NULL DEFAULT '',
    [InsertedBy] varchar(100) NOT NULL DEFAULT SUSER_SNAME(),
    [InsertedDateTime] datetime NULL DEFAULT GETDATE(),
    [LastChangedBy] varchar(100) NOT NULL DEFAULT '',
    [LastChangedDateTime] datetime NULL
);
GO
CREATE TRIGGER [dbo].[EDC_810SAC_Changed] ON [dbo].[EDC_810SAC] AFTER INSERT, UPDATE AS UPDATE [EDC_810SAC] SET [LastChangedDateTime]=GETDATE(), [LastChangedBy]=SUSER_SNAME() WHERE [Seqnum] IN (SELECT [Seqnum] FROM inserted)
GO
