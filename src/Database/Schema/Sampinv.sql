CREATE TABLE [dbo].[Sampinv] (
    [SEQNUM] int NOT NULL PRIMARY KEY DEFAULT 0,
    [PRCODE] char(2) NULL,
    [STYLE] char(80) NOT NULL DEFAULT '',
    [COLOR] char(80) NOT NULL DEFAULT '',
    [MANUFACTOR] char(80) NOT NULL DEFAULT '',
    [SUPPLIER] varchar(80) NOT NULL DEFAULT '',
    [MAXNUMBERAVAIL] int NULL,
    [CURRENTAVAIL] int NULL,
    [DAYSALLOWEDOUT] int NULL,
    [SAMPLETYPESEQNUM] int NOT NULL DEFAULT 0,
    [DEPOSITAMTREQ] float NULL,
    [SELLINGPRICE] float NULL,
    [UNITS] char(5) NULL,
    [RFMSCOLORSEQNUM] int NULL,
    [THEBARCODE] int NOT NULL DEFAULT 0,
    [PILE] char(60) NULL,
    [BACKING] char(80) NOT NULL DEFAULT '',
    [WIDTH] char(60) NULL,
    [InsertedBy] varchar(100) NOT NULL DEFAULT SUSER_SNAME(),
    [InsertedDateTime] datetime NULL DEFAULT GETDATE(),
    [LastChangedBy] varchar(100) NOT NULL DEFAULT '',
    [LastChangedDateTime] datetime NULL
);
GO
CREATE TRIGGER [dbo].[Sampinv_Changed] ON [dbo].[Sampinv] AFTER INSERT, UPDATE AS UPDATE [Sampinv] SET [LastChangedDateTime]=GETDATE(), [LastChangedBy]=SUSER_SNAME() WHERE [SEQNUM] IN (SELECT [SEQNUM] FROM inserted)
GO
