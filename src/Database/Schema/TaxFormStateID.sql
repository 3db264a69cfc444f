CREATE TABLE [dbo].[TaxFormStateID] (
    [SeqNum] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [State] varchar(255) NOT NULL DEFAULT '',
    [Id] varchar(255) NOT NULL DEFAULT '',
    [Post1099] bit NOT NULL DEFAULT 0,
    [InsertedBy] varchar(100) NOT NULL DEFAULT SUSER_SNAME(),
    [InsertedDateTime] datetime NULL DEFAULT GETDATE(),
    [LastChangedBy] varchar(100) NOT NULL DEFAULT '',
    [LastChangedDateTime] datetime NULL
);
GO
CREATE TRIGGER [dbo].[TaxFormStateID_Changed] ON [dbo].[TaxFormStateID] AFTER INSERT, UPDATE AS UPDATE [TaxFormStateID] SET [LastChangedDateTime]=GETDATE(), [LastChangedBy]=SUSER_SNAME() WHERE [SeqNum] IN (SELECT [SeqNum] FROM inserted)
GO
