CREATE TABLE [dbo].[ConfigFields] (
    [SeqNum] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [HeaderField] varchar(255) NOT NULL DEFAULT '',
    [ExclusiveTo] varchar(255) NOT NULL DEFAULT '',
    [InsertedBy] varchar(100) NOT NULL DEFAULT SUSER_SNAME(),
    [InsertedDateTime] datetime NULL DEFAULT GETDATE(),
    [LastChangedBy] varchar(100) NOT NULL DEFAULT '',
    [LastChangedDateTime] datetime NULL
);
GO
CREATE TRIGGER [dbo].[ConfigFields_Changed] ON [dbo].[ConfigFields] AFTER INSERT, UPDATE AS UPDATE [ConfigFields] SET [LastChangedDateTime]=GETDATE(), [LastChangedBy]=SUSER_SNAME() WHERE [SeqNum] IN (SELECT [SeqNum] FROM inserted)
GO
