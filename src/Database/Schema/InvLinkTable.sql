CREATE TABLE [dbo].[InvLinkTable] (
    [SeqNum] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [ProdType] varchar(255) NOT NULL DEFAULT '',
    [Parent] int NOT NULL DEFAULT 0,
    [Child] int NOT NULL DEFAULT 0,
    [InsertedBy] varchar(100) NOT NULL DEFAULT SUSER_SNAME(),
    [InsertedDateTime] datetime NULL DEFAULT GETDATE(),
    [LastChangedBy] varchar(100) NOT NULL DEFAULT '',
    [LastChangedDateTime] datetime NULL
);
GO
CREATE TRIGGER [dbo].[InvLinkTable_Changed] ON [dbo].[InvLinkTable] AFTER INSERT, UPDATE AS UPDATE [InvLinkTable] SET [LastChangedDateTime]=GETDATE(), [LastChangedBy]=SUSER_SNAME() WHERE [SeqNum] IN (SELECT [SeqNum] FROM inserted)
GO
