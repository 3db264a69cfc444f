CREATE TABLE [dbo].[SV_ResponseEntry] (
    [SeqNum] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [ResponseSeqNum] int NOT NULL DEFAULT 0,
    [Order] int NOT NULL DEFAULT 0,
    [Title] varchar(255) NOT NULL DEFAULT '',
    [Question] varchar(255) NOT NULL DEFAULT '',
    [Response] varchar(255) NOT NULL DEFAULT '',
    [InsertedBy] varchar(100) NOT NULL DEFAULT SUSER_SNAME(),
    [InsertedDateTime] datetime NULL DEFAULT GETDATE(),
    [LastChangedBy] varchar(100) NOT NULL DEFAULT '',
    [LastChangedDateTime] datetime NULL
);
GO
CREATE TRIGGER [dbo].[SV_ResponseEntry_Changed] ON [dbo].[SV_ResponseEntry] AFTER INSERT, UPDATE AS UPDATE [SV_ResponseEntry] SET [LastChangedDateTime]=GETDATE(), [LastChangedBy]=SUSER_SNAME() WHERE [SeqNum] IN (SELECT [SeqNum] FROM inserted)
GO
