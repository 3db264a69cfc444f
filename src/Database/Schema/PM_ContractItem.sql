-- The products (price list colours) of a property-management contract and their contract prices.
CREATE TABLE [dbo].[PM_ContractItem] (
    [SeqNum] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [ContractSeqNum] int NOT NULL DEFAULT 0,
    [PriceListSeqNum] int NOT NULL DEFAULT 0,
    [ColorSeqNum] int NOT NULL DEFAULT 0,
    [Line_Num] int NOT NULL DEFAULT 0,
    [PrGroup] int NOT NULL DEFAULT 0,
    [Pr_Code] varchar(2) NOT NULL DEFAULT '',
    [Supplier] varchar(80) NOT NULL DEFAULT '',
    [Manufacturer] varchar(80) NOT NULL DEFAULT '',
    [Style] varchar(80) NOT NULL DEFAULT '',
    [Style_Num] varchar(48) NOT NULL DEFAULT '',
    [Color] varchar(80) NOT NULL DEFAULT '',
    [Color_Num] varchar(48) NOT NULL DEFAULT '',
    [Units] varchar(5) NOT NULL DEFAULT '',
    [ContractPrice] float NOT NULL DEFAULT 0,
    [Cost] float NOT NULL DEFAULT 0,
    [Store] int NOT NULL DEFAULT 0,
    [InsertedBy] varchar(100) NOT NULL DEFAULT SUSER_SNAME(),
    [InsertedDateTime] datetime NULL DEFAULT GETDATE(),
    [LastChangedBy] varchar(100) NOT NULL DEFAULT '',
    [LastChangedDateTime] datetime NULL
);
GO
CREATE TRIGGER [dbo].[PM_ContractItem_Changed] ON [dbo].[PM_ContractItem] AFTER INSERT, UPDATE AS UPDATE [PM_ContractItem] SET [LastChangedDateTime]=GETDATE(), [LastChangedBy]=SUSER_SNAME() WHERE [SeqNum] IN (SELECT [SeqNum] FROM inserted)
GO
