CREATE TABLE [dbo].[YWindow] (
    [HBWindowID] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [HomeBuyerID] int NOT NULL DEFAULT 0,
    [Scenario] varchar(0) NOT NULL DEFAULT '',
    [WindowID] int NOT NULL DEFAULT 0,
    [Area] varchar(0) NOT NULL DEFAULT '',
    [Window] int NOT NULL DEFAULT 0,
    [WindowCategoryID] int NOT NULL DEFAULT 0,
    [WindowTypeID] int NOT NULL DEFAULT 0,
    [WindowType] varchar(80) NOT NULL DEFAULT '',
    [Color] varchar(80) NOT NULL DEFAULT '',
    [Details] varchar(50) NOT NULL DEFAULT '',
    [Print] tinyint NOT NULL DEFAULT 0,
    [BuyerPrice] float NOT NULL DEFAULT 0,
    [Completed] tinyint NOT NULL DEFAULT 0,
    [UnusedString] char(1) NOT NULL DEFAULT '',
    [ScenarioNum] tinyint NOT NULL DEFAULT 0,
    [InsertedBy] varchar(100) NOT NULL DEFAULT SUSER_SNAME(),
    [InsertedDateTime] datetime NULL DEFAULT GETDATE(),
    [LastChangedBy] varchar(100) NOT NULL DEFAULT '',
    [LastChangedDateTime] datetime NULL
);
GO
CREATE TRIGGER [dbo].[YWindow_Changed] ON [dbo].[YWindow] AFTER INSERT, UPDATE AS UPDATE [YWindow] SET [LastChangedDateTime]=GETDATE(), [LastChangedBy]=SUSER_SNAME() WHERE [HBWindowID] IN (SELECT [HBWindowID] FROM inserted)
GO
