CREATE TABLE [dbo].[PostProvider] (
    [SEQNUM] int NOT NULL DEFAULT 0,
    [INS_SEQNUM] int NOT NULL DEFAULT 0,
    [FIRSTNAME] varchar(255) NOT NULL DEFAULT '',
    [LASTNAME] varchar(255) NOT NULL DEFAULT '',
    [TAXTYPE] varchar(255) NOT NULL DEFAULT '',
    [INV_NUM] varchar(255) NOT NULL DEFAULT '',
    [INSTALL_DATE] int NOT NULL DEFAULT 0,
    [PRCODEDESC] varchar(255) NOT NULL DEFAULT '',
    [EARNINGS_TYPE] varchar(255) NOT NULL DEFAULT '',
    [EARNINGS] float NOT NULL DEFAULT 0,
    [CUSTNAME] varchar(80) NOT NULL DEFAULT '',
    [WONUMBER] varchar(255) NOT NULL DEFAULT '',
    [USERNAME] varchar(255) NOT NULL DEFAULT '',
    [DEPTSEQNUM] int NOT NULL DEFAULT 0,
    [PAID] tinyint NOT NULL DEFAULT 0,
    [Store_Loc] int NOT NULL DEFAULT 0,
    [InsertedBy] varchar(100) NOT NULL DEFAULT SUSER_SNAME(),
    [InsertedDateTime] datetime NULL DEFAULT GETDATE(),
    [LastChangedBy] varchar(100) NOT NULL DEFAULT '',
    [LastChangedDateTime] datetime NULL
);
GO
CREATE TRIGGER [dbo].[PostProvider_Changed] ON [dbo].[PostProvider] AFTER INSERT, UPDATE AS UPDATE [PostProvider] SET [LastChangedDateTime]=GETDATE(), [LastChangedBy]=SUSER_SNAME() WHERE [SEQNUM] IN (SELECT [SEQNUM] FROM inserted)
GO
