-- Released software versions of the support website (SoftwareVersionInfo, AvailableSoftware, SoftwareFileData).
CREATE TABLE [dbo].[Internal_SoftwareVersion] (
    [SeqNum] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [Version] varchar(50) NOT NULL DEFAULT '',
    [BasePath] varchar(256) NOT NULL DEFAULT '',
    [ClarionVersion] varchar(50) NOT NULL DEFAULT '',
    [DotnetVersion] varchar(50) NOT NULL DEFAULT '',
    [ReleaseDate] datetime NULL,
    [IsPublished] bit NOT NULL DEFAULT 0,
    [IsActive] bit NOT NULL DEFAULT 0,
    [NotificationSent] bit NOT NULL DEFAULT 0
);
GO
