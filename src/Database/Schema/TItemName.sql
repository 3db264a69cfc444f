CREATE TABLE [dbo].[TItemName] (
    [TItemNameId] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [Item] varchar(50) NOT NULL DEFAULT '',
    [UnusedString] char(1) NOT NULL DEFAULT '',
    [InsertedBy] varchar(100) NOT NULL DEFAULT SUSER_SNAME(),
    [InsertedDateTime] datetime NULL DEFAULT GETDATE(),
    [LastChangedBy] varchar(100) NOT NULL DEFAULT '',
    [LastChangedDateTime] datetime NULL
);
GO
CREATE TRIGGER [dbo].[TItemName_Changed] ON [dbo].[TItemName] AFTER INSERT, UPDATE AS UPDATE [TItemName] SET [LastChangedDateTime]=GETDATE(), [LastChangedBy]=SUSER_SNAME() WHERE [TItemNameId] IN (SELECT [TItemNameId] FROM inserted)
GO
