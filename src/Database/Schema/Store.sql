CREATE TABLE [dbo].[Store] (
    [SeqNum] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [Store] int NOT NULL DEFAULT 0,
    [StoreName] varchar(30) NOT NULL DEFAULT '',
    [Address1] varchar(30) NOT NULL DEFAULT '',
    [Address2] varchar(30) NOT NULL DEFAULT '',
    [City] varchar(30) NOT NULL DEFAULT '',
    [State] varchar(5) NOT NULL DEFAULT '',
    [Zip] varchar(10) NOT NULL DEFAULT '',
    [County] varchar(20) NOT NULL DEFAULT '',
    [Telephone] varchar(12) NOT NULL DEFAULT '',
    [Fax] varchar(12) NOT NULL DEFAULT '',
    [Modem] varchar(12) NOT NULL DEFAULT '',
    [TaxMethod] varchar(1) NOT NULL DEFAULT '',
    [SalesTaxBase] varchar(1) NOT NULL DEFAULT '',
    [SalesTaxPerc] float NOT NULL DEFAULT 0,
    [UseTaxPerc] float NOT NULL DEFAULT 0,
    [MiscTaxBase] varchar(1) NOT NULL DEFAULT '',
    [MiscTaxPerc] float NOT NULL DEFAULT 0,
    [PayTaxWhen] varchar(1) NOT NULL DEFAULT '',
    [TaxCode] varchar(10) NOT NULL DEFAULT '',
    [Division] varchar(10) NOT NULL DEFAULT '',
    [CheckDuplicate] tinyint NOT NULL DEFAULT 0,
    [RequireStyles] tinyint NOT NULL DEFAULT 0,
    [Mp2Site] varchar(10) NOT NULL DEFAULT '',
    [InActive] tinyint NOT NULL DEFAULT 0,
    [WriteOff] tinyint NOT NULL DEFAULT 0,
    [InvoicePrefix] varchar(3) NOT NULL DEFAULT '',
    [QuotePrefix] varchar(3) NOT NULL DEFAULT '',
    [BidproPrefix] varchar(3) NOT NULL DEFAULT '',
    [XMemberNumber] varchar(20) NOT NULL DEFAULT '',
    [MerID] varchar(50) NOT NULL DEFAULT '',
    [MerUserName] varchar(50) NOT NULL DEFAULT '',
    [MerPW] varchar(50) NOT NULL DEFAULT '',
    [QRCodeFile] varchar(255) NULL,
    [InsertedBy] varchar(100) NOT NULL DEFAULT SUSER_SNAME(),
    [InsertedDateTime] datetime NULL DEFAULT GETDATE(),
    [LastChangedBy] varchar(100) NOT NULL DEFAULT '',
    [LastChangedDateTime] datetime NULL
);
GO
CREATE TRIGGER [dbo].[Store_Changed] ON [dbo].[Store] AFTER INSERT, UPDATE AS UPDATE [Store] SET [LastChangedDateTime]=GETDATE(), [LastChangedBy]=SUSER_SNAME() WHERE [SeqNum] IN (SELECT [SeqNum] FROM inserted)
GO
-- Store numbers are unique: the library keys its store lists by number.
CREATE UNIQUE INDEX [IX_Store_Store] ON [dbo].[Store] ([Store])
GO
