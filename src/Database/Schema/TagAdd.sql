CREATE TABLE [dbo].[TagAdd] (
    [SysID] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [InvNum] char(12) NOT NULL DEFAULT '',
    [SeqNum] int NOT NULL DEFAULT 0,
    [MSRP] float NOT NULL DEFAULT 0,
    [Retail] float NOT NULL DEFAULT 0,
    [DotColor] bit NOT NULL DEFAULT 0,
    [CTN_EA] char(15) NOT NULL DEFAULT '',
    [CTN_SF] char(15) NOT NULL DEFAULT '',
    [CTN_SellPrice] float NOT NULL DEFAULT 0,
    [SpecialMessage] bit NOT NULL DEFAULT 0,
    [Extra] varchar(198) NOT NULL DEFAULT '',
    [InsertedBy] varchar(100) NOT NULL DEFAULT SUSER_SNAME(),
    [InsertedDateTime] datetime NULL DEFAULT GETDATE(),
    [LastChangedBy] varchar(100) NOT NULL DEFAULT '',
    [LastChangedDateTime] datetime NULL
);
GO
CREATE TRIGGER [dbo].[TagAdd_Changed] ON [dbo].[TagAdd] AFTER INSERT, UPDATE AS UPDATE [TagAdd] SET [LastChangedDateTime]=GETDATE(), [LastChangedBy]=SUSER_SNAME() WHERE [SysID] IN (SELECT [SysID] FROM inserted)
GO
