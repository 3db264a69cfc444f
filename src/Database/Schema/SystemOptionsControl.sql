CREATE TABLE [dbo].[SystemOptionsControl] (
    [SeqNum] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [ConfigStore] varchar(100) NOT NULL DEFAULT '',
    [ParameterType] varchar(100) NOT NULL DEFAULT '',
    [Parameter] varchar(100) NOT NULL DEFAULT '',
    [Type] varchar(20) NOT NULL DEFAULT '',
    [Protected] tinyint NOT NULL DEFAULT 0,
    [Hidden] tinyint NOT NULL DEFAULT 0,
    [Category] varchar(30) NOT NULL DEFAULT '',
    [AppliesTo] varchar(30) NOT NULL DEFAULT '',
    [Option] varchar(100) NOT NULL DEFAULT '',
    [DataStyle] varchar(20) NOT NULL DEFAULT '',
    [DataValues] varchar(5000) NOT NULL DEFAULT '',
    [DefaultValue] varchar(255) NULL,
    [Dependency] varchar(100) NOT NULL DEFAULT '',
    [Module] varchar(20) NOT NULL DEFAULT '',
    [AccessCode] tinyint NOT NULL DEFAULT 0,
    [InsertedBy] varchar(100) NOT NULL DEFAULT SUSER_SNAME(),
    [InsertedDateTime] datetime NULL DEFAULT GETDATE(),
    [LastChangedBy] varchar(100) NOT NULL DEFAULT '',
    [LastChangedDateTime] datetime NULL,
    [KeyWordSearch] varchar(50) NOT NULL DEFAULT '',
    [APIExpose] tinyint NOT NULL DEFAULT 0,
    [APIName] varchar(100) NOT NULL DEFAULT ''
);
GO
CREATE TRIGGER [dbo].[SystemOptionsControl_Changed] ON [dbo].[SystemOptionsControl] AFTER INSERT, UPDATE AS UPDATE [SystemOptionsControl] SET [LastChangedDateTime]=GETDATE(), [LastChangedBy]=SUSER_SNAME() WHERE [SeqNum] IN (SELECT [SeqNum] FROM inserted)
GO
