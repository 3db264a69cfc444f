CREATE TABLE [dbo].[GSTCodes] (
    [SeqNum] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [GSTCode] varchar(5) NOT NULL DEFAULT '',
    [InsertedBy] varchar(100) NOT NULL DEFAULT SUSER_SNAME(),
    [InsertedDateTime] datetime NULL DEFAULT GETDATE(),
    [LastChangedBy] varchar(100) NOT NULL DEFAULT '',
    [LastChangedDateTime] datetime NULL
);
GO
CREATE TRIGGER [dbo].[GSTCodes_Changed] ON [dbo].[GSTCodes] AFTER INSERT, UPDATE AS UPDATE [GSTCodes] SET [LastChangedDateTime]=GETDATE(), [LastChangedBy]=SUSER_SNAME() WHERE [SeqNum] IN (SELECT [SeqNum] FROM inserted)
GO
