CREATE TABLE [dbo].[ProdCode] (
    [Pr_Code] varchar(2) NOT NULL PRIMARY KEY,
    [Description] varchar(20) NOT NULL DEFAULT '',
    [InsertedBy] varchar(100) NOT NULL DEFAULT SUSER_SNAME(),
    [InsertedDateTime] datetime NULL DEFAULT GETDATE(),
    [LastChangedBy] varchar(100) NOT NULL DEFAULT '',
    [LastChangedDateTime] datetime NULL
);
GO
CREATE TRIGGER [dbo].[ProdCode_Changed] ON [dbo].[ProdCode] AFTER INSERT, UPDATE AS UPDATE [ProdCode] SET [LastChangedDateTime]=GETDATE(), [LastChangedBy]=SUSER_SNAME() WHERE [Pr_Code] IN (SELECT [Pr_Code] FROM inserted)
GO
