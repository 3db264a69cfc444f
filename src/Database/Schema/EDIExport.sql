CREATE TABLE [dbo].[EDIExport] (
    [SeqNum] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [ExportVendor] varchar(255) NOT NULL DEFAULT '',
    [ExportDocType] varchar(255) NOT NULL DEFAULT '',
    [ExportID1] varchar(255) NOT NULL DEFAULT '',
    [ExportLocation] varchar(255) NOT NULL DEFAULT '',
    [ExportFileName] varchar(255) NOT NULL DEFAULT '',
    [ComputerName] varchar(255) NOT NULL DEFAULT '',
    [UserName] varchar(255) NOT NULL DEFAULT '',
    [CreateDateTime] datetime NULL,
    [InsertedBy] varchar(100) NOT NULL DEFAULT SUSER_SNAME(),
    [InsertedDateTime] datetime NULL DEFAULT GETDATE(),
    [LastChangedBy] varchar(100) NOT NULL DEFAULT '',
    [LastChangedDateTime] datetime NULL
);
GO
CREATE TRIGGER [dbo].[EDIExport_Changed] ON [dbo].[EDIExport] AFTER INSERT, UPDATE AS UPDATE [EDIExport] SET [LastChangedDateTime]=GETDATE(), [LastChangedBy]=SUSER_SNAME() WHERE [SeqNum] IN (SELECT [SeqNum] FROM inserted)
GO
