CREATE TABLE [dbo].[SV_Survey] (
    [SeqNum] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [Target] varchar(255) NOT NULL DEFAULT '',
    [Value] varchar(255) NOT NULL DEFAULT '',
    [Name] varchar(255) NOT NULL DEFAULT '',
    [Order] int NOT NULL DEFAULT 0,
    [FirstQuestion] int NOT NULL DEFAULT 0,
    [Type] varchar(255) NOT NULL DEFAULT '',
    [InsertedBy] varchar(100) NOT NULL DEFAULT SUSER_SNAME(),
    [InsertedDateTime] datetime NULL DEFAULT GETDATE(),
    [LastChangedBy] varchar(100) NOT NULL DEFAULT '',
    [LastChangedDateTime] datetime NULL
);
GO
CREATE TRIGGER [dbo].[SV_Survey_Changed] ON [dbo].[SV_Survey] AFTER INSERT, UPDATE AS UPDATE [SV_Survey] SET [LastChangedDateTime]=GETDATE(), [LastChangedBy]=SUSER_SNAME() WHERE [SeqNum] IN (SELECT [SeqNum] FROM inserted)
GO
