CREATE TABLE [dbo].[GatewayImportVars] (
    [SeqNum] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [FileName] varchar(100) NOT NULL DEFAULT '',
    [UpdateCost] int NULL,
    [AddSize] int NULL,
    [CopyBuy] int NULL,
    [NoMatch] int NULL,
    [NoCost] int NULL,
    [NewInActives] int NULL,
    [Supplement] int NULL,
    [Pricing] int NULL,
    [Collection] int NULL,
    [Categories] varchar(5000) NULL,
    [Manufacturer] varchar(5000) NULL,
    [PriceMapping] varchar(5000) NULL,
    [DateofImport] varchar(255) NOT NULL DEFAULT '',
    [TimeOfImport] varchar(255) NOT NULL DEFAULT '',
    [InsertedBy] varchar(100) NOT NULL DEFAULT SUSER_SNAME(),
    [InsertedDateTime] datetime NULL DEFAULT GETDATE(),
    [LastChangedBy] varchar(100) NOT NULL DEFAULT '',
    [LastChangedDateTime] datetime NULL
);
GO
CREATE TRIGGER [dbo].[GatewayImportVars_Changed] ON [dbo].[GatewayImportVars] AFTER INSERT, UPDATE AS UPDATE [GatewayImportVars] SET [LastChangedDateTime]=GETDATE(), [LastChangedBy]=SUSER_SNAME() WHERE [SeqNum] IN (SELECT [SeqNum] FROM inserted)
GO
