CREATE TABLE [dbo].[ChkPrt] (
    [SUPPLIER] varchar(80) NOT NULL DEFAULT '',
    [INV_NUM] varchar(22) NOT NULL DEFAULT '',
    [PAY_TO] varchar(80) NULL,
    [CHK_NUM] varchar(6) NULL,
    [DISCAMT] float NULL,
    [AMTTOPAY] float NULL,
    [DUE_DATE] varchar(8) NOT NULL DEFAULT '',
    [INV_DATE] varchar(8) NOT NULL DEFAULT '',
    [InsertedBy] varchar(100) NOT NULL DEFAULT SUSER_SNAME(),
    [InsertedDateTime] datetime NULL DEFAULT GETDATE(),
    [LastChangedBy] varchar(100) NOT NULL DEFAULT '',
    [LastChangedDateTime] datetime NULL,
    [SeqNum] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [APSeqNum] int NOT NULL DEFAULT 0
);
GO
CREATE TRIGGER [dbo].[ChkPrt_Changed] ON [dbo].[ChkPrt] AFTER INSERT, UPDATE AS UPDATE [ChkPrt] SET [LastChangedDateTime]=GETDATE(), [LastChangedBy]=SUSER_SNAME() WHERE [SeqNum] IN (SELECT [SeqNum] FROM inserted)
GO
