CREATE TABLE [dbo].[RXE_Exceptions] (
    [SeqNum] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [ExceptionName] varchar(30) NOT NULL DEFAULT '',
    [InsertedBy] varchar(100) NOT NULL DEFAULT SUSER_SNAME(),
    [InsertedDateTime] datetime NULL DEFAULT GETDATE(),
    [LastChangedBy] varchar(100) NOT NULL DEFAULT '',
    [LastChangedDateTime] datetime NULL
);
GO
CREATE TRIGGER [dbo].[RXE_Exceptions_Changed] ON [dbo].[RXE_Exceptions] AFTER INSERT, UPDATE AS UPDATE [RXE_Exceptions] SET [LastChangedDateTime]=GETDATE(), [LastChangedBy]=SUSER_SNAME() WHERE [SeqNum] IN (SELECT [SeqNum] FROM inserted)
GO
