CREATE TABLE [dbo].[Log] (
    [Id] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [Date] datetime NULL,
    [Thread] varchar(255) NOT NULL DEFAULT '',
    [Level] varchar(255) NOT NULL DEFAULT '',
    [Logger] varchar(255) NOT NULL DEFAULT '',
    [Message] varchar(255) NOT NULL DEFAULT '',
    [Exception] varchar(255) NULL,
    [InsertedBy] varchar(100) NOT NULL DEFAULT SUSER_SNAME(),
    [InsertedDateTime] datetime NULL DEFAULT GETDATE(),
    [LastChangedBy] varchar(100) NOT NULL DEFAULT '',
    [LastChangedDateTime] datetime NULL
);
GO
CREATE TRIGGER [dbo].[Log_Changed] ON [dbo].[Log] AFTER INSERT, UPDATE AS UPDATE [Log] SET [LastChangedDateTime]=GETDATE(), [LastChangedBy]=SUSER_SNAME() WHERE [Id] IN (SELECT [Id] FROM inserted)
GO
