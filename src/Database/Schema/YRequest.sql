CREATE TABLE [dbo].[YRequest] (
    [RequestID] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [HomeBuyerID] int NOT NULL DEFAULT 0,
    [Type] varchar(1) NOT NULL DEFAULT '',
    [Description] varchar(30) NOT NULL DEFAULT '',
    [AreaID] int NOT NULL DEFAULT 0,
    [CategoryID] int NOT NULL DEFAULT 0,
    [DateEntered] varchar(255) NOT NULL DEFAULT '',
    [DateDue] varchar(255) NOT NULL DEFAULT '',
    [DateCompleted] varchar(255) NOT NULL DEFAULT '',
    [Estimator] varchar(50) NOT NULL DEFAULT '',
    [DisclaimerRequired] tinyint NOT NULL DEFAULT 0,
    [Completed] tinyint NOT NULL DEFAULT 0,
    [Accepted] tinyint NOT NULL DEFAULT 0,
    [Note] varchar(200) NOT NULL DEFAULT '',
    [AddOn] tinyint NOT NULL DEFAULT 0,
    [TimeEntered] varchar(255) NOT NULL DEFAULT '',
    [TimeDue] varchar(255) NOT NULL DEFAULT '',
    [TimeCompleted] varchar(255) NOT NULL DEFAULT '',
    [Elevation] varchar(20) NOT NULL DEFAULT '',
    [JobNumber] varchar(20) NOT NULL DEFAULT '',
    [Area] varchar(50) NOT NULL DEFAULT '',
    [Category] varchar(50) NOT NULL DEFAULT '',
    [ScenarioNum] tinyint NOT NULL DEFAULT 0,
    [InsertedBy] varchar(100) NOT NULL DEFAULT SUSER_SNAME(),
    [InsertedDateTime] datetime NULL DEFAULT GETDATE(),
    [LastChangedBy] varchar(100) NOT NULL DEFAULT '',
    [LastChangedDateTime] datetime NULL
);
GO
CREATE TRIGGER [dbo].[YRequest_Changed] ON [dbo].[YRequest] AFTER INSERT, UPDATE AS UPDATE [YRequest] SET [LastChangedDateTime]=GETDATE(), [LastChangedBy]=SUSER_SNAME() WHERE [RequestID] IN (SELECT [RequestID] FROM inserted)
GO
