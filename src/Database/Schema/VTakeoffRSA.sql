CREATE TABLE [dbo].[VTakeoffRSA] (
    [SectionID] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [ProjectID] int NOT NULL DEFAULT 0,
    [PlanID] int NOT NULL DEFAULT 0,
    [WholeTakeoffID] int NOT NULL DEFAULT 0,
    [WholeArea] varchar(50) NOT NULL DEFAULT '',
    [WholeType] varchar(3) NOT NULL DEFAULT '',
    [PartialTakeoffID] int NOT NULL DEFAULT 0,
    [PartialArea] varchar(50) NOT NULL DEFAULT '',
    [PartialType] varchar(3) NOT NULL DEFAULT '',
    [UnusedString] char(1) NOT NULL DEFAULT '',
    [InsertedBy] varchar(100) NOT NULL DEFAULT SUSER_SNAME(),
    [InsertedDateTime] datetime NULL DEFAULT GETDATE(),
    [LastChangedBy] varchar(100) NOT NULL DEFAULT '',
    [LastChangedDateTime] datetime NULL
);
GO
CREATE TRIGGER [dbo].[VTakeoffRSA_Changed] ON [dbo].[VTakeoffRSA] AFTER INSERT, UPDATE AS UPDATE [VTakeoffRSA] SET [LastChangedDateTime]=GETDATE(), [LastChangedBy]=SUSER_SNAME() WHERE [SectionID] IN (SELECT [SectionID] FROM inserted)
GO
