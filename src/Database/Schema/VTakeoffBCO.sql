CREATE TABLE [dbo].[VTakeoffBCO] (
    [FlexID] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [ProjectID] int NOT NULL DEFAULT 0,
    [PlanID] int NOT NULL DEFAULT 0,
    [BCOTakeoffID] int NOT NULL DEFAULT 0,
    [BCOArea] varchar(50) NOT NULL DEFAULT '',
    [RelatedTakeoffID] int NOT NULL DEFAULT 0,
    [RelatedArea] varchar(50) NOT NULL DEFAULT '',
    [UnusedString] char(1) NOT NULL DEFAULT '',
    [InsertedBy] varchar(100) NOT NULL DEFAULT SUSER_SNAME(),
    [InsertedDateTime] datetime NULL DEFAULT GETDATE(),
    [LastChangedBy] varchar(100) NOT NULL DEFAULT '',
    [LastChangedDateTime] datetime NULL
);
GO
CREATE TRIGGER [dbo].[VTakeoffBCO_Changed] ON [dbo].[VTakeoffBCO] AFTER INSERT, UPDATE AS UPDATE [VTakeoffBCO] SET [LastChangedDateTime]=GETDATE(), [LastChangedBy]=SUSER_SNAME() WHERE [FlexID] IN (SELECT [FlexID] FROM inserted)
GO
