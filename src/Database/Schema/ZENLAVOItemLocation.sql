CREATE TABLE [dbo].[ZENLAVOItemLocation] (
    [SEQNUM] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [RFMSBARCODE] int NOT NULL DEFAULT 0,
    [LOCATION] varchar(255) NOT NULL DEFAULT '',
    [ACTION] int NOT NULL DEFAULT 0,
    [SOURCE] int NOT NULL DEFAULT 0,
    [PRIMARYLOCATION] tinyint NOT NULL DEFAULT 0,
    [InsertedBy] varchar(100) NOT NULL DEFAULT SUSER_SNAME(),
    [InsertedDateTime] datetime NULL DEFAULT GETDATE(),
    [LastChangedBy] varchar(100) NOT NULL DEFAULT '',
    [LastChangedDateTime] datetime NULL
);
GO
CREATE TRIGGER [dbo].[ZENLAVOItemLocation_Changed] ON [dbo].[ZENLAVOItemLocation] AFTER INSERT, UPDATE AS UPDATE [ZENLAVOItemLocation] SET [LastChangedDateTime]=GETDATE(), [LastChangedBy]=SUSER_SNAME() WHERE [SEQNUM] IN (SELECT [SEQNUM] FROM inserted)
GO
