CREATE TABLE [dbo].[StoreShp] (
    [ShipToName] varchar(30) NOT NULL DEFAULT '',
    [ShipToAddr1] varchar(30) NOT NULL DEFAULT '',
    [ShipToAddr2] varchar(30) NOT NULL DEFAULT '',
    [ShipToCity] varchar(30) NOT NULL DEFAULT '',
    [ShipToState] varchar(5) NOT NULL DEFAULT '',
    [ShipToZip] varchar(10) NOT NULL DEFAULT '',
    [ShipToCounty] varchar(30) NOT NULL DEFAULT '',
    [ShipToContact] char(20) NOT NULL DEFAULT '',
    [ShipToTelephone] varchar(12) NOT NULL DEFAULT '',
    [ShipToFax] varchar(12) NOT NULL DEFAULT '',
    [ShipToModem] varchar(12) NOT NULL DEFAULT '',
    [ShipToEmail] varchar(100) NOT NULL DEFAULT '',
    [ShipToEmail2] varchar(100) NOT NULL DEFAULT '',
    [StoreEmail] varchar(100) NOT NULL DEFAULT '',
    [StoreEmail2] varchar(100) NOT NULL DEFAULT '',
    [ShipToComments] char(50) NOT NULL DEFAULT '',
    [StoreDUNS] char(9) NOT NULL DEFAULT '',
    [Xtra1] char(80) NOT NULL DEFAULT '',
    [Store_Code] int NOT NULL DEFAULT 0,
    [InsertedBy] varchar(100) NOT NULL DEFAULT SUSER_SNAME(),
    [InsertedDateTime] datetime NULL DEFAULT GETDATE(),
    [LastChangedBy] varchar(100) NOT NULL DEFAULT '',
    [LastChangedDateTime] datetime NULL,
    [SeqNum] int IDENTITY(1,1) NOT NULL PRIMARY KEY
);
GO
CREATE TRIGGER [dbo].[StoreShp_Changed] ON [dbo].[StoreShp] AFTER INSERT, UPDATE AS UPDATE [StoreShp] SET [LastChangedDateTime]=GETDATE(), [LastChangedBy]=SUSER_SNAME() WHERE [SeqNum] IN (SELECT [SeqNum] FROM inserted)
GO

