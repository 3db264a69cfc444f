CREATE TABLE [dbo].[Comp] (
    [Code] varchar(255) NOT NULL DEFAULT '',
    [Desc] varchar(255) NOT NULL DEFAULT '',
    [Rate] float NOT NULL DEFAULT 0,
    [InsertedBy] varchar(100) NOT NULL DEFAULT SUSER_SNAME(),
    [InsertedDateTime] datetime NULL DEFAULT GETDATE(),
    [LastChangedBy] varchar(100) NOT NULL DEFAULT '',
    [LastChangedDateTime] datetime NULL,
    [SeqNum] int IDENTITY(1,1) NOT NULL PRIMARY KEY
);
GO
CREATE TRIGGER [dbo].[Comp_Changed] ON [dbo].[Comp] AFTER INSERT, UPDATE AS UPDATE [Comp] SET [LastChangedDateTime]=GETDATE(), [LastChangedBy]=SUSER_SNAME() WHERE [SeqNum] IN (SELECT [SeqNum] FROM inserted)
GO
