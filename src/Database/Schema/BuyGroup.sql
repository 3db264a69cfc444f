CREATE TABLE [dbo].[BuyGroup] (
    [Prefix] char(1) NOT NULL DEFAULT '',
    [GroupCode] int NOT NULL DEFAULT 0,
    [ZENLAVOCode] int NOT NULL DEFAULT 0,
    [SeqNum] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [InsertedBy] varchar(100) NOT NULL DEFAULT SUSER_SNAME(),
    [InsertedDateTime] datetime NULL DEFAULT GETDATE(),
    [LastChangedBy] varchar(100) NOT NULL DEFAULT '',
    [LastChangedDateTime] datetime NULL
);
GO
CREATE TRIGGER [dbo].[BuyGroup_Changed] ON [dbo].[BuyGroup] AFTER INSERT, UPDATE AS UPDATE [BuyGroup] SET [LastChangedDateTime]=GETDATE(), [LastChangedBy]=SUSER_SNAME() WHERE [SeqNum] IN (SELECT [SeqNum] FROM inserted)
GO
