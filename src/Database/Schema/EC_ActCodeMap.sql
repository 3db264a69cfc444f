CREATE TABLE [dbo].[EC_ActCodeMap] (
    [SeqNum] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [Description] varchar(40) NOT NULL DEFAULT '',
    [Mapping] tinyint NOT NULL DEFAULT 0,
    [ActCode] varchar(6) NOT NULL DEFAULT '',
    [Sub] int NOT NULL DEFAULT 0,
    [InsertedBy] varchar(100) NOT NULL DEFAULT SUSER_SNAME(),
    [InsertedDateTime] datetime NULL DEFAULT GETDATE(),
    [LastChangedBy] varchar(100) NOT NULL DEFAULT '',
    [LastChangedDateTime] datetime NULL
);
GO
CREATE TRIGGER [dbo].[EC_ActCodeMap_Changed] ON [dbo].[EC_ActCodeMap] AFTER INSERT, UPDATE AS UPDATE [EC_ActCodeMap] SET [LastChangedDateTime]=GETDATE(), [LastChangedBy]=SUSER_SNAME() WHERE [SeqNum] IN (SELECT [SeqNum] FROM inserted)
GO
