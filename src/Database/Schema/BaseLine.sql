CREATE TABLE [dbo].[BaseLine] (
    [SeqNum] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [Pr_Code] varchar(2) NOT NULL DEFAULT '',
    [Inv_Num] varchar(8) NOT NULL DEFAULT '',
    [Roll_Item_Num] varchar(48) NOT NULL DEFAULT '',
    [Style] varchar(80) NOT NULL DEFAULT '',
    [Color] varchar(80) NOT NULL DEFAULT '',
    [Qty] float NOT NULL DEFAULT 0,
    [Net_Cost] float NOT NULL DEFAULT 0,
    [Grs_Cost] float NOT NULL DEFAULT 0,
    [Freight] float NOT NULL DEFAULT 0,
    [Price] float NOT NULL DEFAULT 0,
    [Line_Tot] float NOT NULL DEFAULT 0,
    [Width] float NOT NULL DEFAULT 0,
    [Prof_Perc] float NOT NULL DEFAULT 0,
    [ItemSeqNum] int NOT NULL DEFAULT 0,
    [Supplier] varchar(80) NOT NULL DEFAULT '',
    [SerialNum] varchar(40) NOT NULL DEFAULT '',
    [UseTaxLine] tinyint NOT NULL DEFAULT 0,
    [Overhead] float NOT NULL DEFAULT 0,
    [LineLoad] float NOT NULL DEFAULT 0,
    [LineSeqNum] int NOT NULL DEFAULT 0,
    [HeaderSeqNum] int NOT NULL DEFAULT 0,
    [BaseHeadSeqNum] int NOT NULL DEFAULT 0,
    [InsertedBy] varchar(100) NOT NULL DEFAULT SUSER_SNAME(),
    [InsertedDateTime] datetime NULL DEFAULT GETDATE(),
    [LastChangedBy] varchar(100) NOT NULL DEFAULT '',
    [LastChangedDateTime] datetime NULL
);
GO
CREATE TRIGGER [dbo].[BaseLine_Changed] ON [dbo].[BaseLine] AFTER INSERT, UPDATE AS UPDATE [BaseLine] SET [LastChangedDateTime]=GETDATE(), [LastChangedBy]=SUSER_SNAME() WHERE [SeqNum] IN (SELECT [SeqNum] FROM inserted)
GO

