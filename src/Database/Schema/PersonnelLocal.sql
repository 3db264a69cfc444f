CREATE TABLE [dbo].[PersonnelLocal] (
    [SeqNum] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [PerSeqNum] int NOT NULL DEFAULT 0,
    [State_Subst] varchar(255) NOT NULL DEFAULT '',
    [Act] int NOT NULL DEFAULT 0,
    [Depend] int NOT NULL DEFAULT 0,
    [Rate] float NOT NULL DEFAULT 0,
    [Method] tinyint NOT NULL DEFAULT 0,
    [HireDate] varchar(255) NOT NULL DEFAULT '',
    [Exempt] tinyint NOT NULL DEFAULT 0,
    [Sub] tinyint NOT NULL DEFAULT 0,
    [InsertedBy] varchar(100) NOT NULL DEFAULT SUSER_SNAME(),
    [InsertedDateTime] datetime NULL DEFAULT GETDATE(),
    [LastChangedBy] varchar(100) NOT NULL DEFAULT '',
    [LastChangedDateTime] datetime NULL,
    [LocalCode] varchar(255) NOT NULL DEFAULT ''
);
GO
CREATE TRIGGER [dbo].[PersonnelLocal_Changed] ON [dbo].[PersonnelLocal] AFTER INSERT, UPDATE AS UPDATE [PersonnelLocal] SET [LastChangedDateTime]=GETDATE(), [LastChangedBy]=SUSER_SNAME() WHERE [SeqNum] IN (SELECT [SeqNum] FROM inserted)
GO
