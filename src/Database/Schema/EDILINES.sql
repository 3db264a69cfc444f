CREATE TABLE [dbo].[EDILINES] (
    [SysID] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [SeqNum] int NOT NULL DEFAULT 0,
    [PoLine] int NOT NULL DEFAULT 0,
    [InsertedBy] varchar(100) NOT NULL DEFAULT SUSER_SNAME(),
    [InsertedDateTime] datetime NULL DEFAULT GETDATE(),
    [LastChangedBy] varchar(100) NOT NULL DEFAULT '',
    [LastChangedDateTime] datetime NULL
);
GO
CREATE TRIGGER [dbo].[EDILINES_Changed] ON [dbo].[EDILINES] AFTER INSERT, UPDATE AS UPDATE [EDILINES] SET [LastChangedDateTime]=GETDATE(), [LastChangedBy]=SUSER_SNAME() WHERE [SysID] IN (SELECT [SysID] FROM inserted)
GO
