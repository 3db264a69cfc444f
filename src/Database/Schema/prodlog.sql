CREATE TABLE [dbo].[prodlog] (
    [seqnum] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [UID] varchar(100) NOT NULL DEFAULT '',
    [ExecTime] datetime NULL,
    [Act] varchar(100) NOT NULL DEFAULT '',
    [ActComm] varchar(5000) NULL,
    [InsertedBy] varchar(100) NOT NULL DEFAULT SUSER_SNAME(),
    [InsertedDateTime] datetime NULL DEFAULT GETDATE(),
    [LastChangedBy] varchar(100) NOT NULL DEFAULT '',
    [LastChangedDateTime] datetime NULL
);
GO
CREATE TRIGGER [dbo].[prodlog_Changed] ON [dbo].[prodlog] AFTER INSERT, UPDATE AS UPDATE [prodlog] SET [LastChangedDateTime]=GETDATE(), [LastChangedBy]=SUSER_SNAME() WHERE [seqnum] IN (SELECT [seqnum] FROM inserted)
GO
