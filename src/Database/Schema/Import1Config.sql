CREATE TABLE [dbo].[Import1Config] (
    [SeqNo] int NOT NULL PRIMARY KEY DEFAULT 0,
    [Line] char(64) NOT NULL DEFAULT '',
    [InsertedBy] varchar(100) NOT NULL DEFAULT SUSER_SNAME(),
    [InsertedDateTime] datetime NULL DEFAULT GETDATE(),
    [LastChangedBy] varchar(100) NOT NULL DEFAULT '',
    [LastChangedDateTime] datetime NULL
);
GO
CREATE TRIGGER [dbo].[Import1Config_Changed] ON [dbo].[Import1Config] AFTER INSERT, UPDATE AS UPDATE [Import1Config] SET [LastChangedDateTime]=GETDATE(), [LastChangedBy]=SUSER_SNAME() WHERE [SeqNo] IN (SELECT [SeqNo] FROM inserted)
GO
