-- Links between records one made from another (source to destination); TrackID is made by the model.
CREATE TABLE [dbo].[OrderTracking] (
    [TrackID] varchar(499) NOT NULL PRIMARY KEY,
    [DateCreated] varchar(8) NOT NULL DEFAULT '',
    [TimeCreated] varchar(8) NOT NULL DEFAULT '',
    [Type] tinyint NOT NULL DEFAULT 0,
    [Source] tinyint NOT NULL DEFAULT 0,
    [SourceTable] tinyint NOT NULL DEFAULT 0,
    [SourceID] int NOT NULL DEFAULT 0,
    [SourceDescription] varchar(500) NOT NULL DEFAULT '',
    [SourceMachineName] varchar(500) NOT NULL DEFAULT '',
    [SourceUserName] varchar(500) NOT NULL DEFAULT '',
    [Destination] tinyint NOT NULL DEFAULT 0,
    [DestinationTable] tinyint NOT NULL DEFAULT 0,
    [DestinationID] int NOT NULL DEFAULT 0,
    [DestinationDescription] varchar(50) NOT NULL DEFAULT '',
    [InsertedBy] varchar(100) NOT NULL DEFAULT SUSER_SNAME(),
    [InsertedDateTime] datetime NULL DEFAULT GETDATE(),
    [LastChangedBy] varchar(100) NOT NULL DEFAULT '',
    [LastChangedDateTime] datetime NULL
);
GO
CREATE TRIGGER [dbo].[OrderTracking_Changed] ON [dbo].[OrderTracking] AFTER INSERT, UPDATE AS UPDATE [OrderTracking] SET [LastChangedDateTime]=GETDATE(), [LastChangedBy]=SUSER_SNAME() WHERE [TrackID] IN (SELECT [TrackID] FROM inserted)
GO
