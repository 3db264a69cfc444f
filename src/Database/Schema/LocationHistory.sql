CREATE TABLE [dbo].[LocationHistory] (
    [RowVer] bigint NOT NULL PRIMARY KEY DEFAULT 0,
    [Pr_Code] int NOT NULL DEFAULT 0,
    [InventorySeqNum] varchar(255) NOT NULL DEFAULT '',
    [Location] datetime NULL,
    [LocationChangeUTCDateTime] varchar(255) NOT NULL DEFAULT '',
    [InsertedBy] varchar(100) NOT NULL DEFAULT SUSER_SNAME(),
    [InsertedDateTime] datetime NULL DEFAULT GETDATE(),
    [LastChangedBy] datetime NULL,
    [LastChangedDateTime] datetime NULL,
    [BIGINT] varchar(255) NOT NULL DEFAULT ''
);
GO
CREATE TRIGGER [dbo].[LocationHistory_Changed] ON [dbo].[LocationHistory] AFTER INSERT, UPDATE AS UPDATE [LocationHistory] SET [LastChangedDateTime]=GETDATE(), [LastChangedBy]=SUSER_SNAME() WHERE [RowVer] IN (SELECT [RowVer] FROM inserted)
GO
