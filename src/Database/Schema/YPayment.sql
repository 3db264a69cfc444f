CREATE TABLE [dbo].[YPayment] (
    [HomeBuyerID] int NOT NULL DEFAULT 0,
    [PaymentID] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [PaymentDescription] varchar(255) NOT NULL DEFAULT '',
    [Amount] float NOT NULL DEFAULT 0,
    [Date] varchar(255) NOT NULL DEFAULT '',
    [CheckNumber] varchar(255) NOT NULL DEFAULT '',
    [UnusedString] varchar(255) NOT NULL DEFAULT '',
    [InsertedBy] varchar(100) NOT NULL DEFAULT SUSER_SNAME(),
    [InsertedDateTime] datetime NULL DEFAULT GETDATE(),
    [LastChangedBy] varchar(100) NOT NULL DEFAULT '',
    [LastChangedDateTime] datetime NULL
);
GO
CREATE TRIGGER [dbo].[YPayment_Changed] ON [dbo].[YPayment] AFTER INSERT, UPDATE AS UPDATE [YPayment] SET [LastChangedDateTime]=GETDATE(), [LastChangedBy]=SUSER_SNAME() WHERE [PaymentID] IN (SELECT [PaymentID] FROM inserted)
GO
