CREATE TABLE [dbo].[XCRWCAP] (
    [CrewCapID] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [CrewName] char(30) NOT NULL DEFAULT '',
    [MaterialType] char(30) NOT NULL DEFAULT '',
    [SkillLevel] char(30) NOT NULL DEFAULT '',
    [DailyLimit] float NOT NULL DEFAULT 0,
    [DailyJobs] float NOT NULL DEFAULT 0,
    [Unused] varchar(19) NOT NULL DEFAULT '',
    [InsertedBy] varchar(100) NOT NULL DEFAULT SUSER_SNAME(),
    [InsertedDateTime] datetime NULL DEFAULT GETDATE(),
    [LastChangedBy] varchar(100) NOT NULL DEFAULT '',
    [LastChangedDateTime] datetime NULL
);
GO
CREATE TRIGGER [dbo].[XCRWCAP_Changed] ON [dbo].[XCRWCAP] AFTER INSERT, UPDATE AS UPDATE [XCRWCAP] SET [LastChangedDateTime]=GETDATE(), [LastChangedBy]=SUSER_SNAME() WHERE [CrewCapID] IN (SELECT [CrewCapID] FROM inserted)
GO
