CREATE TABLE [dbo].[ECMaster_VendorXFer] (
    [SeqNum] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [VendorSeqNum] int NOT NULL DEFAULT 0,
    [SQLTableSeqNum] int NOT NULL DEFAULT 0,
    [SQLTable] varchar(255) NOT NULL DEFAULT '',
    [InsertedBy] varchar(100) NOT NULL DEFAULT SUSER_SNAME(),
    [InsertedDateTime] datetime NULL DEFAULT GETDATE(),
    [LastChangedBy] varchar(100) NOT NULL DEFAULT '',
    [LastChangedDateTime] datetime NULL
);
GO
CREATE TRIGGER [dbo].[ECMaster_VendorXFer_Changed] ON [dbo].[ECMaster_VendorXFer] AFTER INSERT, UPDATE AS UPDATE [ECMaster_VendorXFer] SET [LastChangedDateTime]=GETDATE(), [LastChangedBy]=SUSER_SNAME() WHERE [SeqNum] IN (SELECT [SeqNum] FROM inserted)
GO
