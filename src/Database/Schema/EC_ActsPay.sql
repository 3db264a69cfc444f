CREATE TABLE [dbo].[EC_ActsPay] (
    [SeqNum] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [Tagged] tinyint NOT NULL DEFAULT 0,
    [Inv_Num] varchar(22) NOT NULL DEFAULT '',
    [Inv_Date] varchar(8) NOT NULL DEFAULT '',
    [Supplier] varchar(80) NOT NULL DEFAULT '',
    [Due_Date] varchar(8) NOT NULL DEFAULT '',
    [Disc_Rate] float NOT NULL DEFAULT 0,
    [Discountable] float NOT NULL DEFAULT 0,
    [Inv_Tot] float NOT NULL DEFAULT 0,
    [Non_Disc] float NOT NULL DEFAULT 0,
    [Date_Paid] varchar(8) NOT NULL DEFAULT '',
    [Chk_Num] varchar(6) NOT NULL DEFAULT '',
    [Status] char(1) NOT NULL DEFAULT '',
    [Chk_Act] varchar(6) NOT NULL DEFAULT '',
    [Trans_Date] varchar(8) NOT NULL DEFAULT '',
    [Source] tinyint NOT NULL DEFAULT 0,
    [InsertedBy] varchar(100) NOT NULL DEFAULT SUSER_SNAME(),
    [InsertedDateTime] datetime NULL DEFAULT GETDATE(),
    [LastChangedBy] varchar(100) NOT NULL DEFAULT '',
    [LastChangedDateTime] datetime NULL
);
GO
CREATE TRIGGER [dbo].[EC_ActsPay_Changed] ON [dbo].[EC_ActsPay] AFTER INSERT, UPDATE AS UPDATE [EC_ActsPay] SET [LastChangedDateTime]=GETDATE(), [LastChangedBy]=SUSER_SNAME() WHERE [SeqNum] IN (SELECT [SeqNum] FROM inserted)
GO
