CREATE TABLE [dbo].[EC_WebLogging] (
    [SeqNum] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [WebRequest] varchar(8000) NOT NULL DEFAULT '',
    [WebResponse] varchar(255) NULL,
    [InsertDateTime] datetime NULL,
    [InsertedBy] varchar(100) NOT NULL DEFAULT SUSER_SNAME(),
    [InsertedDateTime] datetime NULL DEFAULT GETDATE(),
    [LastChangedBy] varchar(100) NOT NULL DEFAULT '',
    [LastChangedDateTime] datetime NULL
);
GO
CREATE TRIGGER [dbo].[EC_WebLogging_Changed] ON [dbo].[EC_WebLogging] AFTER INSERT, UPDATE AS UPDATE [EC_WebLogging] SET [LastChangedDateTime]=GETDATE(), [LastChangedBy]=SUSER_SNAME() WHERE [SeqNum] IN (SELECT [SeqNum] FROM inserted)
GO
