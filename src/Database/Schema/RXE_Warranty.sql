CREATE TABLE [dbo].[RXE_Warranty] (
    [SeqNum] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [CCAName] varchar(20) NOT NULL DEFAULT '',
    [WarrantyRank] int NOT NULL DEFAULT 0,
    [InsertedBy] varchar(100) NOT NULL DEFAULT SUSER_SNAME(),
    [InsertedDateTime] datetime NULL DEFAULT GETDATE(),
    [LastChangedBy] varchar(100) NOT NULL DEFAULT '',
    [LastChangedDateTime] datetime NULL
);
GO
CREATE TRIGGER [dbo].[RXE_Warranty_Changed] ON [dbo].[RXE_Warranty] AFTER INSERT, UPDATE AS UPDATE [RXE_Warranty] SET [LastChangedDateTime]=GETDATE(), [LastChangedBy]=SUSER_SNAME() WHERE [SeqNum] IN (SELECT [SeqNum] FROM inserted)
GO
