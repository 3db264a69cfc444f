CREATE TABLE [dbo].[CMCOLDTL] (
    [ColDetailID] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [CollectionID] int NOT NULL DEFAULT 0,
    [DateAdded] varchar(255) NOT NULL DEFAULT '',
    [AddedBy] varchar(255) NOT NULL DEFAULT '',
    [RelatedTable] tinyint NOT NULL DEFAULT 0,
    [RelatedTableID] int NOT NULL DEFAULT 0,
    [Included] tinyint NOT NULL DEFAULT 0,
    [InsertedBy] varchar(100) NOT NULL DEFAULT SUSER_SNAME(),
    [InsertedDateTime] datetime NULL DEFAULT GETDATE(),
    [LastChangedBy] varchar(100) NOT NULL DEFAULT '',
    [LastChangedDateTime] datetime NULL
);
GO
CREATE TRIGGER [dbo].[CMCOLDTL_Changed] ON [dbo].[CMCOLDTL] AFTER INSERT, UPDATE AS UPDATE [CMCOLDTL] SET [LastChangedDateTime]=GETDATE(), [LastChangedBy]=SUSER_SNAME() WHERE [ColDetailID] IN (SELECT [ColDetailID] FROM inserted)
GO
