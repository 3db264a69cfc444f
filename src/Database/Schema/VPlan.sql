CREATE TABLE [dbo].[VPlan] (
    [PlanID] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [ProjectID] int NOT NULL DEFAULT 0,
    [PlanName] varchar(35) NOT NULL DEFAULT '',
    [Units] int NOT NULL DEFAULT 0,
    [Note] varchar(254) NOT NULL DEFAULT '',
    [InternalNote] varchar(200) NOT NULL DEFAULT '',
    [ExternalNote] varchar(200) NOT NULL DEFAULT '',
    [BlueprintDate] varchar(255) NOT NULL DEFAULT '',
    [FloorPlanFile] varchar(500) NOT NULL DEFAULT '',
    [UnusedString] char(1) NOT NULL DEFAULT '',
    [CptMaxTSeam] tinyint NOT NULL DEFAULT 0,
    [BrbrMaxTSeam] tinyint NOT NULL DEFAULT 0,
    [SVMaxTSeam] tinyint NOT NULL DEFAULT 0,
    [OrderQty50] float NOT NULL DEFAULT 0,
    [OrderQty100] float NOT NULL DEFAULT 0,
    [OrderQty150] float NOT NULL DEFAULT 0,
    [OrderQty200] float NOT NULL DEFAULT 0,
    [OrderQty300] float NOT NULL DEFAULT 0,
    [OrderQtyOver300] float NOT NULL DEFAULT 0,
    [InsertedBy] varchar(100) NOT NULL DEFAULT SUSER_SNAME(),
    [InsertedDateTime] datetime NULL DEFAULT GETDATE(),
    [LastChangedBy] varchar(100) NOT NULL DEFAULT '',
    [LastChangedDateTime] datetime NULL
);
GO
CREATE TRIGGER [dbo].[VPlan_Changed] ON [dbo].[VPlan] AFTER INSERT, UPDATE AS UPDATE [VPlan] SET [LastChangedDateTime]=GETDATE(), [LastChangedBy]=SUSER_SNAME() WHERE [PlanID] IN (SELECT [PlanID] FROM inserted)
GO
