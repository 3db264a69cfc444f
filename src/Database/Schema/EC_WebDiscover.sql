CREATE TABLE [dbo].[EC_WebDiscover] (
    [SeqNum] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [WebSetupSeqNum] int NOT NULL DEFAULT 0,
    [Method] varchar(100) NOT NULL DEFAULT '',
    [Active] tinyint NULL,
    [Description] varchar(1000) NOT NULL DEFAULT '',
    [DefaultNamespace] varchar(1000) NOT NULL DEFAULT '',
    [InputSchema] varchar(250) NOT NULL DEFAULT '',
    [OutputSchema] varchar(250) NOT NULL DEFAULT '',
    [OutputSchemaLocaton] varchar(250) NOT NULL DEFAULT '',
    [HTTPRequestPath] varchar(1000) NOT NULL DEFAULT '',
    [HTTPSRequestPath] varchar(1000) NOT NULL DEFAULT '',
    [MethodVersion] varchar(10) NOT NULL DEFAULT '',
    [MethodDate] varchar(255) NOT NULL DEFAULT '',
    [AnonymousAccess] tinyint NOT NULL DEFAULT 0,
    [ZENLAVOSupported] tinyint NOT NULL DEFAULT 0,
    [InsertedBy] varchar(100) NOT NULL DEFAULT SUSER_SNAME(),
    [InsertedDateTime] datetime NULL DEFAULT GETDATE(),
    [LastChangedBy] varchar(100) NOT NULL DEFAULT '',
    [LastChangedDateTime] datetime NULL
);
GO
CREATE TRIGGER [dbo].[EC_WebDiscover_Changed] ON [dbo].[EC_WebDiscover] AFTER INSERT, UPDATE AS UPDATE [EC_WebDiscover] SET [LastChangedDateTime]=GETDATE(), [LastChangedBy]=SUSER_SNAME() WHERE [SeqNum] IN (SELECT [SeqNum] FROM inserted)
GO
