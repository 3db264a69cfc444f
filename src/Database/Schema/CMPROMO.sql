CREATE TABLE [dbo].[CMPROMO] (
    [PromoID] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [DateCreated] varchar(255) NOT NULL DEFAULT '',
    [CreatedBy] varchar(255) NOT NULL DEFAULT '',
    [DateEdited] varchar(255) NOT NULL DEFAULT '',
    [EditedBy] varchar(255) NOT NULL DEFAULT '',
    [Status] tinyint NOT NULL DEFAULT 0,
    [Description] varchar(255) NOT NULL DEFAULT '',
    [Details] varchar(255) NOT NULL DEFAULT '',
    [StartDate] varchar(255) NOT NULL DEFAULT '',
    [EndDate] varchar(255) NOT NULL DEFAULT '',
    [InsertedBy] varchar(100) NOT NULL DEFAULT SUSER_SNAME(),
    [InsertedDateTime] datetime NULL DEFAULT GETDATE(),
    [LastChangedBy] varchar(100) NOT NULL DEFAULT '',
    [LastChangedDateTime] datetime NULL
);
GO
CREATE TRIGGER [dbo].[CMPROMO_Changed] ON [dbo].[CMPROMO] AFTER INSERT, UPDATE AS UPDATE [CMPROMO] SET [LastChangedDateTime]=GETDATE(), [LastChangedBy]=SUSER_SNAME() WHERE [PromoID] IN (SELECT [PromoID] FROM inserted)
GO
