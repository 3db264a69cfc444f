CREATE TABLE [dbo].[ReceiptConfig] (
    [SeqNum] int NOT NULL DEFAULT 0,
    [Rec_Type] char(1) NOT NULL DEFAULT '',
    [DefaultReg] varchar(3) NOT NULL DEFAULT '',
    [LastRecp] int NOT NULL DEFAULT 0,
    [Description] varchar(20) NOT NULL DEFAULT '',
    [DefaultStore] int NULL,
    [SystemRefNum] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [InActive] tinyint NOT NULL DEFAULT 0,
    [InsertedBy] varchar(100) NOT NULL DEFAULT SUSER_SNAME(),
    [InsertedDateTime] datetime NULL DEFAULT GETDATE(),
    [LastChangedBy] varchar(100) NOT NULL DEFAULT '',
    [LastChangedDateTime] datetime NULL,
    [PaymentType] tinyint NOT NULL DEFAULT 0
);
GO
CREATE TRIGGER [dbo].[ReceiptConfig_Changed] ON [dbo].[ReceiptConfig] AFTER INSERT, UPDATE AS UPDATE [ReceiptConfig] SET [LastChangedDateTime]=GETDATE(), [LastChangedBy]=SUSER_SNAME() WHERE [SystemRefNum] IN (SELECT [SystemRefNum] FROM inserted)
GO
