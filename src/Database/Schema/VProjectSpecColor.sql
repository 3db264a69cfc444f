CREATE TABLE [dbo].[VProjectSpecColor] (
    [ProjectSpecColorID] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [ProjectID] int NOT NULL DEFAULT 0,
    [ProductCategoryID] int NOT NULL DEFAULT 0,
    [ProjectSpecID] int NOT NULL DEFAULT 0,
    [ZENLAVOProductID] int NOT NULL DEFAULT 0,
    [ZENLAVOColorID] int NOT NULL DEFAULT 0,
    [MillColor] varchar(80) NOT NULL DEFAULT '',
    [MillNumber] varchar(80) NOT NULL DEFAULT '',
    [PrivateColor] varchar(80) NOT NULL DEFAULT '',
    [PrivateNumber] varchar(80) NOT NULL DEFAULT '',
    [Use] tinyint NOT NULL DEFAULT 0,
    [InsertedBy] varchar(100) NOT NULL DEFAULT SUSER_SNAME(),
    [InsertedDateTime] datetime NULL DEFAULT GETDATE(),
    [LastChangedBy] varchar(100) NOT NULL DEFAULT '',
    [LastChangedDateTime] datetime NULL
);
GO
CREATE TRIGGER [dbo].[VProjectSpecColor_Changed] ON [dbo].[VProjectSpecColor] AFTER INSERT, UPDATE AS UPDATE [VProjectSpecColor] SET [LastChangedDateTime]=GETDATE(), [LastChangedBy]=SUSER_SNAME() WHERE [ProjectSpecColorID] IN (SELECT [ProjectSpecColorID] FROM inserted)
GO
