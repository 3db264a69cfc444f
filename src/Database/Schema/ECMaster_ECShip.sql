CREATE TABLE [dbo].[ECMaster_ECShip] (
    [SQL_SeqNum] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [FileCode] tinyint NOT NULL DEFAULT 0,
    [ShipToName] varchar(255) NOT NULL DEFAULT '',
    [ShipToAddr1] varchar(255) NOT NULL DEFAULT '',
    [ShipToAddr2] varchar(255) NOT NULL DEFAULT '',
    [ShipToCity] varchar(255) NOT NULL DEFAULT '',
    [ShipToState] varchar(255) NOT NULL DEFAULT '',
    [ShipToZip] varchar(255) NOT NULL DEFAULT '',
    [ShipToCounty] varchar(255) NOT NULL DEFAULT '',
    [ShipToContact] varchar(255) NOT NULL DEFAULT '',
    [ShipToTelephone] varchar(255) NOT NULL DEFAULT '',
    [ShipToFax] varchar(255) NOT NULL DEFAULT '',
    [ShipToModem] varchar(255) NOT NULL DEFAULT '',
    [ShipToEmail] varchar(255) NOT NULL DEFAULT '',
    [ShipToEmail2] varchar(255) NOT NULL DEFAULT '',
    [ShipToComments] varchar(255) NOT NULL DEFAULT '',
    [Xtra1] varchar(255) NOT NULL DEFAULT '',
    [ClientPhone] varchar(255) NOT NULL DEFAULT '',
    [InsertedBy] varchar(100) NOT NULL DEFAULT SUSER_SNAME(),
    [InsertedDateTime] datetime NULL DEFAULT GETDATE(),
    [LastChangedBy] varchar(100) NOT NULL DEFAULT '',
    [LastChangedDateTime] datetime NULL
);
GO
CREATE TRIGGER [dbo].[ECMaster_ECShip_Changed] ON [dbo].[ECMaster_ECShip] AFTER INSERT, UPDATE AS UPDATE [ECMaster_ECShip] SET [LastChangedDateTime]=GETDATE(), [LastChangedBy]=SUSER_SNAME() WHERE [SQL_SeqNum] IN (SELECT [SQL_SeqNum] FROM inserted)
GO
