CREATE TABLE [dbo].[CMREGION] (
    [RegionID] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [DateCreated] varchar(255) NOT NULL DEFAULT '',
    [CreatedBy] varchar(255) NOT NULL DEFAULT '',
    [RegionName] varchar(255) NOT NULL DEFAULT '',
    [ZipCodes] varchar(255) NOT NULL DEFAULT '',
    [InsertedBy] varchar(100) NOT NULL DEFAULT SUSER_SNAME(),
    [InsertedDateTime] datetime NULL DEFAULT GETDATE(),
    [LastChangedBy] varchar(100) NOT NULL DEFAULT '',
    [LastChangedDateTime] datetime NULL
);
GO
CREATE TRIGGER [dbo].[CMREGION_Changed] ON [dbo].[CMREGION] AFTER INSERT, UPDATE AS UPDATE [CMREGION] SET [LastChangedDateTime]=GETDATE(), [LastChangedBy]=SUSER_SNAME() WHERE [RegionID] IN (SELECT [RegionID] FROM inserted)
GO
