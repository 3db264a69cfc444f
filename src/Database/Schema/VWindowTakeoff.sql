CREATE TABLE [dbo].[VWindowTakeoff] (
    [WindowID] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [ProjectID] int NOT NULL DEFAULT 0,
    [PlanID] int NOT NULL DEFAULT 0,
    [Area] nvarchar(50) NOT NULL DEFAULT '',
    [Window] int NOT NULL DEFAULT 0,
    [Width] int NOT NULL DEFAULT 0,
    [Length] int NOT NULL DEFAULT 0,
    [AddtlCostPerWin] float NOT NULL DEFAULT 0,
    [Elevation] nvarchar(10) NOT NULL DEFAULT '',
    [UnusedString] char(1) NOT NULL DEFAULT '',
    [InsertedBy] varchar(100) NOT NULL DEFAULT SUSER_SNAME(),
    [InsertedDateTime] datetime NULL DEFAULT GETDATE(),
    [LastChangedBy] varchar(100) NOT NULL DEFAULT '',
    [LastChangedDateTime] datetime NULL
);
GO
CREATE TRIGGER [dbo].[VWindowTakeoff_Changed] ON [dbo].[VWindowTakeoff] AFTER INSERT, UPDATE AS UPDATE [VWindowTakeoff] SET [LastChangedDateTime]=GETDATE(), [LastChangedBy]=SUSER_SNAME() WHERE [WindowID] IN (SELECT [WindowID] FROM inserted)
GO
