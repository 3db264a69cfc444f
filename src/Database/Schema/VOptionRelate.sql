CREATE TABLE [dbo].[VOptionRelate] (
    [RelateID] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [ProjectID] int NOT NULL DEFAULT 0,
    [PlanID] int NOT NULL DEFAULT 0,
    [PrimaryItemID] int NOT NULL DEFAULT 0,
    [PrimaryItemType] varchar(2) NOT NULL DEFAULT '',
    [RelatedItemID] int NOT NULL DEFAULT 0,
    [RelatedItemType] varchar(2) NOT NULL DEFAULT '',
    [InsertedBy] varchar(100) NOT NULL DEFAULT SUSER_SNAME(),
    [InsertedDateTime] datetime NULL DEFAULT GETDATE(),
    [LastChangedBy] varchar(100) NOT NULL DEFAULT '',
    [LastChangedDateTime] datetime NULL
);
GO
CREATE TRIGGER [dbo].[VOptionRelate_Changed] ON [dbo].[VOptionRelate] AFTER INSERT, UPDATE AS UPDATE [VOptionRelate] SET [LastChangedDateTime]=GETDATE(), [LastChangedBy]=SUSER_SNAME() WHERE [RelateID] IN (SELECT [RelateID] FROM inserted)
GO
