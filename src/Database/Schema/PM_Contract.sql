-- Property-management contracts: a company's contract for a property, its dates and managers.
CREATE TABLE [dbo].[PM_Contract] (
    [SeqNum] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [CompanySeqNum] int NOT NULL DEFAULT 0,
    [PropertySeqNum] int NOT NULL DEFAULT 0,
    [Inactive] bit NOT NULL DEFAULT 0,
    [StartDate] varchar(8) NOT NULL DEFAULT '',
    [ExpirationDate] varchar(8) NOT NULL DEFAULT '',
    [Maintenance_Manager] varchar(50) NOT NULL DEFAULT '',
    [Property_Manager] varchar(50) NOT NULL DEFAULT '',
    [Regional_Manager] varchar(50) NOT NULL DEFAULT '',
    [Notes] varchar(max) NOT NULL DEFAULT '',
    [InsertedBy] varchar(100) NOT NULL DEFAULT SUSER_SNAME(),
    [InsertedDateTime] datetime NULL DEFAULT GETDATE(),
    [LastChangedBy] varchar(100) NOT NULL DEFAULT '',
    [LastChangedDateTime] datetime NULL
);
GO
CREATE TRIGGER [dbo].[PM_Contract_Changed] ON [dbo].[PM_Contract] AFTER INSERT, UPDATE AS UPDATE [PM_Contract] SET [LastChangedDateTime]=GETDATE(), [LastChangedBy]=SUSER_SNAME() WHERE [SeqNum] IN (SELECT [SeqNum] FROM inserted)
GO
