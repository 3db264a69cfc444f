CREATE TABLE [dbo].[RXE_GWPkgSettings] (
    [SeqNum] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [PackageNumber] varchar(255) NOT NULL DEFAULT '',
    [UpdateCost] tinyint NOT NULL DEFAULT 0,
    [AddSize] tinyint NOT NULL DEFAULT 0,
    [CopyBuySell] tinyint NOT NULL DEFAULT 0,
    [NoCostImport] tinyint NOT NULL DEFAULT 0,
    [NewInActive] tinyint NOT NULL DEFAULT 0,
    [Supplementary] tinyint NOT NULL DEFAULT 0,
    [UpdateCollection] tinyint NOT NULL DEFAULT 0,
    [UpdateFiber] tinyint NOT NULL DEFAULT 0,
    [JobSchedule] varchar(255) NOT NULL DEFAULT '',
    [Active] bit NOT NULL DEFAULT 0,
    [Delta] tinyint NOT NULL DEFAULT 0,
    [CCA_GUID] varchar(255) NOT NULL DEFAULT '',
    [GuidSeqNum] int NOT NULL DEFAULT 0,
    [BuySellUpdate] int NOT NULL DEFAULT 0,
    [ManualCostUpdate] int NOT NULL DEFAULT 0,
    [InsertedBy] varchar(100) NOT NULL DEFAULT SUSER_SNAME(),
    [InsertedDateTime] datetime NULL DEFAULT GETDATE(),
    [LastChangedBy] varchar(100) NOT NULL DEFAULT '',
    [LastChangedDateTime] datetime NULL
);
GO
CREATE TRIGGER [dbo].[RXE_GWPkgSettings_Changed] ON [dbo].[RXE_GWPkgSettings] AFTER INSERT, UPDATE AS UPDATE [RXE_GWPkgSettings] SET [LastChangedDateTime]=GETDATE(), [LastChangedBy]=SUSER_SNAME() WHERE [SeqNum] IN (SELECT [SeqNum] FROM inserted)
GO
