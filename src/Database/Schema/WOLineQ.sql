CREATE TABLE [dbo].[WOLineQ] (
    [Inv_Num] varchar(8) NOT NULL DEFAULT '',
    [Line_Num] smallint NOT NULL DEFAULT 0,
    [Area] varchar(50) NOT NULL DEFAULT '',
    [WoLineNum] smallint NOT NULL DEFAULT 0,
    [Qty] float NULL,
    [Style] varchar(80) NOT NULL DEFAULT '',
    [Units] varchar(5) NULL,
    [Pr_Code] varchar(2) NOT NULL DEFAULT '',
    [Rate] float NULL,
    [Color] varchar(80) NOT NULL DEFAULT '',
    [InventNum] varchar(49) NOT NULL DEFAULT '',
    [SeqNum] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [InsertedBy] varchar(100) NOT NULL DEFAULT SUSER_SNAME(),
    [InsertedDateTime] datetime NULL DEFAULT GETDATE(),
    [LastChangedBy] varchar(100) NOT NULL DEFAULT '',
    [LastChangedDateTime] datetime NULL
);
GO
CREATE TRIGGER [dbo].[WOLineQ_Changed] ON [dbo].[WOLineQ] AFTER INSERT, UPDATE AS UPDATE [WOLineQ] SET [LastChangedDateTime]=GETDATE(), [LastChangedBy]=SUSER_SNAME() WHERE [SeqNum] IN (SELECT [SeqNum] FROM inserted)
GO
