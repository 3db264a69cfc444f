CREATE TABLE [dbo].[VWindowCategory] (
    [WindowCategoryID] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [ProjectID] int NOT NULL DEFAULT 0,
    [WindowTypeID] int NOT NULL DEFAULT 0,
    [GP] float NOT NULL DEFAULT 0,
    [Participation] float NOT NULL DEFAULT 0,
    [DesignFee] float NOT NULL DEFAULT 0,
    [Tax] tinyint NOT NULL DEFAULT 0,
    [TaxPercent] float NOT NULL DEFAULT 0,
    [UserInstalled] tinyint NOT NULL DEFAULT 0,
    [ZENLAVOProductID] int NOT NULL DEFAULT 0,
    [AddtlCostPerWin] float NOT NULL DEFAULT 0,
    [EstInstallDate] varchar(255) NOT NULL DEFAULT '',
    [UnusedString] varchar(255) NOT NULL DEFAULT '',
    [OEPrtcptn] tinyint NOT NULL DEFAULT 0,
    [OEPrtcptnRFMSID] int NOT NULL DEFAULT 0,
    [OEPrtcptnProduct] varchar(255) NOT NULL DEFAULT '',
    [InsertedBy] varchar(100) NOT NULL DEFAULT SUSER_SNAME(),
    [InsertedDateTime] datetime NULL DEFAULT GETDATE(),
    [LastChangedBy] varchar(100) NOT NULL DEFAULT '',
    [LastChangedDateTime] datetime NULL
);
GO
CREATE TRIGGER [dbo].[VWindowCategory_Changed] ON [dbo].[VWindowCategory] AFTER INSERT, UPDATE AS UPDATE [VWindowCategory] SET [LastChangedDateTime]=GETDATE(), [LastChangedBy]=SUSER_SNAME() WHERE [WindowCategoryID] IN (SELECT [WindowCategoryID] FROM inserted)
GO
