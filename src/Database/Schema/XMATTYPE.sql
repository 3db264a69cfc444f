CREATE TABLE [dbo].[XMATTYPE] (
    [MaterialType] char(30) NOT NULL DEFAULT '',
    [UnitCode] char(6) NOT NULL DEFAULT '',
    [TabPosition] tinyint NOT NULL DEFAULT 0,
    [DisplayColor] int NOT NULL DEFAULT 0,
    [Unused] varchar(200) NOT NULL DEFAULT '',
    [InsertedBy] varchar(100) NOT NULL DEFAULT SUSER_SNAME(),
    [InsertedDateTime] datetime NULL DEFAULT GETDATE(),
    [LastChangedBy] varchar(100) NOT NULL DEFAULT '',
    [LastChangedDateTime] datetime NULL,
    [SeqNum] int IDENTITY(1,1) NOT NULL PRIMARY KEY
);
GO
CREATE TRIGGER [dbo].[XMATTYPE_Changed] ON [dbo].[XMATTYPE] AFTER INSERT, UPDATE AS UPDATE [XMATTYPE] SET [LastChangedDateTime]=GETDATE(), [LastChangedBy]=SUSER_SNAME() WHERE [SeqNum] IN (SELECT [SeqNum] FROM inserted)
GO
