CREATE TABLE [dbo].[LocationHistory] (
    [RowVer] rowversion NOT NULL,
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
