CREATE TABLE [dbo].[Api_Data] (
    [SeqNum] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [ApiLogin] int NOT NULL DEFAULT 0,
    [ApiApplication] int NOT NULL DEFAULT 0,
    [PosEqu] int NOT NULL DEFAULT 0,
    [Filter] varchar(512) NOT NULL DEFAULT '',
    [Data] varchar(255) NOT NULL DEFAULT '',
    [InsertedBy] varchar(100) NOT NULL DEFAULT SUSER_SNAME(),
    [InsertedDateTime] datetime NULL DEFAULT GETDATE(),
    [LastChangedBy] varchar(100) NOT NULL DEFAULT '',
    [LastChangedDateTime] datetime NULL
);
GO
CREATE TRIGGER [dbo].[Api_Data_Changed] ON [dbo].[Api_Data] AFTER INSERT, UPDATE AS UPDATE [Api_Data] SET [LastChangedDateTime]=GETDATE(), [LastChangedBy]=SUSER_SNAME() WHERE [SeqNum] IN (SELECT [SeqNum] FROM inserted)
GO
