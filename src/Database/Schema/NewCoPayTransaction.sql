CREATE TABLE [dbo].[NewCoPayTransaction] (
    [SeqNum] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [Id] varchar(100) NOT NULL DEFAULT '',
    [Data] varchar(max) NOT NULL DEFAULT '',
    [InsertedBy] varchar(100) NOT NULL DEFAULT SUSER_SNAME(),
    [InsertedDateTime] datetime NULL DEFAULT GETDATE(),
    [LastChangedBy] varchar(100) NOT NULL DEFAULT '',
    [LastChangedDateTime] datetime NULL
);
GO
CREATE TRIGGER [dbo].[NewCoPayTransaction_Changed] ON [dbo].[NewCoPayTransaction] AFTER INSERT, UPDATE AS UPDATE [NewCoPayTransaction] SET [LastChangedDateTime]=GETDATE(), [LastChangedBy]=SUSER_SNAME() WHERE [SeqNum] IN (SELECT [SeqNum] FROM inserted)
GO
