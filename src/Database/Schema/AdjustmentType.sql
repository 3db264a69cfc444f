CREATE TABLE [dbo].[AdjustmentType] (
    [SeqNum] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [AdjDesc] varchar(30) NOT NULL DEFAULT '',
    [AdjType] varchar(1) NOT NULL DEFAULT '',
    [Reserved] bit NOT NULL DEFAULT 0,
    [Inactive] bit NOT NULL DEFAULT 0,
    [InsertedBy] varchar(100) NOT NULL DEFAULT SUSER_SNAME(),
    [InsertedDateTime] datetime NULL DEFAULT GETDATE(),
    [LastChangedBy] varchar(100) NOT NULL DEFAULT '',
    [LastChangedDateTime] datetime NULL
);
GO
CREATE TRIGGER [dbo].[AdjustmentType_Changed] ON [dbo].[AdjustmentType] AFTER INSERT, UPDATE AS UPDATE [AdjustmentType] SET [LastChangedDateTime]=GETDATE(), [LastChangedBy]=SUSER_SNAME() WHERE [SeqNum] IN (SELECT [SeqNum] FROM inserted)
GO
