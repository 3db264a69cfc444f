-- Hold types a customer or an order is put under (Customer/Header.HoldTypeSeqNum); HoldLines lists the actions each blocks.
CREATE TABLE [dbo].[Holds] (
    [SeqNum] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [Description] varchar(80) NOT NULL DEFAULT '',
    [HoldType] char(1) NOT NULL DEFAULT '',
    [DisplayColor] varchar(25) NOT NULL DEFAULT '',
    [InsertedBy] varchar(100) NOT NULL DEFAULT SUSER_SNAME(),
    [InsertedDateTime] datetime NULL DEFAULT GETDATE(),
    [LastChangedBy] varchar(100) NOT NULL DEFAULT '',
    [LastChangedDateTime] datetime NULL
);
GO
CREATE TRIGGER [dbo].[Holds_Changed] ON [dbo].[Holds] AFTER INSERT, UPDATE AS UPDATE [Holds] SET [LastChangedDateTime]=GETDATE(), [LastChangedBy]=SUSER_SNAME() WHERE [SeqNum] IN (SELECT [SeqNum] FROM inserted)
GO
