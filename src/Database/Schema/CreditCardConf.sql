CREATE TABLE [dbo].[CreditCardConf] (
    [SeqNum] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [CardPrefix] varchar(4) NOT NULL DEFAULT '',
    [RecpSeq] tinyint NOT NULL DEFAULT 0,
    [DefaultStore] int NULL,
    [MerchantCode] varchar(4) NOT NULL DEFAULT '',
    [InsertedBy] varchar(100) NOT NULL DEFAULT SUSER_SNAME(),
    [InsertedDateTime] datetime NULL DEFAULT GETDATE(),
    [LastChangedBy] varchar(100) NOT NULL DEFAULT '',
    [LastChangedDateTime] datetime NULL
);
GO
CREATE TRIGGER [dbo].[CreditCardConf_Changed] ON [dbo].[CreditCardConf] AFTER INSERT, UPDATE AS UPDATE [CreditCardConf] SET [LastChangedDateTime]=GETDATE(), [LastChangedBy]=SUSER_SNAME() WHERE [SeqNum] IN (SELECT [SeqNum] FROM inserted)
GO
