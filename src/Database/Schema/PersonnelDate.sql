CREATE TABLE [dbo].[PersonnelDate] (
    [SeqNum] int NOT NULL DEFAULT 0,
    [TerminateDate] varchar(255) NOT NULL DEFAULT '',
    [BirthDate] varchar(255) NOT NULL DEFAULT '',
    [UserDate1] varchar(255) NOT NULL DEFAULT '',
    [UserDate2] varchar(255) NOT NULL DEFAULT '',
    [UserDate3] varchar(255) NOT NULL DEFAULT '',
    [UserDate4] varchar(255) NOT NULL DEFAULT '',
    [UserDate5] varchar(255) NOT NULL DEFAULT '',
    [ContractorLic] varchar(30) NOT NULL DEFAULT '',
    [ContractorLicBegin] varchar(255) NOT NULL DEFAULT '',
    [ContractorLicEnd] varchar(255) NOT NULL DEFAULT '',
    [SpecialtyLic] varchar(30) NOT NULL DEFAULT '',
    [SpecialtyLicBegin] varchar(255) NOT NULL DEFAULT '',
    [SpecialtyLicEnd] varchar(255) NOT NULL DEFAULT '',
    [SelfInsCert] varchar(30) NOT NULL DEFAULT '',
    [SelfInsCertBegin] varchar(255) NOT NULL DEFAULT '',
    [SelfInsCertEnd] varchar(255) NOT NULL DEFAULT '',
    [WorkCompPolicy] varchar(30) NOT NULL DEFAULT '',
    [WorkCompPolicyBegin] varchar(255) NOT NULL DEFAULT '',
    [WorkCompPolicyEnd] varchar(255) NOT NULL DEFAULT '',
    [InsertedBy] varchar(100) NOT NULL DEFAULT SUSER_SNAME(),
    [InsertedDateTime] datetime NULL DEFAULT GETDATE(),
    [LastChangedBy] varchar(100) NOT NULL DEFAULT '',
    [LastChangedDateTime] datetime NULL,
    [SysID] int IDENTITY(1,1) NOT NULL PRIMARY KEY
);
GO
CREATE TRIGGER [dbo].[PersonnelDate_Changed] ON [dbo].[PersonnelDate] AFTER INSERT, UPDATE AS UPDATE [PersonnelDate] SET [LastChangedDateTime]=GETDATE(), [LastChangedBy]=SUSER_SNAME() WHERE [SysID] IN (SELECT [SysID] FROM inserted)
GO
