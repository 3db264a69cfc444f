CREATE TABLE [dbo].[Quality] (
    [SeqNum] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [Quality] varchar(16) NOT NULL DEFAULT '',
    [InsertedBy] varchar(100) NOT NULL DEFAULT SUSER_SNAME(),
    [InsertedDateTime] datetime NULL DEFAULT GETDATE(),
    [LastChangedBy] varchar(100) NOT NULL DEFAULT '',
    [LastChangedDateTime] datetime NULL
);
GO
CREATE TRIGGER [dbo].[Quality_Changed] ON [dbo].[Quality] AFTER INSERT, UPDATE AS UPDATE [Quality] SET [LastChangedDateTime]=GETDATE(), [LastChangedBy]=SUSER_SNAME() WHERE [SeqNum] IN (SELECT [SeqNum] FROM inserted)
GO
