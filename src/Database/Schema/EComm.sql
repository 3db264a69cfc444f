CREATE TABLE [dbo].[EComm] (
    [SQL_SeqNum] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [Supp_Name] varchar(255) NOT NULL DEFAULT '',
    [Server] varchar(255) NOT NULL DEFAULT '',
    [UserName] varchar(255) NOT NULL DEFAULT '',
    [Password] varchar(255) NOT NULL DEFAULT '',
    [DownloadPath] varchar(255) NOT NULL DEFAULT '',
    [UploadPath] varchar(255) NOT NULL DEFAULT '',
    [Rec810] tinyint NOT NULL DEFAULT 0,
    [Rec832] tinyint NOT NULL DEFAULT 0,
    [Snd850] tinyint NOT NULL DEFAULT 0,
    [Active] tinyint NOT NULL DEFAULT 0,
    [Seq_Num] int NOT NULL DEFAULT 0,
    [FTP_Port] int NOT NULL DEFAULT 0,
    [SCAC] varchar(255) NOT NULL DEFAULT '',
    [Ship_Via] varchar(255) NOT NULL DEFAULT '',
    [Rec856] tinyint NOT NULL DEFAULT 0,
    [Filler] varchar(255) NOT NULL DEFAULT '',
    [SFTP] tinyint NOT NULL DEFAULT 0,
    [SFTP_SshHostKeyFingerprint] varchar(255) NOT NULL DEFAULT '',
    [SFTP_ServerName] varchar(255) NOT NULL DEFAULT '',
    [SFTP_Port] int NOT NULL DEFAULT 0,
    [SFTP_UserName] varchar(255) NOT NULL DEFAULT '',
    [SFTP_Password] varchar(255) NOT NULL DEFAULT '',
    [SFTP_DownloadPath] varchar(255) NOT NULL DEFAULT '',
    [SFTP_UploadPath] varchar(255) NOT NULL DEFAULT '',
    [InsertedBy] varchar(100) NOT NULL DEFAULT SUSER_SNAME(),
    [InsertedDateTime] datetime NULL DEFAULT GETDATE(),
    [LastChangedBy] varchar(100) NOT NULL DEFAULT '',
    [LastChangedDateTime] datetime NULL
);
GO
CREATE TRIGGER [dbo].[EComm_Changed] ON [dbo].[EComm] AFTER INSERT, UPDATE AS UPDATE [EComm] SET [LastChangedDateTime]=GETDATE(), [LastChangedBy]=SUSER_SNAME() WHERE [SQL_SeqNum] IN (SELECT [SQL_SeqNum] FROM inserted)
GO
