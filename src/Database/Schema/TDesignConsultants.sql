CREATE TABLE [dbo].[TDesignConsultants] (
    [DesignConsultantID] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [DesignConsultant] varchar(255) NOT NULL DEFAULT '',
    [Unused] char(1) NOT NULL DEFAULT '',
    [InsertedBy] varchar(100) NOT NULL DEFAULT SUSER_SNAME(),
    [InsertedDateTime] datetime NULL DEFAULT GETDATE(),
    [LastChangedBy] varchar(100) NOT NULL DEFAULT '',
    [LastChangedDateTime] datetime NULL
);
GO
CREATE TRIGGER [dbo].[TDesignConsultants_Changed] ON [dbo].[TDesignConsultants] AFTER INSERT, UPDATE AS UPDATE [TDesignConsultants] SET [LastChangedDateTime]=GETDATE(), [LastChangedBy]=SUSER_SNAME() WHERE [DesignConsultantID] IN (SELECT [DesignConsultantID] FROM inserted)
GO
