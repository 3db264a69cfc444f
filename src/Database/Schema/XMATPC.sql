CREATE TABLE [dbo].[XMATPC] (
    [Pr_Code] varchar(255) NOT NULL DEFAULT '',
    [PCDescription] char(20) NOT NULL DEFAULT '',
    [MaterialType] char(30) NOT NULL DEFAULT '',
    [DeductCapacity] tinyint NOT NULL DEFAULT 0,
    [Unused] varchar(255) NOT NULL DEFAULT '',
    [ColorCode] int NOT NULL DEFAULT 0,
    [InsertedBy] varchar(100) NOT NULL DEFAULT SUSER_SNAME(),
    [InsertedDateTime] datetime NULL DEFAULT GETDATE(),
    [LastChangedBy] varchar(100) NOT NULL DEFAULT '',
    [LastChangedDateTime] datetime NULL,
    [SeqNum] int IDENTITY(1,1) NOT NULL PRIMARY KEY
);
GO
CREATE TRIGGER [dbo].[XMATPC_Changed] ON [dbo].[XMATPC] AFTER INSERT, UPDATE AS UPDATE [XMATPC] SET [LastChangedDateTime]=GETDATE(), [LastChangedBy]=SUSER_SNAME() WHERE [SeqNum] IN (SELECT [SeqNum] FROM inserted)
GO
