CREATE TABLE [dbo].[Certification] (
    [SeqNum] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [CertificationType] int NOT NULL DEFAULT 0,
    [FileCode] int NOT NULL DEFAULT 0,
    [ExpirationDate] varchar(255) NOT NULL DEFAULT '',
    [CertificateNumber] varchar(60) NOT NULL DEFAULT '',
    [CustomerSeqNum] int NOT NULL DEFAULT 0,
    [InsertedBy] varchar(100) NOT NULL DEFAULT SUSER_SNAME(),
    [InsertedDateTime] datetime NULL DEFAULT GETDATE(),
    [LastChangedBy] varchar(100) NOT NULL DEFAULT '',
    [LastChangedDateTime] datetime NULL,
    [CustShipSeqNum] int NOT NULL DEFAULT 0
);
GO
CREATE TRIGGER [dbo].[Certification_Changed] ON [dbo].[Certification] AFTER INSERT, UPDATE AS UPDATE [Certification] SET [LastChangedDateTime]=GETDATE(), [LastChangedBy]=SUSER_SNAME() WHERE [SeqNum] IN (SELECT [SeqNum] FROM inserted)
GO
