CREATE TABLE [dbo].[PROREFLN] (
    [Inv_Num] varchar(255) NOT NULL DEFAULT '',
    [Line_Num] int NOT NULL DEFAULT 0,
    [Pr_Code] tinyint NOT NULL DEFAULT 0,
    [RetailPrice] float NOT NULL DEFAULT 0,
    [MemberPrice] float NOT NULL DEFAULT 0,
    [MemberPriceCalc] varchar(255) NOT NULL DEFAULT '',
    [ClientPrice] float NOT NULL DEFAULT 0,
    [Base] float NOT NULL DEFAULT 0,
    [BaseCalc] varchar(255) NOT NULL DEFAULT '',
    [Percent_] float NOT NULL DEFAULT 0,
    [PercentCalc] varchar(255) NOT NULL DEFAULT '',
    [Referral] float NOT NULL DEFAULT 0,
    [Qty] float NOT NULL DEFAULT 0,
    [SeqNum] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [InsertedBy] varchar(100) NOT NULL DEFAULT SUSER_SNAME(),
    [InsertedDateTime] datetime NULL DEFAULT GETDATE(),
    [LastChangedBy] varchar(100) NOT NULL DEFAULT '',
    [LastChangedDateTime] datetime NULL
);
GO
CREATE TRIGGER [dbo].[PROREFLN_Changed] ON [dbo].[PROREFLN] AFTER INSERT, UPDATE AS UPDATE [PROREFLN] SET [LastChangedDateTime]=GETDATE(), [LastChangedBy]=SUSER_SNAME() WHERE [SeqNum] IN (SELECT [SeqNum] FROM inserted)
GO
