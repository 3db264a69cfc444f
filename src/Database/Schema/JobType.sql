CREATE TABLE [dbo].[JobType] (
    [JobType] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [JobTypeFullName] varchar(15) NOT NULL DEFAULT '',
    [Inactive] tinyint NOT NULL DEFAULT 0,
    [BaselineFlag] tinyint NOT NULL DEFAULT 0,
    [TaxInclusive] tinyint NOT NULL DEFAULT 0,
    [InsertedBy] varchar(100) NOT NULL DEFAULT SUSER_SNAME(),
    [InsertedDateTime] datetime NULL DEFAULT GETDATE(),
    [LastChangedBy] varchar(100) NOT NULL DEFAULT '',
    [LastChangedDateTime] datetime NULL
);
GO
CREATE TRIGGER [dbo].[JobType_Changed] ON [dbo].[JobType] AFTER INSERT, UPDATE AS UPDATE [JobType] SET [LastChangedDateTime]=GETDATE(), [LastChangedBy]=SUSER_SNAME() WHERE [JobType] IN (SELECT [JobType] FROM inserted)
GO
