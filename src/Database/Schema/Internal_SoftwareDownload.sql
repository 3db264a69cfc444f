-- A download from the support website (SoftwareFileData.GetFileStream); SoftwareFile shows the last one a file had.
CREATE TABLE [dbo].[Internal_SoftwareDownload] (
    [SeqNum] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [Customer] int NOT NULL DEFAULT 0,
    [Date] datetime NULL,
    [Version] varchar(50) NOT NULL DEFAULT '',
    [ModuleName] varchar(256) NOT NULL DEFAULT '',
    [SoftwareName] varchar(256) NOT NULL DEFAULT '',
    [FileName] varchar(256) NOT NULL DEFAULT '',
    [ClarionVersion] varchar(50) NOT NULL DEFAULT '',
    [DotnetVersion] varchar(50) NOT NULL DEFAULT '',
    [ReleaseDate] datetime NULL
);
GO
