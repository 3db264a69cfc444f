CREATE TABLE [dbo].[County] (
    [SeqNum] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [City_Code] varchar(1) NOT NULL DEFAULT '',
    [Job_City] varchar(30) NOT NULL DEFAULT '',
    [Job_State] varchar(5) NOT NULL DEFAULT '',
    [Job_County] varchar(30) NOT NULL DEFAULT '',
    [UseTaxPerc] float NOT NULL DEFAULT 0,
    [SalesTaxPerc] float NOT NULL DEFAULT 0,
    [MiscTaxPerc] float NOT NULL DEFAULT 0,
    [TaxMethod] varchar(1) NOT NULL DEFAULT '',
    [SalesTaxBase] varchar(1) NOT NULL DEFAULT '',
    [MiscTaxBase] varchar(1) NOT NULL DEFAULT '',
    [ZipCode] varchar(10) NOT NULL DEFAULT '',
    [PayTaxWhen] varchar(1) NOT NULL DEFAULT '',
    [TaxCode] varchar(1) NOT NULL DEFAULT '',
    [LicenseExpDate] varchar(8) NOT NULL DEFAULT '',
    [InsertedBy] varchar(100) NOT NULL DEFAULT SUSER_SNAME(),
    [InsertedDateTime] datetime NULL DEFAULT GETDATE(),
    [LastChangedBy] varchar(100) NOT NULL DEFAULT '',
    [LastChangedDateTime] datetime NULL
);
GO
CREATE TRIGGER [dbo].[County_Changed] ON [dbo].[County] AFTER INSERT, UPDATE AS UPDATE [County] SET [LastChangedDateTime]=GETDATE(), [LastChangedBy]=SUSER_SNAME() WHERE [SeqNum] IN (SELECT [SeqNum] FROM inserted)
GO
