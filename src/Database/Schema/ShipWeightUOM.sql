CREATE TABLE [dbo].[ShipWeightUOM] (
    [Seqnum] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [ShipWeightUOM] varchar(6) NOT NULL DEFAULT '',
    [ShipWeightDescription] varchar(30) NOT NULL DEFAULT '',
    [InsertedBy] varchar(100) NOT NULL DEFAULT SUSER_SNAME(),
    [InsertedDateTime] datetime NULL DEFAULT GETDATE(),
    [LastChangedBy] varchar(100) NOT NULL DEFAULT '',
    [LastChangedDateTime] datetime NULL
);
GO
CREATE TRIGGER [dbo].[ShipWeightUOM_Changed] ON [dbo].[ShipWeightUOM] AFTER INSERT, UPDATE AS UPDATE [ShipWeightUOM] SET [LastChangedDateTime]=GETDATE(), [LastChangedBy]=SUSER_SNAME() WHERE [Seqnum] IN (SELECT [Seqnum] FROM inserted)
GO
