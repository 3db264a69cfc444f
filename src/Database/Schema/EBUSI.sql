CREATE TABLE [dbo].[EBUSI] (
    [SeqNum] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [ActDesc] varchar(255) NOT NULL DEFAULT '',
    [ActNumber] varchar(255) NOT NULL DEFAULT '',
    [ActType] varchar(255) NOT NULL DEFAULT '',
    [BankName] varchar(255) NOT NULL DEFAULT '',
    [BankTR] varchar(255) NOT NULL DEFAULT '',
    [ACHAccessNumber] varchar(255) NOT NULL DEFAULT '',
    [BalancedFile] tinyint NOT NULL DEFAULT 0,
    [AccessType] int NOT NULL DEFAULT 0,
    [DataBits] int NOT NULL DEFAULT 0,
    [Parity] varchar(255) NOT NULL DEFAULT '',
    [StopBits] int NOT NULL DEFAULT 0,
    [Baud] int NOT NULL DEFAULT 0,
    [ImmDest] varchar(255) NOT NULL DEFAULT '',
    [ImmOrigin] varchar(255) NOT NULL DEFAULT '',
    [ImmDestName] varchar(255) NOT NULL DEFAULT '',
    [ImmOriginName] varchar(255) NOT NULL DEFAULT '',
    [RefCode] varchar(255) NOT NULL DEFAULT '',
    [CompanyName] varchar(255) NOT NULL DEFAULT '',
    [CompanyDescretionary] varchar(255) NOT NULL DEFAULT '',
    [CompanyID] varchar(255) NOT NULL DEFAULT '',
    [StandardEntryCode] varchar(255) NOT NULL DEFAULT '',
    [CompanyEntryDesc] varchar(255) NOT NULL DEFAULT '',
    [ACHRecSep] int NOT NULL DEFAULT 0,
    [InsertedBy] varchar(100) NOT NULL DEFAULT SUSER_SNAME(),
    [InsertedDateTime] datetime NULL DEFAULT GETDATE(),
    [LastChangedBy] varchar(100) NOT NULL DEFAULT '',
    [LastChangedDateTime] datetime NULL
);
GO
CREATE TRIGGER [dbo].[EBUSI_Changed] ON [dbo].[EBUSI] AFTER INSERT, UPDATE AS UPDATE [EBUSI] SET [LastChangedDateTime]=GETDATE(), [LastChangedBy]=SUSER_SNAME() WHERE [SeqNum] IN (SELECT [SeqNum] FROM inserted)
GO
