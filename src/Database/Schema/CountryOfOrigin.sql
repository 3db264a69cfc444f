CREATE TABLE [dbo].[CountryOfOrigin] (
    [SeqNum] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [Country] varchar(255) NOT NULL DEFAULT '',
    [InActive] tinyint NOT NULL DEFAULT 0,
    [InsertedBy] varchar(100) NOT NULL DEFAULT SUSER_SNAME(),
    [InsertedDateTime] datetime NULL DEFAULT GETDATE(),
    [LastChangedBy] varchar(100) NOT NULL DEFAULT '',
    [LastChangedDateTime] datetime NULL
);
GO
CREATE TRIGGER [dbo].[CountryOfOrigin_Changed] ON [dbo].[CountryOfOrigin] AFTER INSERT, UPDATE AS UPDATE [CountryOfOrigin] SET [LastChangedDateTime]=GETDATE(), [LastChangedBy]=SUSER_SNAME() WHERE [SeqNum] IN (SELECT [SeqNum] FROM inserted)
GO
