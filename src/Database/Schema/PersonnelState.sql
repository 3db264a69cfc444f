CREATE TABLE [dbo].[PersonnelState] (
    [SeqNum] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [PerSeqNum] int NOT NULL DEFAULT 0,
    [State_Subst] varchar(3) NOT NULL DEFAULT '',
    [Act] int NOT NULL DEFAULT 0,
    [Depend] int NOT NULL DEFAULT 0,
    [Rate] float NOT NULL DEFAULT 0,
    [Method] tinyint NOT NULL DEFAULT 0,
    [HireDate] varchar(8) NOT NULL DEFAULT '',
    [Exempt] tinyint NOT NULL DEFAULT 0,
    [Sub] tinyint NOT NULL DEFAULT 0,
    [InsertedBy] varchar(100) NOT NULL DEFAULT SUSER_SNAME(),
    [InsertedDateTime] datetime NULL DEFAULT GETDATE(),
    [LastChangedBy] varchar(100) NOT NULL DEFAULT '',
    [LastChangedDateTime] datetime NULL,
    [Allowances] int NOT NULL DEFAULT 0
);
GO
CREATE TRIGGER [dbo].[PersonnelState_Changed] ON [dbo].[PersonnelState] AFTER INSERT, UPDATE AS UPDATE [PersonnelState] SET [LastChangedDateTime]=GETDATE(), [LastChangedBy]=SUSER_SNAME() WHERE [SeqNum] IN (SELECT [SeqNum] FROM inserted)
GO
