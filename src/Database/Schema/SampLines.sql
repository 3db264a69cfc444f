CREATE TABLE [dbo].[SampLines] (
    [SeqNum] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [CustID] int NOT NULL DEFAULT 0,
    [SampID] int NOT NULL DEFAULT 0,
    [CheckOutDate] int NOT NULL DEFAULT 0,
    [AllowedOut] int NOT NULL DEFAULT 0,
    [DueDate] int NOT NULL DEFAULT 0,
    [PrCode] char(2) NOT NULL DEFAULT '',
    [Style] char(80) NOT NULL DEFAULT '',
    [Color] char(80) NOT NULL DEFAULT '',
    [DepositAmt] money NOT NULL DEFAULT 0,
    [DateReturned] int NOT NULL DEFAULT 0,
    [TheBarcode] int NOT NULL DEFAULT 0,
    [InsertedBy] varchar(100) NOT NULL DEFAULT SUSER_SNAME(),
    [InsertedDateTime] datetime NULL DEFAULT GETDATE(),
    [LastChangedBy] varchar(100) NOT NULL DEFAULT '',
    [LastChangedDateTime] datetime NULL
);
GO
CREATE TRIGGER [dbo].[SampLines_Changed] ON [dbo].[SampLines] AFTER INSERT, UPDATE AS UPDATE [SampLines] SET [LastChangedDateTime]=GETDATE(), [LastChangedBy]=SUSER_SNAME() WHERE [SeqNum] IN (SELECT [SeqNum] FROM inserted)
GO
