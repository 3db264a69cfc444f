CREATE TABLE [dbo].[TAreaName] (
    [AreaID] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [Area] varchar(255) NOT NULL DEFAULT '',
    [UnusedString] varchar(255) NOT NULL DEFAULT '',
    [InsertedBy] varchar(100) NOT NULL DEFAULT SUSER_SNAME(),
    [InsertedDateTime] datetime NULL DEFAULT GETDATE(),
    [LastChangedBy] varchar(100) NOT NULL DEFAULT '',
    [LastChangedDateTime] datetime NULL
);
GO
CREATE TRIGGER [dbo].[TAreaName_Changed] ON [dbo].[TAreaName] AFTER INSERT, UPDATE AS UPDATE [TAreaName] SET [LastChangedDateTime]=GETDATE(), [LastChangedBy]=SUSER_SNAME() WHERE [AreaID] IN (SELECT [AreaID] FROM inserted)
GO
