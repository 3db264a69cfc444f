CREATE TABLE [dbo].[EC_ColorCostChange] (
    [SeqNum] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [ColorSeqNum] int NOT NULL DEFAULT 0,
    [OrginalSeqNum] int NOT NULL DEFAULT 0,
    [NewSeqNum] int NOT NULL DEFAULT 0,
    [DateChanged] varchar(255) NOT NULL DEFAULT '',
    [Source] varchar(1) NOT NULL DEFAULT '',
    [InsertedBy] varchar(100) NOT NULL DEFAULT SUSER_SNAME(),
    [InsertedDateTime] datetime NULL DEFAULT GETDATE(),
    [LastChangedBy] varchar(100) NOT NULL DEFAULT '',
    [LastChangedDateTime] datetime NULL
);
GO
CREATE TRIGGER [dbo].[EC_ColorCostChange_Changed] ON [dbo].[EC_ColorCostChange] AFTER INSERT, UPDATE AS UPDATE [EC_ColorCostChange] SET [LastChangedDateTime]=GETDATE(), [LastChangedBy]=SUSER_SNAME() WHERE [SeqNum] IN (SELECT [SeqNum] FROM inserted)
GO
