CREATE TABLE [dbo].[Web_Method] (
    [SeqNum] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [Name] varchar(255) NOT NULL DEFAULT '',
    [DisplayName] varchar(255) NOT NULL DEFAULT '',
    [Description] varchar(255) NOT NULL DEFAULT '',
    [View] bit NOT NULL DEFAULT 0,
    [Insert] bit NOT NULL DEFAULT 0,
    [Update] bit NOT NULL DEFAULT 0,
    [Delete] bit NOT NULL DEFAULT 0,
    [InsertedBy] varchar(100) NOT NULL DEFAULT SUSER_SNAME(),
    [InsertedDateTime] datetime NULL DEFAULT GETDATE(),
    [LastChangedBy] varchar(100) NOT NULL DEFAULT '',
    [LastChangedDateTime] datetime NULL
);
GO
CREATE TRIGGER [dbo].[Web_Method_Changed] ON [dbo].[Web_Method] AFTER INSERT, UPDATE AS UPDATE [Web_Method] SET [LastChangedDateTime]=GETDATE(), [LastChangedBy]=SUSER_SNAME() WHERE [SeqNum] IN (SELECT [SeqNum] FROM inserted)
GO
