CREATE TABLE [dbo].[SV_Response] (
    [SeqNum] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [Target] varchar(255) NOT NULL DEFAULT '',
    [Value] varchar(255) NOT NULL DEFAULT '',
    [Name] varchar(255) NOT NULL DEFAULT '',
    [CreatedDate] datetime NULL,
    [InsertedBy] varchar(100) NOT NULL DEFAULT SUSER_SNAME(),
    [InsertedDateTime] datetime NULL DEFAULT GETDATE(),
    [LastChangedBy] varchar(100) NOT NULL DEFAULT '',
    [LastChangedDateTime] datetime NULL
);
GO
CREATE TRIGGER [dbo].[SV_Response_Changed] ON [dbo].[SV_Response] AFTER INSERT, UPDATE AS UPDATE [SV_Response] SET [LastChangedDateTime]=GETDATE(), [LastChangedBy]=SUSER_SNAME() WHERE [SeqNum] IN (SELECT [SeqNum] FROM inserted)
GO
