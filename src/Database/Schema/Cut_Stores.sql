CREATE TABLE [dbo].[Cut_Stores] (
    [SeqNum] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [Store] int NOT NULL DEFAULT 0,
    [ComputerName] varchar(100) NOT NULL DEFAULT '',
    [InsertedBy] varchar(100) NOT NULL DEFAULT SUSER_SNAME(),
    [InsertedDateTime] datetime NULL DEFAULT GETDATE(),
    [LastChangedBy] varchar(100) NOT NULL DEFAULT '',
    [LastChangedDateTime] datetime NULL
);
GO
CREATE TRIGGER [dbo].[Cut_Stores_Changed] ON [dbo].[Cut_Stores] AFTER INSERT, UPDATE AS UPDATE [Cut_Stores] SET [LastChangedDateTime]=GETDATE(), [LastChangedBy]=SUSER_SNAME() WHERE [SeqNum] IN (SELECT [SeqNum] FROM inserted)
GO
