CREATE TABLE [dbo].[ProvWageDeters] (
    [SeqNum] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [Inactive] tinyint NOT NULL DEFAULT 0,
    [Type] tinyint NOT NULL DEFAULT 0,
    [WDNumber] varchar(255) NOT NULL DEFAULT '',
    [StartDate] varchar(255) NOT NULL DEFAULT '',
    [EndDate] varchar(255) NOT NULL DEFAULT '',
    [Revision] varchar(255) NOT NULL DEFAULT '',
    [UnionSeqNum] int NOT NULL DEFAULT 0,
    [InsertedBy] varchar(100) NOT NULL DEFAULT SUSER_SNAME(),
    [InsertedDateTime] datetime NULL DEFAULT GETDATE(),
    [LastChangedBy] varchar(100) NOT NULL DEFAULT '',
    [LastChangedDateTime] datetime NULL
);
GO
CREATE TRIGGER [dbo].[ProvWageDeters_Changed] ON [dbo].[ProvWageDeters] AFTER INSERT, UPDATE AS UPDATE [ProvWageDeters] SET [LastChangedDateTime]=GETDATE(), [LastChangedBy]=SUSER_SNAME() WHERE [SeqNum] IN (SELECT [SeqNum] FROM inserted)
GO
