CREATE TABLE [dbo].[ProvSkills] (
    [SeqNum] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [Inactive] tinyint NOT NULL DEFAULT 0,
    [StoreCode] int NOT NULL DEFAULT 0,
    [PrCode] varchar(2) NOT NULL DEFAULT '',
    [Type] tinyint NOT NULL DEFAULT 0,
    [SkillLevel] varchar(50) NOT NULL DEFAULT '',
    [SkillCode] varchar(30) NOT NULL DEFAULT '',
    [Description] varchar(50) NOT NULL DEFAULT '',
    [UnionCode] varchar(30) NOT NULL DEFAULT '',
    [UnionLocal] varchar(50) NOT NULL DEFAULT '',
    [Seniority] varchar(50) NOT NULL DEFAULT '',
    [BasePrcnt] float NOT NULL DEFAULT 0,
    [FringePrcnt] float NOT NULL DEFAULT 0,
    [InsertedBy] varchar(100) NOT NULL DEFAULT SUSER_SNAME(),
    [InsertedDateTime] datetime NULL DEFAULT GETDATE(),
    [LastChangedBy] varchar(100) NOT NULL DEFAULT '',
    [LastChangedDateTime] datetime NULL
);
GO
CREATE TRIGGER [dbo].[ProvSkills_Changed] ON [dbo].[ProvSkills] AFTER INSERT, UPDATE AS UPDATE [ProvSkills] SET [LastChangedDateTime]=GETDATE(), [LastChangedBy]=SUSER_SNAME() WHERE [SeqNum] IN (SELECT [SeqNum] FROM inserted)
GO
