CREATE TABLE [dbo].[GLConfig] (
    [SEQNUM] int NOT NULL DEFAULT 0,
    [CONFIGNAME] varchar(255) NOT NULL DEFAULT '',
    [DESCRIPTION] varchar(255) NULL,
    [CREATEDATE] varchar(255) NOT NULL DEFAULT '',
    [MODIFIEDDATE] varchar(255) NOT NULL DEFAULT '',
    [InsertedBy] varchar(100) NOT NULL DEFAULT SUSER_SNAME(),
    [InsertedDateTime] datetime NULL DEFAULT GETDATE(),
    [LastChangedBy] varchar(100) NOT NULL DEFAULT '',
    [LastChangedDateTime] datetime NULL
);
GO
