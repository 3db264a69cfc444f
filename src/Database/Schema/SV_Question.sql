CREATE TABLE [dbo].[SV_Question] (
    [SeqNum] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [Survey] int NOT NULL DEFAULT 0,
    [Title] varchar(255) NOT NULL DEFAULT '',
    [Text] varchar(255) NOT NULL DEFAULT '',
    [X] float NOT NULL DEFAULT 0,
    [Y] float NOT NULL DEFAULT 0,
    [Width] float NOT NULL DEFAULT 0,
    [Height] float NOT NULL DEFAULT 0,
    [InsertedBy] varchar(100) NOT NULL DEFAULT SUSER_SNAME(),
    [InsertedDateTime] datetime NULL DEFAULT GETDATE(),
    [LastChangedBy] varchar(100) NOT NULL DEFAULT '',
    [LastChangedDateTime] datetime NULL
);
GO
CREATE TRIGGER [dbo].[SV_Question_Changed] ON [dbo].[SV_Question] AFTER INSERT, UPDATE AS UPDATE [SV_Question] SET [LastChangedDateTime]=GETDATE(), [LastChangedBy]=SUSER_SNAME() WHERE [SeqNum] IN (SELECT [SeqNum] FROM inserted)
GO
