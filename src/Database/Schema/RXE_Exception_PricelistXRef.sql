CREATE TABLE [dbo].[RXE_Exception_PricelistXRef] (
    [SeqNum] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [ExceptionSeqNum] int NOT NULL DEFAULT 0,
    [PriceListSeqNum] int NOT NULL DEFAULT 0,
    [InsertedBy] varchar(100) NOT NULL DEFAULT SUSER_SNAME(),
    [InsertedDateTime] datetime NULL DEFAULT GETDATE(),
    [LastChangedBy] varchar(100) NOT NULL DEFAULT '',
    [LastChangedDateTime] datetime NULL
);
GO
CREATE TRIGGER [dbo].[RXE_Exception_PricelistXRef_Changed] ON [dbo].[RXE_Exception_PricelistXRef] AFTER INSERT, UPDATE AS UPDATE [RXE_Exception_PricelistXRef] SET [LastChangedDateTime]=GETDATE(), [LastChangedBy]=SUSER_SNAME() WHERE [SeqNum] IN (SELECT [SeqNum] FROM inserted)
GO
