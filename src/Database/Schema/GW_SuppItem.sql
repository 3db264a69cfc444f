CREATE TABLE [dbo].[GW_SuppItem] (
    [SeqNum] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [RevelationStyleNumber] varchar(100) NOT NULL DEFAULT '',
    [SizeID] varchar(100) NOT NULL DEFAULT '',
    [ColorID] varchar(100) NOT NULL DEFAULT '',
    [SupplementaryProductID] varchar(100) NOT NULL DEFAULT '',
    [SupplementarySizeID] varchar(100) NOT NULL DEFAULT '',
    [SupplementaryColorID] varchar(100) NOT NULL DEFAULT '',
    [InsertedBy] varchar(100) NOT NULL DEFAULT SUSER_SNAME(),
    [InsertedDateTime] datetime NULL DEFAULT GETDATE(),
    [LastChangedBy] varchar(100) NOT NULL DEFAULT '',
    [LastChangedDateTime] datetime NULL
);
GO
CREATE TRIGGER [dbo].[GW_SuppItem_Changed] ON [dbo].[GW_SuppItem] AFTER INSERT, UPDATE AS UPDATE [GW_SuppItem] SET [LastChangedDateTime]=GETDATE(), [LastChangedBy]=SUSER_SNAME() WHERE [SeqNum] IN (SELECT [SeqNum] FROM inserted)
GO
