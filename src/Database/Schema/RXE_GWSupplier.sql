CREATE TABLE [dbo].[RXE_GWSupplier] (
    [SeqNum] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [SupplierID] int NOT NULL DEFAULT 0,
    [Supplier] varchar(1000) NOT NULL DEFAULT '',
    [XRefSupplier] varchar(80) NOT NULL DEFAULT '',
    [XRefManuf] varchar(80) NOT NULL DEFAULT '',
    [GuidSeqNum] int NOT NULL DEFAULT 0,
    [ProductCategory] varchar(50) NOT NULL DEFAULT '',
    [InsertedBy] varchar(100) NOT NULL DEFAULT SUSER_SNAME(),
    [InsertedDateTime] datetime NULL DEFAULT GETDATE(),
    [LastChangedBy] varchar(100) NOT NULL DEFAULT '',
    [LastChangedDateTime] datetime NULL
);
GO
CREATE TRIGGER [dbo].[RXE_GWSupplier_Changed] ON [dbo].[RXE_GWSupplier] AFTER INSERT, UPDATE AS UPDATE [RXE_GWSupplier] SET [LastChangedDateTime]=GETDATE(), [LastChangedBy]=SUSER_SNAME() WHERE [SeqNum] IN (SELECT [SeqNum] FROM inserted)
GO
