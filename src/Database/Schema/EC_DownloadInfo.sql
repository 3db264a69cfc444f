CREATE TABLE [dbo].[EC_DownloadInfo] (
    [SeqNum] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [Supplier] varchar(80) NOT NULL DEFAULT '',
    [FileName832] varchar(80) NOT NULL DEFAULT '',
    [Date832] varchar(255) NOT NULL DEFAULT '',
    [Time832] varchar(255) NOT NULL DEFAULT '',
    [FileSize832] varchar(15) NOT NULL DEFAULT '',
    [FileName810] varchar(80) NOT NULL DEFAULT '',
    [Date810] varchar(255) NOT NULL DEFAULT '',
    [Time810] varchar(255) NOT NULL DEFAULT '',
    [InsertedBy] varchar(100) NOT NULL DEFAULT SUSER_SNAME(),
    [InsertedDateTime] datetime NULL DEFAULT GETDATE(),
    [LastChangedBy] varchar(100) NOT NULL DEFAULT '',
    [LastChangedDateTime] datetime NULL
);
GO
CREATE TRIGGER [dbo].[EC_DownloadInfo_Changed] ON [dbo].[EC_DownloadInfo] AFTER INSERT, UPDATE AS UPDATE [EC_DownloadInfo] SET [LastChangedDateTime]=GETDATE(), [LastChangedBy]=SUSER_SNAME() WHERE [SeqNum] IN (SELECT [SeqNum] FROM inserted)
GO
