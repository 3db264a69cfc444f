CREATE TABLE [dbo].[APFlag] (
    [Supplier] varchar(80) NOT NULL DEFAULT '',
    [INVOICE] varchar(22) NOT NULL DEFAULT '',
    [DUMMY] char(20) NULL,
    [SeqNum] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [Due_Date] varchar(255) NOT NULL DEFAULT '',
    [Inv_Date] varchar(255) NOT NULL DEFAULT '',
    [InsertedBy] varchar(100) NOT NULL DEFAULT SUSER_SNAME(),
    [InsertedDateTime] datetime NULL DEFAULT GETDATE(),
    [LastChangedBy] varchar(100) NOT NULL DEFAULT '',
    [LastChangedDateTime] datetime NULL
);
GO
CREATE TRIGGER [dbo].[APFlag_Changed] ON [dbo].[APFlag] AFTER INSERT, UPDATE AS UPDATE [APFlag] SET [LastChangedDateTime]=GETDATE(), [LastChangedBy]=SUSER_SNAME() WHERE [SeqNum] IN (SELECT [SeqNum] FROM inserted)
GO
