CREATE TABLE [dbo].[RXE_ProductTypeXRef] (
    [SeqNum] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [XE_ProductType_SeqNum] int NOT NULL DEFAULT 0,
    [Pr_Code] varchar(255) NULL,
    [InsertedBy] varchar(100) NOT NULL DEFAULT SUSER_SNAME(),
    [InsertedDateTime] datetime NULL DEFAULT GETDATE(),
    [LastChangedBy] varchar(100) NOT NULL DEFAULT '',
    [LastChangedDateTime] datetime NULL
);
GO
CREATE TRIGGER [dbo].[RXE_ProductTypeXRef_Changed] ON [dbo].[RXE_ProductTypeXRef] AFTER INSERT, UPDATE AS UPDATE [RXE_ProductTypeXRef] SET [LastChangedDateTime]=GETDATE(), [LastChangedBy]=SUSER_SNAME() WHERE [SeqNum] IN (SELECT [SeqNum] FROM inserted)
GO
