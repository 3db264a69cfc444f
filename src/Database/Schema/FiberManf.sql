CREATE TABLE [dbo].[FiberManf] (
    [SeqNum] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [FiberManf] varchar(80) NOT NULL DEFAULT '',
    [InsertedBy] varchar(100) NOT NULL DEFAULT SUSER_SNAME(),
    [InsertedDateTime] datetime NULL DEFAULT GETDATE(),
    [LastChangedBy] varchar(100) NOT NULL DEFAULT '',
    [LastChangedDateTime] datetime NULL
);
GO
CREATE TRIGGER [dbo].[FiberManf_Changed] ON [dbo].[FiberManf] AFTER INSERT, UPDATE AS UPDATE [FiberManf] SET [LastChangedDateTime]=GETDATE(), [LastChangedBy]=SUSER_SNAME() WHERE [SeqNum] IN (SELECT [SeqNum] FROM inserted)
GO
