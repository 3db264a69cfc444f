CREATE TABLE [dbo].[ECMasterInfo] (
    [SeqNum] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [DataType] varchar(25) NOT NULL DEFAULT '',
    [Data] varchar(100) NOT NULL DEFAULT '',
    [InsertedBy] varchar(100) NOT NULL DEFAULT SUSER_SNAME(),
    [InsertedDateTime] datetime NULL DEFAULT GETDATE(),
    [LastChangedBy] varchar(100) NOT NULL DEFAULT '',
    [LastChangedDateTime] datetime NULL
);
GO
CREATE TRIGGER [dbo].[ECMasterInfo_Changed] ON [dbo].[ECMasterInfo] AFTER INSERT, UPDATE AS UPDATE [ECMasterInfo] SET [LastChangedDateTime]=GETDATE(), [LastChangedBy]=SUSER_SNAME() WHERE [SeqNum] IN (SELECT [SeqNum] FROM inserted)
GO
