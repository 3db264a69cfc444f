CREATE TABLE [dbo].[VOptionTakeoff] (
    [ItemID] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [ProjectID] int NOT NULL DEFAULT 0,
    [PlanID] int NOT NULL DEFAULT 0,
    [Option] varchar(50) NOT NULL DEFAULT '',
    [Item] varchar(50) NOT NULL DEFAULT '',
    [StandardOptionCategoryID] int NOT NULL DEFAULT 0,
    [StandardOptionCategory] varchar(30) NOT NULL DEFAULT '',
    [Measure] varchar(3) NOT NULL DEFAULT '',
    [Size] float NOT NULL DEFAULT 0,
    [Sort] int NOT NULL DEFAULT 0,
    [UnusedString] char(1) NOT NULL DEFAULT '',
    [StandardPriceMaterial] float NOT NULL DEFAULT 0,
    [StandardPriceLabor] float NOT NULL DEFAULT 0,
    [StandardDeductMaterial] float NOT NULL DEFAULT 0,
    [StandardDeductLabor] float NOT NULL DEFAULT 0,
    [TakeoffID] int NOT NULL DEFAULT 0,
    [StandardOptionSpecID] int NOT NULL DEFAULT 0,
    [OptionType] varchar(3) NOT NULL DEFAULT '',
    [OptionGroup] tinyint NOT NULL DEFAULT 0,
    [InsertedBy] varchar(100) NOT NULL DEFAULT SUSER_SNAME(),
    [InsertedDateTime] datetime NULL DEFAULT GETDATE(),
    [LastChangedBy] varchar(100) NOT NULL DEFAULT '',
    [LastChangedDateTime] datetime NULL
);
GO
CREATE TRIGGER [dbo].[VOptionTakeoff_Changed] ON [dbo].[VOptionTakeoff] AFTER INSERT, UPDATE AS UPDATE [VOptionTakeoff] SET [LastChangedDateTime]=GETDATE(), [LastChangedBy]=SUSER_SNAME() WHERE [ItemID] IN (SELECT [ItemID] FROM inserted)
GO
