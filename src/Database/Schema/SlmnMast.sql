CREATE TABLE [dbo].[SlmnMast] (
    [Salesman] varchar(25) NOT NULL DEFAULT '',
    [Comm_Schd] varchar(1) NOT NULL DEFAULT '',
    [Over_Ride] tinyint NOT NULL DEFAULT 0,
    [Inactive] tinyint NOT NULL DEFAULT 0,
    [InsertedBy] varchar(100) NOT NULL DEFAULT SUSER_SNAME(),
    [InsertedDateTime] datetime NULL DEFAULT GETDATE(),
    [LastChangedBy] varchar(100) NOT NULL DEFAULT '',
    [LastChangedDateTime] datetime NULL,
    [Email] varchar(100) NOT NULL DEFAULT '',
    [MobilePhone] varchar(12) NOT NULL DEFAULT '',
    [SeqNum] int IDENTITY(1,1) NOT NULL PRIMARY KEY
);
GO
CREATE TRIGGER [dbo].[SlmnMast_Changed] ON [dbo].[SlmnMast] AFTER INSERT, UPDATE AS UPDATE [SlmnMast] SET [LastChangedDateTime]=GETDATE(), [LastChangedBy]=SUSER_SNAME() WHERE [SeqNum] IN (SELECT [SeqNum] FROM inserted)
GO
