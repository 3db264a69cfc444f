CREATE TABLE [dbo].[GW_UomException] (
    [Seqnum] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [Category] varchar(255) NOT NULL DEFAULT '',
    [Group] varchar(255) NOT NULL DEFAULT '',
    [Attribute] varchar(255) NOT NULL DEFAULT '',
    [UOM] varchar(255) NOT NULL DEFAULT '',
    [InsertedBy] varchar(100) NOT NULL DEFAULT SUSER_SNAME(),
    [InsertedDateTime] datetime NULL DEFAULT GETDATE(),
    [LastChangedBy] varchar(100) NOT NULL DEFAULT '',
    [LastChangedDateTime] datetime NULL
);
GO
CREATE TRIGGER [dbo].[GW_UomException_Changed] ON [dbo].[GW_UomException] AFTER INSERT, UPDATE AS UPDATE [GW_UomException] SET [LastChangedDateTime]=GETDATE(), [LastChangedBy]=SUSER_SNAME() WHERE [Seqnum] IN (SELECT [Seqnum] FROM inserted)
GO
