CREATE TABLE [dbo].[StandardNote] (
    [Description] varchar(30) NOT NULL DEFAULT '',
    [DescriptionNumber] int NOT NULL DEFAULT 0,
    [SequenceNumber] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [TheNote] varchar(5000) NULL,
    [InsertedBy] varchar(100) NOT NULL DEFAULT SUSER_SNAME(),
    [InsertedDateTime] datetime NULL DEFAULT GETDATE(),
    [LastChangedBy] varchar(100) NOT NULL DEFAULT '',
    [LastChangedDateTime] datetime NULL
);
GO
CREATE TRIGGER [dbo].[StandardNote_Changed] ON [dbo].[StandardNote] AFTER INSERT, UPDATE AS UPDATE [StandardNote] SET [LastChangedDateTime]=GETDATE(), [LastChangedBy]=SUSER_SNAME() WHERE [SequenceNumber] IN (SELECT [SequenceNumber] FROM inserted)
GO
