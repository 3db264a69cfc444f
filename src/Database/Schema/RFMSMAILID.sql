CREATE TABLE [dbo].[RFMSMAILID] (
    [SeqNum] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [Blank] int NOT NULL DEFAULT 0,
    [InsertedBy] varchar(100) NOT NULL DEFAULT SUSER_SNAME(),
    [InsertedDateTime] datetime NULL DEFAULT GETDATE(),
    [LastChangedBy] varchar(100) NOT NULL DEFAULT '',
    [LastChangedDateTime] datetime NULL
);
GO
CREATE TRIGGER [dbo].[RFMSMAILID_Changed] ON [dbo].[RFMSMAILID] AFTER INSERT, UPDATE AS UPDATE [RFMSMAILID] SET [LastChangedDateTime]=GETDATE(), [LastChangedBy]=SUSER_SNAME() WHERE [SeqNum] IN (SELECT [SeqNum] FROM inserted)
GO
