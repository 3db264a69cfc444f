-- The downloadable files of a software version, by module (AvailableSoftware, SoftwareFileData); Flags names the permission.
CREATE TABLE [dbo].[Internal_SoftwareFile] (
    [SeqNum] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [SoftwareVersion] int NOT NULL DEFAULT 0,
    [ModuleName] varchar(256) NOT NULL DEFAULT '',
    [ModuleDescription] varchar(256) NOT NULL DEFAULT '',
    [Flags] varchar(100) NOT NULL DEFAULT '',
    [SoftwareName] varchar(256) NOT NULL DEFAULT '',
    [SoftwareDescription] varchar(1000) NOT NULL DEFAULT '',
    [FileName] varchar(256) NOT NULL DEFAULT '',
    [ReadmeFile] varchar(256) NOT NULL DEFAULT '',
    [ManualFile] varchar(256) NOT NULL DEFAULT '',
    [ReadmeUrl] varchar(256) NOT NULL DEFAULT '',
    [ManualUrl] varchar(256) NOT NULL DEFAULT '',
    [IsActive] bit NOT NULL DEFAULT 0
);
GO
