CREATE TABLE [dbo].[WoLine] (
    [Inv_Num] varchar(8) NOT NULL DEFAULT '',
    [Line_Num] smallint NOT NULL DEFAULT 0,
    [Area] varchar(50) NOT NULL DEFAULT '',
    [WoLineNum] smallint NOT NULL DEFAULT 0,
    [Qty] float NOT NULL DEFAULT 0,
    [Style] varchar(80) NOT NULL DEFAULT '',
    [Units] varchar(5) NOT NULL DEFAULT '',
    [Pr_Code] varchar(2) NOT NULL DEFAULT '',
    [Rate] float NOT NULL DEFAULT 0,
    [Color] varchar(80) NOT NULL DEFAULT '',
    [InventNum] varchar(48) NOT NULL DEFAULT '',
    [SeqNum] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [InsertedBy] varchar(100) NOT NULL DEFAULT SUSER_SNAME(),
    [InsertedDateTime] datetime NULL DEFAULT GETDATE(),
    [LastChangedBy] varchar(100) NOT NULL DEFAULT '',
    [LastChangedDateTime] datetime NULL
);
GO
CREATE TRIGGER [dbo].[WoLine_Changed] ON [dbo].[WoLine] AFTER INSERT, UPDATE AS UPDATE [WoLine] SET [LastChangedDateTime]=GETDATE(), [LastChangedBy]=SUSER_SNAME() WHERE [SeqNum] IN (SELECT [SeqNum] FROM inserted)
GO
