CREATE TABLE [dbo].[SeamSealer] (
    [SeqNum] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [SeamSealer] varchar(15) NOT NULL DEFAULT '',
    [InsertedBy] varchar(100) NOT NULL DEFAULT SUSER_SNAME(),
    [InsertedDateTime] datetime NULL DEFAULT GETDATE(),
    [LastChangedBy] varchar(100) NOT NULL DEFAULT '',
    [LastChangedDateTime] datetime NULL
);
GO
CREATE TRIGGER [dbo].[SeamSealer_Changed] ON [dbo].[SeamSealer] AFTER INSERT, UPDATE AS UPDATE [SeamSealer] SET [LastChangedDateTime]=GETDATE(), [LastChangedBy]=SUSER_SNAME() WHERE [SeqNum] IN (SELECT [SeqNum] FROM inserted)
GO
