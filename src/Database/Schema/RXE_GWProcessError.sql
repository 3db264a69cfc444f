CREATE TABLE [dbo].[RXE_GWProcessError] (
    [SeqNum] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [PackageNumber] varchar(255) NOT NULL DEFAULT '',
    [Process_DateTime] datetime NULL,
    [Location] varchar(100) NOT NULL DEFAULT '',
    [Details] varchar(1000) NOT NULL DEFAULT '',
    [JobNumber] varchar(255) NOT NULL DEFAULT '',
    [ReportToCCA] bit NOT NULL DEFAULT 0,
    [ProcessListSeqNum] int NOT NULL DEFAULT 0,
    [InsertedBy] varchar(100) NOT NULL DEFAULT SUSER_SNAME(),
    [InsertedDateTime] datetime NULL DEFAULT GETDATE(),
    [LastChangedBy] varchar(100) NOT NULL DEFAULT '',
    [LastChangedDateTime] datetime NULL
);
GO
CREATE TRIGGER [dbo].[RXE_GWProcessError_Changed] ON [dbo].[RXE_GWProcessError] AFTER INSERT, UPDATE AS UPDATE [RXE_GWProcessError] SET [LastChangedDateTime]=GETDATE(), [LastChangedBy]=SUSER_SNAME() WHERE [SeqNum] IN (SELECT [SeqNum] FROM inserted)
GO
