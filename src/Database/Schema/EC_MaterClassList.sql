CREATE TABLE [dbo].[EC_MaterClassList] (
    [SeqNum] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [GeneralClass] varchar(3) NOT NULL DEFAULT '',
    [SubClass] varchar(3) NOT NULL DEFAULT '',
    [GeneralDesc] varchar(80) NOT NULL DEFAULT '',
    [SubDesc] varchar(80) NOT NULL DEFAULT '',
    [InsertedBy] varchar(100) NOT NULL DEFAULT SUSER_SNAME(),
    [InsertedDateTime] datetime NULL DEFAULT GETDATE(),
    [LastChangedBy] varchar(100) NOT NULL DEFAULT '',
    [LastChangedDateTime] datetime NULL
);
GO
CREATE TRIGGER [dbo].[EC_MaterClassList_Changed] ON [dbo].[EC_MaterClassList] AFTER INSERT, UPDATE AS UPDATE [EC_MaterClassList] SET [LastChangedDateTime]=GETDATE(), [LastChangedBy]=SUSER_SNAME() WHERE [SeqNum] IN (SELECT [SeqNum] FROM inserted)
GO
