CREATE TABLE [dbo].[XSKILLS] (
    [SkillLevel] char(30) NOT NULL DEFAULT '',
    [Unused] varchar(19) NOT NULL DEFAULT '',
    [InsertedBy] varchar(100) NOT NULL DEFAULT SUSER_SNAME(),
    [InsertedDateTime] datetime NULL DEFAULT GETDATE(),
    [LastChangedBy] varchar(100) NOT NULL DEFAULT '',
    [LastChangedDateTime] datetime NULL,
    [SeqNum] int IDENTITY(1,1) NOT NULL PRIMARY KEY
);
GO
CREATE TRIGGER [dbo].[XSKILLS_Changed] ON [dbo].[XSKILLS] AFTER INSERT, UPDATE AS UPDATE [XSKILLS] SET [LastChangedDateTime]=GETDATE(), [LastChangedBy]=SUSER_SNAME() WHERE [SeqNum] IN (SELECT [SeqNum] FROM inserted)
GO
