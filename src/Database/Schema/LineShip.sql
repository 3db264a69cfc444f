CREATE TABLE [dbo].[LineShip] (
    [Inv_Num] varchar(8) NOT NULL DEFAULT '',
    [Inv_Type] varchar(1) NOT NULL DEFAULT '',
    [Line_Num] smallint NOT NULL DEFAULT 0,
    [Ship_Name] varchar(80) NOT NULL DEFAULT '',
    [Ship_Addr1] varchar(30) NOT NULL DEFAULT '',
    [Ship_Addr2] varchar(30) NOT NULL DEFAULT '',
    [Ship_City] varchar(30) NOT NULL DEFAULT '',
    [Ship_State] varchar(5) NOT NULL DEFAULT '',
    [Ship_Zip] varchar(10) NOT NULL DEFAULT '',
    [Contact] varchar(30) NOT NULL DEFAULT '',
    [Ship_Tele] varchar(13) NOT NULL DEFAULT '',
    [Ship_Via] varchar(20) NOT NULL DEFAULT '',
    [SeqNum] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [InsertedBy] varchar(100) NOT NULL DEFAULT SUSER_SNAME(),
    [InsertedDateTime] datetime NULL DEFAULT GETDATE(),
    [LastChangedBy] varchar(100) NOT NULL DEFAULT '',
    [LastChangedDateTime] datetime NULL
);
GO
CREATE TRIGGER [dbo].[LineShip_Changed] ON [dbo].[LineShip] AFTER INSERT, UPDATE AS UPDATE [LineShip] SET [LastChangedDateTime]=GETDATE(), [LastChangedBy]=SUSER_SNAME() WHERE [SeqNum] IN (SELECT [SeqNum] FROM inserted)
GO
