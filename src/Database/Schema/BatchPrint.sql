CREATE TABLE [dbo].[BatchPrint] (
    [SEQNUM] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [TYPE] varchar(255) NOT NULL DEFAULT '',
    [INV_NUM] varchar(255) NOT NULL DEFAULT '',
    [CUST_NAME] varchar(255) NOT NULL DEFAULT '',
    [CUST_ZIP] varchar(255) NOT NULL DEFAULT '',
    [JOB_NAME] varchar(255) NOT NULL DEFAULT '',
    [JOB_ZIP] varchar(255) NOT NULL DEFAULT '',
    [INV_DATE] varchar(255) NOT NULL DEFAULT '',
    [INVPRTDATE] varchar(255) NOT NULL DEFAULT '',
    [DEL_DATE] varchar(255) NOT NULL DEFAULT '',
    [DATEENTERED] varchar(255) NOT NULL DEFAULT '',
    [NAME] varchar(255) NOT NULL DEFAULT '',
    [STATUS] tinyint NOT NULL DEFAULT 0,
    [USERNAME] varchar(255) NOT NULL DEFAULT '',
    [Store] int NOT NULL DEFAULT 0,
    [InsertedBy] varchar(100) NOT NULL DEFAULT SUSER_SNAME(),
    [InsertedDateTime] datetime NULL DEFAULT GETDATE(),
    [LastChangedBy] varchar(100) NOT NULL DEFAULT '',
    [LastChangedDateTime] datetime NULL
);
GO
CREATE TRIGGER [dbo].[BatchPrint_Changed] ON [dbo].[BatchPrint] AFTER INSERT, UPDATE AS UPDATE [BatchPrint] SET [LastChangedDateTime]=GETDATE(), [LastChangedBy]=SUSER_SNAME() WHERE [SEQNUM] IN (SELECT [SEQNUM] FROM inserted)
GO
