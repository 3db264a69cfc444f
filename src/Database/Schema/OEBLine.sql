CREATE TABLE [dbo].[OEBLine] (
    [SEQNUM] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [PR_CODE] varchar(255) NULL,
    [INV_NUM] varchar(255) NOT NULL DEFAULT '',
    [ROLL_ITEM_NUM] varchar(255) NULL,
    [STYLE] varchar(255) NULL,
    [COLOR] varchar(255) NULL,
    [QTY] float NULL,
    [NET_COST] float NULL,
    [GRS_COST] float NULL,
    [FREIGHT] float NULL,
    [PRICE] float NULL,
    [LINE_TOT] float NULL,
    [WIDTH] float NULL,
    [PROF_PERC] float NULL,
    [ITEMSEQNUM] int NULL,
    [SUPPLIER] varchar(255) NULL,
    [SERIALNUM] varchar(255) NULL,
    [USETAXLINE] tinyint NULL,
    [InsertedBy] varchar(100) NOT NULL DEFAULT SUSER_SNAME(),
    [InsertedDateTime] datetime NULL DEFAULT GETDATE(),
    [LastChangedBy] varchar(100) NOT NULL DEFAULT '',
    [LastChangedDateTime] datetime NULL
);
GO
CREATE TRIGGER [dbo].[OEBLine_Changed] ON [dbo].[OEBLine] AFTER INSERT, UPDATE AS UPDATE [OEBLine] SET [LastChangedDateTime]=GETDATE(), [LastChangedBy]=SUSER_SNAME() WHERE [SEQNUM] IN (SELECT [SEQNUM] FROM inserted)
GO
