CREATE TABLE [dbo].[ProvUnionCodes] (
    [SeqNum] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [Inactive] tinyint NOT NULL DEFAULT 0,
    [Code] varchar(255) NOT NULL DEFAULT '',
    [Local] varchar(255) NOT NULL DEFAULT '',
    [InsertedBy] varchar(100) NOT NULL DEFAULT SUSER_SNAME(),
    [InsertedDateTime] datetime NULL DEFAULT GETDATE(),
    [LastChangedBy] varchar(100) NOT NULL DEFAULT '',
    [LastChangedDateTime] datetime NULL
);
GO
CREATE TRIGGER [dbo].[ProvUnionCodes_Changed] ON [dbo].[ProvUnionCodes] AFTER INSERT, UPDATE AS UPDATE [ProvUnionCodes] SET [LastChangedDateTime]=GETDATE(), [LastChangedBy]=SUSER_SNAME() WHERE [SeqNum] IN (SELECT [SeqNum] FROM inserted)
GO
