CREATE TABLE [dbo].[ControlTable] (
    [SeqNum] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [FileCode] int NOT NULL DEFAULT 0,
    [FSeqNum] int NOT NULL DEFAULT 0,
    [Control] varchar(255) NULL,
    [InsertedBy] varchar(100) NOT NULL DEFAULT SUSER_SNAME(),
    [InsertedDateTime] datetime NULL DEFAULT GETDATE(),
    [LastChangedBy] varchar(100) NOT NULL DEFAULT '',
    [LastChangedDateTime] datetime NULL
);
GO
CREATE TRIGGER [dbo].[ControlTable_Changed] ON [dbo].[ControlTable] AFTER INSERT, UPDATE AS UPDATE [ControlTable] SET [LastChangedDateTime]=GETDATE(), [LastChangedBy]=SUSER_SNAME() WHERE [SeqNum] IN (SELECT [SeqNum] FROM inserted)
GO
