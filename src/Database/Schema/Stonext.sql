CREATE TABLE [dbo].[Stonext] (
    [PrCode] varchar(255) NOT NULL DEFAULT '',
    [Roll_Item_Num] varchar(255) NOT NULL DEFAULT '',
    [SeqNum] int NOT NULL DEFAULT 0,
    [Group] varchar(255) NOT NULL DEFAULT '',
    [Surface] varchar(255) NOT NULL DEFAULT '',
    [Dept] varchar(255) NOT NULL DEFAULT '',
    [Quality] varchar(255) NOT NULL DEFAULT '',
    [SystemRefNum] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [InsertedBy] varchar(100) NOT NULL DEFAULT SUSER_SNAME(),
    [InsertedDateTime] datetime NULL DEFAULT GETDATE(),
    [LastChangedBy] varchar(100) NOT NULL DEFAULT '',
    [LastChangedDateTime] datetime NULL
);
GO
CREATE TRIGGER [dbo].[Stonext_Changed] ON [dbo].[Stonext] AFTER INSERT, UPDATE AS UPDATE [Stonext] SET [LastChangedDateTime]=GETDATE(), [LastChangedBy]=SUSER_SNAME() WHERE [SystemRefNum] IN (SELECT [SystemRefNum] FROM inserted)
GO
