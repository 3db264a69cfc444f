CREATE TABLE [dbo].[CMWFSET] (
    [WFSetID] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [DateCreated] varchar(8) NOT NULL DEFAULT '',
    [TimeCreated] varchar(8) NOT NULL DEFAULT '',
    [CreatedBy] varchar(100) NOT NULL DEFAULT '',
    [DateEdited] varchar(8) NOT NULL DEFAULT '',
    [TimeEdited] varchar(8) NOT NULL DEFAULT '',
    [EditedBy] varchar(100) NOT NULL DEFAULT '',
    [Status] tinyint NOT NULL DEFAULT 0,
    [RelatedTable] tinyint NOT NULL DEFAULT 0,
    [RelatedTableType] varchar(50) NOT NULL DEFAULT '',
    [RecordSpecificTable] tinyint NOT NULL DEFAULT 0,
    [RecordSpecificID] int NOT NULL DEFAULT 0,
    [State] varchar(2) NOT NULL DEFAULT '',
    [ActionType] varchar(25) NOT NULL DEFAULT '',
    [Action] varchar(50) NOT NULL DEFAULT '',
    [ReportID] int NOT NULL DEFAULT 0,
    [LeadDateToUse] tinyint NOT NULL DEFAULT 0,
    [LeadDays] int NOT NULL DEFAULT 0,
    [AssignedTo] varchar(100) NOT NULL DEFAULT '',
    [AttachFile] varchar(500) NOT NULL DEFAULT '',
    [Details] varchar(500) NOT NULL DEFAULT '',
    [OutcomeRecordType] varchar(50) NOT NULL DEFAULT '',
    [AutoGenerate] tinyint NOT NULL DEFAULT 0,
    [InsertedBy] varchar(100) NOT NULL DEFAULT SUSER_SNAME(),
    [InsertedDateTime] datetime NULL DEFAULT GETDATE(),
    [LastChangedBy] varchar(100) NOT NULL DEFAULT '',
    [LastChangedDateTime] datetime NULL
);
GO
CREATE TRIGGER [dbo].[CMWFSET_Changed] ON [dbo].[CMWFSET] AFTER INSERT, UPDATE AS UPDATE [CMWFSET] SET [LastChangedDateTime]=GETDATE(), [LastChangedBy]=SUSER_SNAME() WHERE [WFSetID] IN (SELECT [WFSetID] FROM inserted)
GO
