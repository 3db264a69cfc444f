CREATE TABLE [dbo].[UnitOfMeasure] (
    [Code] varchar(255) NOT NULL DEFAULT '',
    [Description] varchar(255) NOT NULL DEFAULT '',
    [InsertedBy] varchar(100) NOT NULL DEFAULT SUSER_SNAME(),
    [InsertedDateTime] datetime NULL DEFAULT GETDATE(),
    [LastChangedBy] varchar(100) NOT NULL DEFAULT '',
    [LastChangedDateTime] datetime NULL,
    [SeqNum] int IDENTITY(1,1) NOT NULL PRIMARY KEY
);
GO
CREATE TRIGGER [dbo].[UnitOfMeasure_Changed] ON [dbo].[UnitOfMeasure] AFTER INSERT, UPDATE AS UPDATE [UnitOfMeasure] SET [LastChangedDateTime]=GETDATE(), [LastChangedBy]=SUSER_SNAME() WHERE [SeqNum] IN (SELECT [SeqNum] FROM inserted)
GO
