-- Colour types (the colour lists' choices).
CREATE TABLE [dbo].[ColorType] (
    [SeqNum] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [Color] varchar(80) NOT NULL DEFAULT '',
    [InsertedBy] varchar(100) NOT NULL DEFAULT SUSER_SNAME(),
    [InsertedDateTime] datetime NULL DEFAULT GETDATE(),
    [LastChangedBy] varchar(100) NOT NULL DEFAULT '',
    [LastChangedDateTime] datetime NULL
);
GO
CREATE TRIGGER [dbo].[ColorType_Changed] ON [dbo].[ColorType] AFTER INSERT, UPDATE AS UPDATE [ColorType] SET [LastChangedDateTime]=GETDATE(), [LastChangedBy]=SUSER_SNAME() WHERE [SeqNum] IN (SELECT [SeqNum] FROM inserted)
GO
