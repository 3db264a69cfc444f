CREATE TABLE [dbo].[SuppShip] (
    [SeqNum] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [SuppSeqNum] int NOT NULL DEFAULT 0,
    [ShipTo] varchar(30) NOT NULL DEFAULT '',
    [Address1] varchar(30) NOT NULL DEFAULT '',
    [Address2] varchar(30) NOT NULL DEFAULT '',
    [City] varchar(20) NOT NULL DEFAULT '',
    [State] varchar(5) NOT NULL DEFAULT '',
    [Zip] varchar(10) NOT NULL DEFAULT '',
    [ShipVia] varchar(20) NOT NULL DEFAULT '',
    [InsertedBy] varchar(100) NOT NULL DEFAULT SUSER_SNAME(),
    [InsertedDateTime] datetime NULL DEFAULT GETDATE(),
    [LastChangedBy] varchar(100) NOT NULL DEFAULT '',
    [LastChangedDateTime] datetime NULL
);
GO
CREATE TRIGGER [dbo].[SuppShip_Changed] ON [dbo].[SuppShip] AFTER INSERT, UPDATE AS UPDATE [SuppShip] SET [LastChangedDateTime]=GETDATE(), [LastChangedBy]=SUSER_SNAME() WHERE [SeqNum] IN (SELECT [SeqNum] FROM inserted)
GO
