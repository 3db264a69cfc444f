CREATE TABLE [dbo].[StyleType] (
    [SeqNum] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [Style] varchar(80) NOT NULL DEFAULT '',
    [InsertedBy] varchar(100) NOT NULL DEFAULT SUSER_SNAME(),
    [InsertedDateTime] datetime NULL DEFAULT GETDATE(),
    [LastChangedBy] varchar(100) NOT NULL DEFAULT '',
    [LastChangedDateTime] datetime NULL
);
GO
CREATE TRIGGER [dbo].[StyleType_Changed] ON [dbo].[StyleType] AFTER INSERT, UPDATE AS UPDATE [StyleType] SET [LastChangedDateTime]=GETDATE(), [LastChangedBy]=SUSER_SNAME() WHERE [SeqNum] IN (SELECT [SeqNum] FROM inserted)
GO
