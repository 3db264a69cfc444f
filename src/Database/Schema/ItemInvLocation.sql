CREATE TABLE [dbo].[ItemInvLocation] (
    [SEQNUM] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [SYSTEMREFNUM] int NOT NULL DEFAULT 0,
    [LOCATION] varchar(12) NOT NULL DEFAULT '',
    [InsertedBy] varchar(100) NOT NULL DEFAULT SUSER_SNAME(),
    [InsertedDateTime] datetime NULL DEFAULT GETDATE(),
    [LastChangedBy] varchar(100) NOT NULL DEFAULT '',
    [LastChangedDateTime] datetime NULL
);
GO
CREATE TRIGGER [dbo].[ItemInvLocation_Changed] ON [dbo].[ItemInvLocation] AFTER INSERT, UPDATE AS UPDATE [ItemInvLocation] SET [LastChangedDateTime]=GETDATE(), [LastChangedBy]=SUSER_SNAME() WHERE [SEQNUM] IN (SELECT [SEQNUM] FROM inserted)
GO
