CREATE TABLE [dbo].[Web_FrontEnd] (
    [SeqNum] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [Name] varchar(255) NOT NULL DEFAULT '',
    [InsertedBy] varchar(100) NOT NULL DEFAULT SUSER_SNAME(),
    [InsertedDateTime] datetime NULL DEFAULT GETDATE(),
    [LastChangedBy] varchar(100) NOT NULL DEFAULT '',
    [LastChangedDateTime] datetime NULL
);
GO
CREATE TRIGGER [dbo].[Web_FrontEnd_Changed] ON [dbo].[Web_FrontEnd] AFTER INSERT, UPDATE AS UPDATE [Web_FrontEnd] SET [LastChangedDateTime]=GETDATE(), [LastChangedBy]=SUSER_SNAME() WHERE [SeqNum] IN (SELECT [SeqNum] FROM inserted)
GO
