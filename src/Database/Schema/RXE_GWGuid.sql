CREATE TABLE [dbo].[RXE_GWGuid] (
    [SeqNum] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [Name] varchar(255) NOT NULL DEFAULT '',
    [Guid] varchar(100) NOT NULL DEFAULT '',
    [Path] varchar(512) NOT NULL DEFAULT '',
    [InsertedBy] varchar(100) NOT NULL DEFAULT SUSER_SNAME(),
    [InsertedDateTime] datetime NULL DEFAULT GETDATE(),
    [LastChangedBy] varchar(100) NOT NULL DEFAULT '',
    [LastChangedDateTime] datetime NULL
);
GO
CREATE TRIGGER [dbo].[RXE_GWGuid_Changed] ON [dbo].[RXE_GWGuid] AFTER INSERT, UPDATE AS UPDATE [RXE_GWGuid] SET [LastChangedDateTime]=GETDATE(), [LastChangedBy]=SUSER_SNAME() WHERE [SeqNum] IN (SELECT [SeqNum] FROM inserted)
GO
