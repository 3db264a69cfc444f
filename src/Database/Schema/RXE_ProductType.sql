CREATE TABLE [dbo].[RXE_ProductType] (
    [SeqNum] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [ProductType] varchar(255) NULL,
    [InsertedBy] varchar(100) NOT NULL DEFAULT SUSER_SNAME(),
    [InsertedDateTime] datetime NULL DEFAULT GETDATE(),
    [LastChangedBy] varchar(100) NOT NULL DEFAULT '',
    [LastChangedDateTime] datetime NULL
);
GO
CREATE TRIGGER [dbo].[RXE_ProductType_Changed] ON [dbo].[RXE_ProductType] AFTER INSERT, UPDATE AS UPDATE [RXE_ProductType] SET [LastChangedDateTime]=GETDATE(), [LastChangedBy]=SUSER_SNAME() WHERE [SeqNum] IN (SELECT [SeqNum] FROM inserted)
GO
