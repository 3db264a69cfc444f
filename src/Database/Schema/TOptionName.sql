CREATE TABLE [dbo].[TOptionName] (
    [TOptionNameId] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [Option] varchar(50) NOT NULL DEFAULT '',
    [UnusedString] char(1) NOT NULL DEFAULT '',
    [InsertedBy] varchar(100) NOT NULL DEFAULT SUSER_SNAME(),
    [InsertedDateTime] datetime NULL DEFAULT GETDATE(),
    [LastChangedBy] varchar(100) NOT NULL DEFAULT '',
    [LastChangedDateTime] datetime NULL
);
GO
CREATE TRIGGER [dbo].[TOptionName_Changed] ON [dbo].[TOptionName] AFTER INSERT, UPDATE AS UPDATE [TOptionName] SET [LastChangedDateTime]=GETDATE(), [LastChangedBy]=SUSER_SNAME() WHERE [TOptionNameId] IN (SELECT [TOptionNameId] FROM inserted)
GO
