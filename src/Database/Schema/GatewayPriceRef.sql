CREATE TABLE [dbo].[GatewayPriceRef] (
    [SeqNum] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [RevelationID] varchar(80) NOT NULL DEFAULT '',
    [RevSizeID] varchar(80) NOT NULL DEFAULT '',
    [PriceLevel] int NOT NULL DEFAULT 0,
    [Price] real NOT NULL DEFAULT 0,
    [GWFileName] varchar(80) NOT NULL DEFAULT '',
    [CreatedDate] datetime NULL,
    [InsertedBy] varchar(100) NOT NULL DEFAULT SUSER_SNAME(),
    [InsertedDateTime] datetime NULL DEFAULT GETDATE(),
    [LastChangedBy] varchar(100) NOT NULL DEFAULT '',
    [LastChangedDateTime] datetime NULL
);
GO
CREATE TRIGGER [dbo].[GatewayPriceRef_Changed] ON [dbo].[GatewayPriceRef] AFTER INSERT, UPDATE AS UPDATE [GatewayPriceRef] SET [LastChangedDateTime]=GETDATE(), [LastChangedBy]=SUSER_SNAME() WHERE [SeqNum] IN (SELECT [SeqNum] FROM inserted)
GO
