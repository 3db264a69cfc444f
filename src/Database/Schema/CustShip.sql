CREATE TABLE [dbo].[CustShip] (
    [SeqNum] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [CustID] int NOT NULL DEFAULT 0,
    [Sal] varchar(255) NOT NULL DEFAULT '',
    [Ship_Name] varchar(255) NOT NULL DEFAULT '',
    [Bus_Name] varchar(255) NOT NULL DEFAULT '',
    [Addr1] varchar(255) NOT NULL DEFAULT '',
    [Addr2] varchar(255) NOT NULL DEFAULT '',
    [City] varchar(255) NOT NULL DEFAULT '',
    [State] varchar(255) NOT NULL DEFAULT '',
    [Zip] varchar(255) NOT NULL DEFAULT '',
    [County] varchar(255) NOT NULL DEFAULT '',
    [ShipVia] varchar(255) NOT NULL DEFAULT '',
    [InsertedBy] varchar(100) NOT NULL DEFAULT SUSER_SNAME(),
    [InsertedDateTime] datetime NULL DEFAULT GETDATE(),
    [LastChangedBy] varchar(100) NOT NULL DEFAULT '',
    [LastChangedDateTime] datetime NULL
);
GO
CREATE TRIGGER [dbo].[CustShip_Changed] ON [dbo].[CustShip] AFTER INSERT, UPDATE AS UPDATE [CustShip] SET [LastChangedDateTime]=GETDATE(), [LastChangedBy]=SUSER_SNAME() WHERE [SeqNum] IN (SELECT [SeqNum] FROM inserted)
GO
