CREATE TABLE [dbo].[ColorAdd] (
    [SeqNum] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [PriceListSeqNum] int NOT NULL DEFAULT 0,
    [ColorSeqNum] int NOT NULL DEFAULT 0,
    [ColorNum] varchar(80) NOT NULL DEFAULT '',
    [PrivColorNum] varchar(80) NOT NULL DEFAULT '',
    [ColorType] int NOT NULL DEFAULT 0,
    [Status] tinyint NOT NULL DEFAULT 0,
    [InActiveDate] varchar(8) NOT NULL DEFAULT '',
    [TransDate] varchar(8) NOT NULL DEFAULT '',
    [GWPrivColorNum] tinyint NOT NULL DEFAULT 0,
    [InsertedBy] varchar(100) NOT NULL DEFAULT SUSER_SNAME(),
    [InsertedDateTime] datetime NULL DEFAULT GETDATE(),
    [LastChangedBy] varchar(100) NOT NULL DEFAULT '',
    [LastChangedDateTime] datetime NULL
);
GO
CREATE TRIGGER [dbo].[ColorAdd_Changed] ON [dbo].[ColorAdd] AFTER INSERT, UPDATE AS UPDATE [ColorAdd] SET [LastChangedDateTime]=GETDATE(), [LastChangedBy]=SUSER_SNAME() WHERE [SeqNum] IN (SELECT [SeqNum] FROM inserted)
GO
