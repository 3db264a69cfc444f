CREATE TABLE [dbo].[EC_850List] (
    [SeqNum] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [UploadString] varchar(255) NULL,
    [Vendor] varchar(255) NOT NULL DEFAULT '',
    [UploadName] varchar(255) NOT NULL DEFAULT '',
    [InsertDateTime] datetime NULL,
    [ComputerName] nchar(60) NOT NULL DEFAULT '',
    [InsertedBy] varchar(100) NOT NULL DEFAULT SUSER_SNAME(),
    [InsertedDateTime] datetime NULL DEFAULT GETDATE(),
    [LastChangedBy] varchar(100) NOT NULL DEFAULT '',
    [LastChangedDateTime] datetime NULL
);
GO
CREATE TRIGGER [dbo].[EC_850List_Changed] ON [dbo].[EC_850List] AFTER INSERT, UPDATE AS UPDATE [EC_850List] SET [LastChangedDateTime]=GETDATE(), [LastChangedBy]=SUSER_SNAME() WHERE [SeqNum] IN (SELECT [SeqNum] FROM inserted)
GO
