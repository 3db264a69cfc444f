CREATE TABLE [dbo].[XCRWCNT] (
    [ContactID] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [CrewName] varchar(255) NOT NULL DEFAULT '',
    [MainContact] tinyint NOT NULL DEFAULT 0,
    [FirstName] varchar(255) NOT NULL DEFAULT '',
    [LastName] varchar(255) NOT NULL DEFAULT '',
    [Title] varchar(255) NOT NULL DEFAULT '',
    [Telephone] varchar(255) NOT NULL DEFAULT '',
    [Mobile] varchar(255) NOT NULL DEFAULT '',
    [Unused] varchar(255) NOT NULL DEFAULT '',
    [InsertedBy] varchar(100) NOT NULL DEFAULT SUSER_SNAME(),
    [InsertedDateTime] datetime NULL DEFAULT GETDATE(),
    [LastChangedBy] varchar(100) NOT NULL DEFAULT '',
    [LastChangedDateTime] datetime NULL
);
GO
CREATE TRIGGER [dbo].[XCRWCNT_Changed] ON [dbo].[XCRWCNT] AFTER INSERT, UPDATE AS UPDATE [XCRWCNT] SET [LastChangedDateTime]=GETDATE(), [LastChangedBy]=SUSER_SNAME() WHERE [ContactID] IN (SELECT [ContactID] FROM inserted)
GO
