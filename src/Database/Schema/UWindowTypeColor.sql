CREATE TABLE [dbo].[UWindowTypeColor] (
    [WINDOWTYPECOLORID] int NOT NULL PRIMARY KEY DEFAULT 0,
    [WINDOWTYPEID] int NULL,
    [COLOR] varchar(255) NULL,
    [PRIVATECOLOR] varchar(255) NULL,
    [UNUSED] varchar(255) NULL,
    [InsertedBy] varchar(100) NOT NULL DEFAULT SUSER_SNAME(),
    [InsertedDateTime] datetime NULL DEFAULT GETDATE(),
    [LastChangedBy] varchar(100) NOT NULL DEFAULT '',
    [LastChangedDateTime] datetime NULL
);
GO
CREATE TRIGGER [dbo].[UWindowTypeColor_Changed] ON [dbo].[UWindowTypeColor] AFTER INSERT, UPDATE AS UPDATE [UWindowTypeColor] SET [LastChangedDateTime]=GETDATE(), [LastChangedBy]=SUSER_SNAME() WHERE [WINDOWTYPECOLORID] IN (SELECT [WINDOWTYPECOLORID] FROM inserted)
GO
