CREATE TABLE [dbo].[VSpecialCharges] (
    [SCID] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [ProjectID] int NOT NULL DEFAULT 0,
    [PlanID] int NOT NULL DEFAULT 0,
    [ProductCategoryID] int NOT NULL DEFAULT 0,
    [TakeoffID] int NOT NULL DEFAULT 0,
    [Area] varchar(50) NOT NULL DEFAULT '',
    [Description] varchar(30) NOT NULL DEFAULT '',
    [ZENLAVOProductID] int NOT NULL DEFAULT 0,
    [PrivateStyle] varchar(80) NOT NULL DEFAULT '',
    [PC] char(2) NOT NULL DEFAULT '',
    [Cost] float NOT NULL DEFAULT 0,
    [UseTax] float NOT NULL DEFAULT 0,
    [GP] float NOT NULL DEFAULT 0,
    [GrossSell] float NOT NULL DEFAULT 0,
    [SalesTax] float NOT NULL DEFAULT 0,
    [NetSell] float NOT NULL DEFAULT 0,
    [Type] bit NOT NULL DEFAULT 0,
    [StdDdct] bit NOT NULL DEFAULT 0,
    [ChargePerPlan] bit NOT NULL DEFAULT 0,
    [Qty] float NOT NULL DEFAULT 0,
    [QtyType] bit NOT NULL DEFAULT 0,
    [InsertedBy] varchar(100) NOT NULL DEFAULT SUSER_SNAME(),
    [InsertedDateTime] datetime NULL DEFAULT GETDATE(),
    [LastChangedBy] varchar(100) NOT NULL DEFAULT '',
    [LastChangedDateTime] datetime NULL
);
GO
CREATE TRIGGER [dbo].[VSpecialCharges_Changed] ON [dbo].[VSpecialCharges] AFTER INSERT, UPDATE AS UPDATE [VSpecialCharges] SET [LastChangedDateTime]=GETDATE(), [LastChangedBy]=SUSER_SNAME() WHERE [SCID] IN (SELECT [SCID] FROM inserted)
GO
