CREATE TABLE [dbo].[EC_SupportedWebServices] (
    [SeqNum] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [Method] varchar(255) NOT NULL DEFAULT '',
    [MethodVersion] varchar(255) NOT NULL DEFAULT '',
    [Active] tinyint NOT NULL DEFAULT 0,
    [InsertedBy] varchar(100) NOT NULL DEFAULT SUSER_SNAME(),
    [InsertedDateTime] datetime NULL DEFAULT GETDATE(),
    [LastChangedBy] varchar(100) NOT NULL DEFAULT '',
    [LastChangedDateTime] datetime NULL
);
GO
CREATE TRIGGER [dbo].[EC_SupportedWebServices_Changed] ON [dbo].[EC_SupportedWebServices] AFTER INSERT, UPDATE AS UPDATE [EC_SupportedWebServices] SET [LastChangedDateTime]=GETDATE(), [LastChangedBy]=SUSER_SNAME() WHERE [SeqNum] IN (SELECT [SeqNum] FROM inserted)
GO
