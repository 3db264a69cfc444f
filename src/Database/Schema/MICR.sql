CREATE TABLE [dbo].[MICR] (
    [SeqNum] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [ActCode] varchar(6) NOT NULL DEFAULT '',
    [Micr] varchar(60) NOT NULL DEFAULT '',
    [ActType] tinyint NOT NULL DEFAULT 0,
    [BankName] varchar(30) NOT NULL DEFAULT '',
    [Frac_Routing] varchar(12) NOT NULL DEFAULT '',
    [InsertedBy] varchar(100) NOT NULL DEFAULT SUSER_SNAME(),
    [InsertedDateTime] datetime NULL DEFAULT GETDATE(),
    [LastChangedBy] varchar(100) NOT NULL DEFAULT '',
    [LastChangedDateTime] datetime NULL
);
GO
CREATE TRIGGER [dbo].[MICR_Changed] ON [dbo].[MICR] AFTER INSERT, UPDATE AS UPDATE [MICR] SET [LastChangedDateTime]=GETDATE(), [LastChangedBy]=SUSER_SNAME() WHERE [SeqNum] IN (SELECT [SeqNum] FROM inserted)
GO
