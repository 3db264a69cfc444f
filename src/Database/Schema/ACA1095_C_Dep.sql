CREATE TABLE [dbo].[ACA1095_C_Dep] (
    [SeqNum] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [PerSeqNum] int NOT NULL DEFAULT 0,
    [FirstName] varchar(255) NOT NULL DEFAULT '',
    [LastName] varchar(255) NOT NULL DEFAULT '',
    [SS_Number] varchar(255) NOT NULL DEFAULT '',
    [DOB] varchar(255) NOT NULL DEFAULT '',
    [All12Months] tinyint NOT NULL DEFAULT 0,
    [January] tinyint NOT NULL DEFAULT 0,
    [February] tinyint NOT NULL DEFAULT 0,
    [March] tinyint NOT NULL DEFAULT 0,
    [April] tinyint NOT NULL DEFAULT 0,
    [May] tinyint NOT NULL DEFAULT 0,
    [June] tinyint NOT NULL DEFAULT 0,
    [July] tinyint NOT NULL DEFAULT 0,
    [August] tinyint NOT NULL DEFAULT 0,
    [September] tinyint NOT NULL DEFAULT 0,
    [October] tinyint NOT NULL DEFAULT 0,
    [November] tinyint NOT NULL DEFAULT 0,
    [December] tinyint NOT NULL DEFAULT 0,
    [InsertedBy] varchar(100) NOT NULL DEFAULT SUSER_SNAME(),
    [InsertedDateTime] datetime NULL DEFAULT GETDATE(),
    [LastChangedBy] varchar(100) NOT NULL DEFAULT '',
    [LastChangedDateTime] datetime NULL
);
GO
CREATE TRIGGER [dbo].[ACA1095_C_Dep_Changed] ON [dbo].[ACA1095_C_Dep] AFTER INSERT, UPDATE AS UPDATE [ACA1095_C_Dep] SET [LastChangedDateTime]=GETDATE(), [LastChangedBy]=SUSER_SNAME() WHERE [SeqNum] IN (SELECT [SeqNum] FROM inserted)
GO
