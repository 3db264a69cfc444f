CREATE TABLE [dbo].[ExtraComm] (
    [SeqNum] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [Name] varchar(255) NOT NULL DEFAULT '',
    [RoleSeqNum] int NOT NULL DEFAULT 0,
    [Source] varchar(255) NOT NULL DEFAULT '',
    [Comm_Schd] int NOT NULL DEFAULT 0,
    [Tele1] varchar(255) NULL,
    [Tele2] varchar(255) NULL,
    [Tele3] varchar(255) NULL,
    [Tele4] varchar(255) NULL,
    [EMail] varchar(255) NULL,
    [Inactive] tinyint NOT NULL DEFAULT 0,
    [InsertedBy] varchar(100) NOT NULL DEFAULT SUSER_SNAME(),
    [InsertedDateTime] datetime NULL DEFAULT GETDATE(),
    [LastChangedBy] varchar(100) NOT NULL DEFAULT '',
    [LastChangedDateTime] datetime NULL
);
GO
CREATE TRIGGER [dbo].[ExtraComm_Changed] ON [dbo].[ExtraComm] AFTER INSERT, UPDATE AS UPDATE [ExtraComm] SET [LastChangedDateTime]=GETDATE(), [LastChangedBy]=SUSER_SNAME() WHERE [SeqNum] IN (SELECT [SeqNum] FROM inserted)
GO
