CREATE TABLE [dbo].[ProductGroupDescriptions] (
    [Seqnum] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [Description] varchar(99) NOT NULL DEFAULT '',
    [InsertedBy] varchar(100) NOT NULL DEFAULT SUSER_SNAME(),
    [InsertedDateTime] datetime NULL DEFAULT GETDATE(),
    [LastChangedBy] varchar(100) NOT NULL DEFAULT '',
    [LastChangedDateTime] datetime NULL
);
GO
CREATE TRIGGER [dbo].[ProductGroupDescriptions_Changed] ON [dbo].[ProductGroupDescriptions] AFTER INSERT, UPDATE AS UPDATE [ProductGroupDescriptions] SET [LastChangedDateTime]=GETDATE(), [LastChangedBy]=SUSER_SNAME() WHERE [Seqnum] IN (SELECT [Seqnum] FROM inserted)
GO

