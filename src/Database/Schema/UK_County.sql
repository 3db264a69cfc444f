CREATE TABLE [dbo].[UK_County] (
    [SeqNum] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [Abbreviation] varchar(5) NOT NULL DEFAULT '',
    [County] varchar(30) NOT NULL DEFAULT '',
    [Country] int NOT NULL DEFAULT 0,
    [InsertedBy] varchar(100) NOT NULL DEFAULT SUSER_SNAME(),
    [InsertedDateTime] datetime NULL DEFAULT GETDATE(),
    [LastChangedBy] varchar(100) NOT NULL DEFAULT '',
    [LastChangedDateTime] datetime NULL
);
GO
CREATE TRIGGER [dbo].[UK_County_Changed] ON [dbo].[UK_County] AFTER INSERT, UPDATE AS UPDATE [UK_County] SET [LastChangedDateTime]=GETDATE(), [LastChangedBy]=SUSER_SNAME() WHERE [SeqNum] IN (SELECT [SeqNum] FROM inserted)
GO
