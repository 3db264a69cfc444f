CREATE TABLE [dbo].[Samples] (
    [SeqNum] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [Sample] varchar(255) NOT NULL DEFAULT '',
    [InsertedBy] varchar(100) NOT NULL DEFAULT SUSER_SNAME(),
    [InsertedDateTime] datetime NULL DEFAULT GETDATE(),
    [LastChangedBy] varchar(100) NOT NULL DEFAULT '',
    [LastChangedDateTime] datetime NULL
);
GO
CREATE TRIGGER [dbo].[Samples_Changed] ON [dbo].[Samples] AFTER INSERT, UPDATE AS UPDATE [Samples] SET [LastChangedDateTime]=GETDATE(), [LastChangedBy]=SUSER_SNAME() WHERE [SeqNum] IN (SELECT [SeqNum] FROM inserted)
GO
