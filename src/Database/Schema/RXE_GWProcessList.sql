CREATE TABLE [dbo].[RXE_GWProcessList] (
    [SeqNum] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [PackageNumber] varchar(255) NOT NULL DEFAULT '',
    [PackageName] varchar(255) NOT NULL DEFAULT '',
    [PkgSettingsSeqNum] int NOT NULL DEFAULT 0,
    [FilePath] varchar(255) NOT NULL DEFAULT '',
    [Processed] tinyint NOT NULL DEFAULT 0,
    [Status] varchar(255) NOT NULL DEFAULT '',
    [ProcessCount] int NOT NULL DEFAULT 0,
    [TotalCount] int NOT NULL DEFAULT 0,
    [Delta] tinyint NOT NULL DEFAULT 0,
    [DLStartDT] datetime NULL,
    [DLCompleteDT] datetime NULL,
    [ImportCompleteDT] datetime NULL,
    [GWFileName] varchar(255) NOT NULL DEFAULT '',
    [GuidSeqNum] int NOT NULL DEFAULT 0,
    [ImportStartDT] datetime NULL,
    [InsertedBy] varchar(100) NOT NULL DEFAULT SUSER_SNAME(),
    [InsertedDateTime] datetime NULL DEFAULT GETDATE(),
    [LastChangedBy] varchar(100) NOT NULL DEFAULT '',
    [LastChangedDateTime] datetime NULL
);
GO
CREATE TRIGGER [dbo].[RXE_GWProcessList_Changed] ON [dbo].[RXE_GWProcessList] AFTER INSERT, UPDATE AS UPDATE [RXE_GWProcessList] SET [LastChangedDateTime]=GETDATE(), [LastChangedBy]=SUSER_SNAME() WHERE [SeqNum] IN (SELECT [SeqNum] FROM inserted)
GO
