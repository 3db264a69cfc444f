CREATE TABLE [dbo].[RecurAP] (
    [SeqNum] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [Tagged] tinyint NOT NULL DEFAULT 0,
    [Inv_Num] varchar(255) NOT NULL DEFAULT '',
    [Inv_Date] varchar(255) NOT NULL DEFAULT '',
    [Supplier] varchar(255) NOT NULL DEFAULT '',
    [Due_Date] varchar(255) NOT NULL DEFAULT '',
    [Disc_Rate] float NOT NULL DEFAULT 0,
    [Discountable] float NOT NULL DEFAULT 0,
    [Inv_Tot] float NOT NULL DEFAULT 0,
    [Non_Disc] float NOT NULL DEFAULT 0,
    [Date_Paid] varchar(255) NOT NULL DEFAULT '',
    [Chk_Num] varchar(255) NOT NULL DEFAULT '',
    [Status] varchar(255) NOT NULL DEFAULT '',
    [Chk_Act] varchar(255) NOT NULL DEFAULT '',
    [Trans_Date] varchar(255) NOT NULL DEFAULT '',
    [Source] tinyint NOT NULL DEFAULT 0,
    [ERRM] tinyint NOT NULL DEFAULT 0,
    [Origin] int NOT NULL DEFAULT 0,
    [EditedAfterCosting] tinyint NOT NULL DEFAULT 0,
    [InsertedBy] varchar(100) NOT NULL DEFAULT SUSER_SNAME(),
    [InsertedDateTime] datetime NULL DEFAULT GETDATE(),
    [LastChangedBy] varchar(100) NOT NULL DEFAULT '',
    [LastChangedDateTime] datetime NULL,
    [GSTIncluded] tinyint NOT NULL DEFAULT 0,
    [GSTTaxActCode] varchar(255) NOT NULL DEFAULT '',
    [GSTTaxRate] float NOT NULL DEFAULT 0
);
GO
CREATE TRIGGER [dbo].[RecurAP_Changed] ON [dbo].[RecurAP] AFTER INSERT, UPDATE AS UPDATE [RecurAP] SET [LastChangedDateTime]=GETDATE(), [LastChangedBy]=SUSER_SNAME() WHERE [SeqNum] IN (SELECT [SeqNum] FROM inserted)
GO
