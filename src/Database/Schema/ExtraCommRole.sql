CREATE TABLE [dbo].[ExtraCommRole] (
    [SeqNum] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [Role] varchar(30) NOT NULL DEFAULT '',
    [InsertedBy] varchar(100) NOT NULL DEFAULT SUSER_SNAME(),
    [InsertedDateTime] datetime NULL DEFAULT GETDATE(),
    [LastChangedBy] varchar(100) NOT NULL DEFAULT '',
    [LastChangedDateTime] datetime NULL
);
GO
CREATE TRIGGER [dbo].[ExtraCommRole_Changed] ON [dbo].[ExtraCommRole] AFTER INSERT, UPDATE AS UPDATE [ExtraCommRole] SET [LastChangedDateTime]=GETDATE(), [LastChangedBy]=SUSER_SNAME() WHERE [SeqNum] IN (SELECT [SeqNum] FROM inserted)
GO
