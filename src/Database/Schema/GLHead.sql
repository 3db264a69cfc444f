CREATE TABLE [dbo].[GLHead] (
    [SeqNum] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [GLConfigFileSeqNum] int NOT NULL DEFAULT 0,
    [Heading] char(30) NOT NULL DEFAULT '',
    [Type] char(1) NOT NULL DEFAULT '',
    [Priority] int NOT NULL DEFAULT 0,
    [ShowDetail] tinyint NOT NULL DEFAULT 0,
    [InsertedBy] varchar(100) NOT NULL DEFAULT SUSER_SNAME(),
    [InsertedDateTime] datetime NULL DEFAULT GETDATE(),
    [LastChangedBy] varchar(100) NOT NULL DEFAULT '',
    [LastChangedDateTime] datetime NULL
);
GO
CREATE TRIGGER [dbo].[GLHead_Changed] ON [dbo].[GLHead] AFTER INSERT, UPDATE AS UPDATE [GLHead] SET [LastChangedDateTime]=GETDATE(), [LastChangedBy]=SUSER_SNAME() WHERE [SeqNum] IN (SELECT [SeqNum] FROM inserted)
GO
