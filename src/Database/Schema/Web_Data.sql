CREATE TABLE [dbo].[Web_Data] (
    [SeqNum] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [Web_FrontEnd] int NOT NULL DEFAULT 0,
    [Web_Method] int NOT NULL DEFAULT 0,
    [User1] varchar(255) NOT NULL DEFAULT '',
    [User2] varchar(255) NOT NULL DEFAULT '',
    [User3] varchar(255) NOT NULL DEFAULT '',
    [User4] varchar(255) NOT NULL DEFAULT '',
    [User5] varchar(255) NOT NULL DEFAULT '',
    [User6] varchar(255) NOT NULL DEFAULT '',
    [User7] varchar(255) NOT NULL DEFAULT '',
    [User8] varchar(255) NOT NULL DEFAULT '',
    [User9] varchar(255) NOT NULL DEFAULT '',
    [User10] varchar(255) NOT NULL DEFAULT '',
    [Value] varchar(255) NULL,
    [InsertedBy] varchar(100) NOT NULL DEFAULT SUSER_SNAME(),
    [InsertedDateTime] datetime NULL DEFAULT GETDATE(),
    [LastChangedBy] varchar(100) NOT NULL DEFAULT '',
    [LastChangedDateTime] datetime NULL
);
GO
CREATE TRIGGER [dbo].[Web_Data_Changed] ON [dbo].[Web_Data] AFTER INSERT, UPDATE AS UPDATE [Web_Data] SET [LastChangedDateTime]=GETDATE(), [LastChangedBy]=SUSER_SNAME() WHERE [SeqNum] IN (SELECT [SeqNum] FROM inserted)
GO
