CREATE TABLE [dbo].[XDEPOT] (
    [DepotName] char(30) NOT NULL DEFAULT '',
    [DepotLocation] char(30) NOT NULL DEFAULT '',
    [Unused] varchar(19) NOT NULL DEFAULT '',
    [InsertedBy] varchar(100) NOT NULL DEFAULT SUSER_SNAME(),
    [InsertedDateTime] datetime NULL DEFAULT GETDATE(),
    [LastChangedBy] varchar(100) NOT NULL DEFAULT '',
    [LastChangedDateTime] datetime NULL,
    [SeqNum] int IDENTITY(1,1) NOT NULL PRIMARY KEY
);
GO
CREATE TRIGGER [dbo].[XDEPOT_Changed] ON [dbo].[XDEPOT] AFTER INSERT, UPDATE AS UPDATE [XDEPOT] SET [LastChangedDateTime]=GETDATE(), [LastChangedBy]=SUSER_SNAME() WHERE [SeqNum] IN (SELECT [SeqNum] FROM inserted)
GO
