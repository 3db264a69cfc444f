CREATE TABLE [dbo].[XGridLines] (
    [SeqNum] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [DescID] int NOT NULL DEFAULT 0,
    [Description] varchar(50) NOT NULL DEFAULT '',
    [InsertedBy] varchar(100) NOT NULL DEFAULT SUSER_SNAME(),
    [InsertedDateTime] datetime NULL DEFAULT GETDATE(),
    [LastChangedBy] varchar(100) NOT NULL DEFAULT '',
    [LastChangedDateTime] datetime NULL
);
GO
CREATE TRIGGER [dbo].[XGridLines_Changed] ON [dbo].[XGridLines] AFTER INSERT, UPDATE AS UPDATE [XGridLines] SET [LastChangedDateTime]=GETDATE(), [LastChangedBy]=SUSER_SNAME() WHERE [SeqNum] IN (SELECT [SeqNum] FROM inserted)
GO
