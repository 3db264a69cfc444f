CREATE TABLE [dbo].[DiscLevel] (
    [SeqNum] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [CustSeqNum] int NOT NULL DEFAULT 0,
    [Level] tinyint NOT NULL DEFAULT 0,
    [Description] char(30) NOT NULL DEFAULT '',
    [Discount] float NOT NULL DEFAULT 0,
    [ClientDiscount] float NOT NULL DEFAULT 0,
    [CodeStr] char(196) NOT NULL DEFAULT '',
    [InsertedBy] varchar(100) NOT NULL DEFAULT SUSER_SNAME(),
    [InsertedDateTime] datetime NULL DEFAULT GETDATE(),
    [LastChangedBy] varchar(100) NOT NULL DEFAULT '',
    [LastChangedDateTime] datetime NULL
);
GO
CREATE TRIGGER [dbo].[DiscLevel_Changed] ON [dbo].[DiscLevel] AFTER INSERT, UPDATE AS UPDATE [DiscLevel] SET [LastChangedDateTime]=GETDATE(), [LastChangedBy]=SUSER_SNAME() WHERE [SeqNum] IN (SELECT [SeqNum] FROM inserted)
GO
