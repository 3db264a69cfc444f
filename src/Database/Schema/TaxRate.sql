CREATE TABLE [dbo].[TaxRate] (
    [LineNum] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [Line] varchar(255) NOT NULL DEFAULT '',
    [InsertedBy] varchar(100) NOT NULL DEFAULT SUSER_SNAME(),
    [InsertedDateTime] datetime NULL DEFAULT GETDATE(),
    [LastChangedBy] varchar(100) NOT NULL DEFAULT '',
    [LastChangedDateTime] datetime NULL
);
GO
CREATE TRIGGER [dbo].[TaxRate_Changed] ON [dbo].[TaxRate] AFTER INSERT, UPDATE AS UPDATE [TaxRate] SET [LastChangedDateTime]=GETDATE(), [LastChangedBy]=SUSER_SNAME() WHERE [LineNum] IN (SELECT [LineNum] FROM inserted)
GO
