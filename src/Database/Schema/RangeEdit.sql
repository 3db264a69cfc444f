CREATE TABLE [dbo].[RangeEdit] (
    [SeqNum] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [Name] varchar(100) NOT NULL DEFAULT '',
    [Description] varchar(100) NOT NULL DEFAULT '',
    [EditType] varchar(10) NOT NULL DEFAULT '',
    [InsertedBy] varchar(100) NOT NULL DEFAULT SUSER_SNAME(),
    [InsertedDateTime] datetime NULL DEFAULT GETDATE(),
    [LastChangedBy] varchar(100) NOT NULL DEFAULT '',
    [LastChangedDateTime] datetime NULL
);
GO
CREATE TRIGGER [dbo].[RangeEdit_Changed] ON [dbo].[RangeEdit] AFTER INSERT, UPDATE AS UPDATE [RangeEdit] SET [LastChangedDateTime]=GETDATE(), [LastChangedBy]=SUSER_SNAME() WHERE [SeqNum] IN (SELECT [SeqNum] FROM inserted)
GO
