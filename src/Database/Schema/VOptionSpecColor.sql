CREATE TABLE [dbo].[VOptionSpecColor] (
    [OptionSpecColorID] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [ProjectID] int NOT NULL DEFAULT 0,
    [OptionCategoryID] int NOT NULL DEFAULT 0,
    [OptionSpecID] int NOT NULL DEFAULT 0,
    [ZENLAVOProductID] int NOT NULL DEFAULT 0,
    [ZENLAVOColorID] int NOT NULL DEFAULT 0,
    [MillColor] varchar(80) NOT NULL DEFAULT '',
    [MillNumber] varchar(80) NOT NULL DEFAULT '',
    [PrivateColor] varchar(80) NOT NULL DEFAULT '',
    [PrivateNumber] varchar(80) NOT NULL DEFAULT '',
    [Use] tinyint NOT NULL DEFAULT 0,
    [UnusedString] char(1) NOT NULL DEFAULT '',
    [InsertedBy] varchar(100) NOT NULL DEFAULT SUSER_SNAME(),
    [InsertedDateTime] datetime NULL DEFAULT GETDATE(),
    [LastChangedBy] varchar(100) NOT NULL DEFAULT '',
    [LastChangedDateTime] datetime NULL
);
GO
CREATE TRIGGER [dbo].[VOptionSpecColor_Changed] ON [dbo].[VOptionSpecColor] AFTER INSERT, UPDATE AS UPDATE [VOptionSpecColor] SET [LastChangedDateTime]=GETDATE(), [LastChangedBy]=SUSER_SNAME() WHERE [OptionSpecColorID] IN (SELECT [OptionSpecColorID] FROM inserted)
GO
