CREATE TABLE [dbo].[TaxFormAP] (
    [SeqNum] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [Supplier] varchar(80) NOT NULL DEFAULT '',
    [TaxID] varchar(11) NOT NULL DEFAULT '',
    [Gross] float NOT NULL DEFAULT 0,
    [TypeOf1099] tinyint NOT NULL DEFAULT 0,
    [InsertedBy] varchar(100) NOT NULL DEFAULT SUSER_SNAME(),
    [InsertedDateTime] datetime NULL DEFAULT GETDATE(),
    [LastChangedBy] varchar(100) NOT NULL DEFAULT '',
    [LastChangedDateTime] datetime NULL
);
GO
CREATE TRIGGER [dbo].[TaxFormAP_Changed] ON [dbo].[TaxFormAP] AFTER INSERT, UPDATE AS UPDATE [TaxFormAP] SET [LastChangedDateTime]=GETDATE(), [LastChangedBy]=SUSER_SNAME() WHERE [SeqNum] IN (SELECT [SeqNum] FROM inserted)
GO
