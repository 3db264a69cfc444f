CREATE TABLE [dbo].[TaxForm1099NEC] (
    [SeqNum] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [RecipientsTaxId] varchar(255) NOT NULL DEFAULT '',
    [FirstName] varchar(255) NOT NULL DEFAULT '',
    [LastName] varchar(255) NOT NULL DEFAULT '',
    [Suffix] varchar(255) NOT NULL DEFAULT '',
    [Address1] varchar(255) NOT NULL DEFAULT '',
    [Address2] varchar(255) NOT NULL DEFAULT '',
    [City] varchar(255) NOT NULL DEFAULT '',
    [State] varchar(255) NOT NULL DEFAULT '',
    [Zip] varchar(255) NOT NULL DEFAULT '',
    [ZipExt] varchar(255) NOT NULL DEFAULT '',
    [IsFATCAFiling] tinyint NOT NULL DEFAULT 0,
    [Is2ndTIN] tinyint NOT NULL DEFAULT 0,
    [AccountNumber] varchar(255) NOT NULL DEFAULT '',
    [NonEmployeeCompensation] float NOT NULL DEFAULT 0,
    [FederalIncomeTaxWithheld] float NOT NULL DEFAULT 0,
    [State1Abbreviation] varchar(255) NOT NULL DEFAULT '',
    [State1EmployerIdNumber] varchar(255) NOT NULL DEFAULT '',
    [State1Wages] float NOT NULL DEFAULT 0,
    [State1IncomeTax] float NOT NULL DEFAULT 0,
    [State2Abbreviation] varchar(255) NOT NULL DEFAULT '',
    [State2EmployerIdNumber] varchar(255) NOT NULL DEFAULT '',
    [State2Wages] float NOT NULL DEFAULT 0,
    [State2IncomeTax] float NOT NULL DEFAULT 0,
    [InsertedBy] varchar(100) NOT NULL DEFAULT SUSER_SNAME(),
    [InsertedDateTime] datetime NULL DEFAULT GETDATE(),
    [LastChangedBy] varchar(100) NOT NULL DEFAULT '',
    [LastChangedDateTime] datetime NULL
);
GO
CREATE TRIGGER [dbo].[TaxForm1099NEC_Changed] ON [dbo].[TaxForm1099NEC] AFTER INSERT, UPDATE AS UPDATE [TaxForm1099NEC] SET [LastChangedDateTime]=GETDATE(), [LastChangedBy]=SUSER_SNAME() WHERE [SeqNum] IN (SELECT [SeqNum] FROM inserted)
GO
