CREATE TABLE [dbo].[UK_Country] (
    [SeqNum] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [Country] varchar(255) NOT NULL DEFAULT '',
    [UseTaxPerc] float NOT NULL DEFAULT 0,
    [SalesTaxPerc] float NOT NULL DEFAULT 0,
    [MiscTaxPerc] float NOT NULL DEFAULT 0,
    [TaxMethod] char(1) NOT NULL DEFAULT '',
    [SalesTaxBase] char(1) NOT NULL DEFAULT '',
    [MiscTaxBase] char(1) NOT NULL DEFAULT '',
    [ZipCode] varchar(255) NOT NULL DEFAULT '',
    [PayTaxWhen] char(1) NOT NULL DEFAULT '',
    [InsertedBy] varchar(100) NOT NULL DEFAULT SUSER_SNAME(),
    [InsertedDateTime] datetime NULL DEFAULT GETDATE(),
    [LastChangedBy] varchar(100) NOT NULL DEFAULT '',
    [LastChangedDateTime] datetime NULL
);
GO
CREATE TRIGGER [dbo].[UK_Country_Changed] ON [dbo].[UK_Country] AFTER INSERT, UPDATE AS UPDATE [UK_Country] SET [LastChangedDateTime]=GETDATE(), [LastChangedBy]=SUSER_SNAME() WHERE [SeqNum] IN (SELECT [SeqNum] FROM inserted)
GO
