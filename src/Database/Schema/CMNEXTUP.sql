CREATE TABLE [dbo].[CMNEXTUP] (
    [NextUpID] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [DateCreated] varchar(8) NOT NULL DEFAULT '',
    [CreatedBy] varchar(100) NOT NULL DEFAULT '',
    [Status] tinyint NOT NULL DEFAULT 0,
    [LocationID] int NOT NULL DEFAULT 0,
    [Salesperson] varchar(25) NOT NULL DEFAULT '',
    [CurrentPlace] int NOT NULL DEFAULT 0,
    [ResumePlace] int NOT NULL DEFAULT 0,
    [ResumePlace2] varchar(25) NOT NULL DEFAULT '',
    [InsertedBy] varchar(100) NOT NULL DEFAULT SUSER_SNAME(),
    [InsertedDateTime] datetime NULL DEFAULT GETDATE(),
    [LastChangedBy] varchar(100) NOT NULL DEFAULT '',
    [LastChangedDateTime] datetime NULL
);
GO
CREATE TRIGGER [dbo].[CMNEXTUP_Changed] ON [dbo].[CMNEXTUP] AFTER INSERT, UPDATE AS UPDATE [CMNEXTUP] SET [LastChangedDateTime]=GETDATE(), [LastChangedBy]=SUSER_SNAME() WHERE [NextUpID] IN (SELECT [NextUpID] FROM inserted)
GO
