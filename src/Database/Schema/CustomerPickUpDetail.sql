CREATE TABLE [dbo].[CustomerPickUpDetail] (
    [SeqNum] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [PickupHeaderSeqNum] int NOT NULL DEFAULT 0,
    [Line_Num] int NOT NULL DEFAULT 0,
    [Style] varchar(80) NOT NULL DEFAULT '',
    [Color] varchar(80) NOT NULL DEFAULT '',
    [Roll_Num] varchar(48) NOT NULL DEFAULT '',
    [ItemSeqNum] int NOT NULL DEFAULT 0,
    [Qty] float NOT NULL DEFAULT 0,
    [Units] varchar(5) NOT NULL DEFAULT '',
    [InsertedBy] varchar(100) NOT NULL DEFAULT SUSER_SNAME(),
    [InsertedDateTime] datetime NULL DEFAULT GETDATE(),
    [LastChangedBy] varchar(100) NOT NULL DEFAULT '',
    [LastChangedDateTime] datetime NULL,
    [Location] varchar(80) NOT NULL DEFAULT ''
);
GO
CREATE TRIGGER [dbo].[CustomerPickUpDetail_Changed] ON [dbo].[CustomerPickUpDetail] AFTER INSERT, UPDATE AS UPDATE [CustomerPickUpDetail] SET [LastChangedDateTime]=GETDATE(), [LastChangedBy]=SUSER_SNAME() WHERE [SeqNum] IN (SELECT [SeqNum] FROM inserted)
GO

