CREATE TABLE [dbo].[CustomerPickUpHeader] (
    [SeqNum] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [HeaderSeqNum] int NOT NULL DEFAULT 0,
    [PickUpDate] varchar(255) NOT NULL DEFAULT '',
    [PickupTime] int NOT NULL DEFAULT 0,
    [PickupName] varchar(255) NOT NULL DEFAULT '',
    [PickupSignature] varchar(255) NULL,
    [InsertedBy] varchar(100) NOT NULL DEFAULT SUSER_SNAME(),
    [InsertedDateTime] datetime NULL DEFAULT GETDATE(),
    [LastChangedBy] varchar(100) NOT NULL DEFAULT '',
    [LastChangedDateTime] datetime NULL
);
GO
CREATE TRIGGER [dbo].[CustomerPickUpHeader_Changed] ON [dbo].[CustomerPickUpHeader] AFTER INSERT, UPDATE AS UPDATE [CustomerPickUpHeader] SET [LastChangedDateTime]=GETDATE(), [LastChangedBy]=SUSER_SNAME() WHERE [SeqNum] IN (SELECT [SeqNum] FROM inserted)
GO
