CREATE TABLE [dbo].[LocationHistory] (
    [RowVer] bigint IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [Pr_Code] varchar(2) NOT NULL DEFAULT '',
    [InventorySeqNum] int NOT NULL DEFAULT 0,
    [Location] varchar(12) NOT NULL DEFAULT '',
    [LocationChangeUTCDateTime] datetime NULL,
    [InsertedBy] varchar(100) NOT NULL DEFAULT SUSER_SNAME(),
    [InsertedDateTime] datetime NULL DEFAULT GETDATE(),
    [LastChangedBy] varchar(100) NOT NULL DEFAULT '',
    [LastChangedDateTime] datetime NULL
);
GO
CREATE TRIGGER [dbo].[LocationHistory_Changed] ON [dbo].[LocationHistory] AFTER INSERT, UPDATE AS UPDATE [LocationHistory] SET [LastChangedDateTime]=GETDATE(), [LastChangedBy]=SUSER_SNAME() WHERE [RowVer] IN (SELECT [RowVer] FROM inserted)
GO
