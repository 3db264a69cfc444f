CREATE TABLE [dbo].[SampCustomer] (
    [SeqNum] int NOT NULL PRIMARY KEY DEFAULT 0,
    [CustSeqNum] int NOT NULL DEFAULT 0,
    [Name] varchar(255) NOT NULL DEFAULT '',
    [Address] varchar(255) NULL,
    [Addr2] varchar(255) NULL,
    [City] varchar(255) NULL,
    [State] varchar(255) NOT NULL DEFAULT '',
    [Zip] varchar(255) NULL,
    [Phone] varchar(255) NULL,
    [Salesman] varchar(255) NOT NULL DEFAULT '',
    [InsertedBy] varchar(100) NOT NULL DEFAULT SUSER_SNAME(),
    [InsertedDateTime] datetime NULL DEFAULT GETDATE(),
    [LastChangedBy] varchar(100) NOT NULL DEFAULT '',
    [LastChangedDateTime] datetime NULL
);
GO
CREATE TRIGGER [dbo].[SampCustomer_Changed] ON [dbo].[SampCustomer] AFTER INSERT, UPDATE AS UPDATE [SampCustomer] SET [LastChangedDateTime]=GETDATE(), [LastChangedBy]=SUSER_SNAME() WHERE [SeqNum] IN (SELECT [SeqNum] FROM inserted)
GO
