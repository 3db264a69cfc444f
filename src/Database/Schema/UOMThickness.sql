CREATE TABLE [dbo].[UOMThickness] (
    [Seqnum] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [Unit] varchar(5) NOT NULL DEFAULT '',
    [Description] varchar(50) NOT NULL DEFAULT '',
    [InsertedBy] varchar(100) NOT NULL DEFAULT SUSER_SNAME(),
    [InsertedDateTime] datetime NULL DEFAULT GETDATE(),
    [LastChangedBy] varchar(100) NOT NULL DEFAULT '',
    [LastChangedDateTime] datetime NULL
);
GO
CREATE TRIGGER [dbo].[UOMThickness_Changed] ON [dbo].[UOMThickness] AFTER INSERT, UPDATE AS UPDATE [UOMThickness] SET [LastChangedDateTime]=GETDATE(), [LastChangedBy]=SUSER_SNAME() WHERE [Seqnum] IN (SELECT [Seqnum] FROM inserted)
GO
