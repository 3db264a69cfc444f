CREATE TABLE [dbo].[POShipTo] (
    [PO_Num] varchar(255) NOT NULL DEFAULT '',
    [Line_Num] int NOT NULL DEFAULT 0,
    [Ship_Name] varchar(255) NOT NULL DEFAULT '',
    [Ship_Addr1] varchar(255) NOT NULL DEFAULT '',
    [Ship_Addr2] varchar(255) NOT NULL DEFAULT '',
    [Ship_City] varchar(255) NOT NULL DEFAULT '',
    [Ship_State] varchar(255) NOT NULL DEFAULT '',
    [Ship_Zip] varchar(255) NOT NULL DEFAULT '',
    [Contact] varchar(255) NOT NULL DEFAULT '',
    [Contact_Email] varchar(255) NOT NULL DEFAULT '',
    [Ship_Tele] varchar(255) NOT NULL DEFAULT '',
    [Ship_Via] varchar(255) NOT NULL DEFAULT '',
    [Ship_To_Notes] varchar(255) NOT NULL DEFAULT '',
    [SeqNum] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [InsertedBy] varchar(100) NOT NULL DEFAULT SUSER_SNAME(),
    [InsertedDateTime] datetime NULL DEFAULT GETDATE(),
    [LastChangedBy] varchar(100) NOT NULL DEFAULT '',
    [LastChangedDateTime] datetime NULL
);
GO
CREATE TRIGGER [dbo].[POShipTo_Changed] ON [dbo].[POShipTo] AFTER INSERT, UPDATE AS UPDATE [POShipTo] SET [LastChangedDateTime]=GETDATE(), [LastChangedBy]=SUSER_SNAME() WHERE [SeqNum] IN (SELECT [SeqNum] FROM inserted)
GO
