CREATE TABLE [dbo].[ESetup] (
    [BusName] varchar(255) NOT NULL DEFAULT '',
    [TaxID] varchar(255) NOT NULL DEFAULT '',
    [ACHName] varchar(255) NOT NULL DEFAULT '',
    [ACHTR] varchar(255) NOT NULL DEFAULT '',
    [AchCtlr] varchar(255) NOT NULL DEFAULT '',
    [ACHRecSep] int NOT NULL DEFAULT 0,
    [Password] varchar(255) NOT NULL DEFAULT '',
    [InsertedBy] varchar(100) NOT NULL DEFAULT SUSER_SNAME(),
    [InsertedDateTime] datetime NULL DEFAULT GETDATE(),
    [LastChangedBy] varchar(100) NOT NULL DEFAULT '',
    [LastChangedDateTime] datetime NULL,
    [SeqNum] int NOT NULL PRIMARY KEY DEFAULT 0
);
GO
CREATE TRIGGER [dbo].[ESetup_Changed] ON [dbo].[ESetup] AFTER INSERT, UPDATE AS UPDATE [ESetup] SET [LastChangedDateTime]=GETDATE(), [LastChangedBy]=SUSER_SNAME() WHERE [SeqNum] IN (SELECT [SeqNum] FROM inserted)
GO
