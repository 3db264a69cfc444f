CREATE TABLE [dbo].[HD_MeasureComp] (
    [SeqNum] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [Process] int NOT NULL DEFAULT 0,
    [MethodToCall] varchar(100) NOT NULL DEFAULT '',
    [INV_NUM] varchar(9) NOT NULL DEFAULT '',
    [UserID] varchar(100) NOT NULL DEFAULT '',
    [Password] varchar(100) NOT NULL DEFAULT '',
    [InstallPO] varchar(100) NOT NULL DEFAULT '',
    [InstallOrderNumber] varchar(100) NOT NULL DEFAULT '',
    [MeasureNumber] varchar(100) NOT NULL DEFAULT '',
    [PhoneNumber] varchar(100) NOT NULL DEFAULT '',
    [StoreNumber] int NOT NULL DEFAULT 0,
    [CalcDateTime] varchar(255) NOT NULL DEFAULT '',
    [Style] int NOT NULL DEFAULT 0,
    [ResetZero] int NOT NULL DEFAULT 0,
    [ExpectedInstallDate] varchar(255) NOT NULL DEFAULT '',
    [InstallCompletedDate] varchar(255) NOT NULL DEFAULT '',
    [ErrorCode] int NOT NULL DEFAULT 0,
    [ErrorMessage] varchar(100) NOT NULL DEFAULT '',
    [XMLResult] varchar(255) NULL,
    [XMLRtnDateTime] datetime NULL,
    [InsertedBy] varchar(100) NOT NULL DEFAULT SUSER_SNAME(),
    [InsertedDateTime] datetime NULL DEFAULT GETDATE(),
    [LastChangedBy] varchar(100) NOT NULL DEFAULT '',
    [LastChangedDateTime] datetime NULL
);
GO
CREATE TRIGGER [dbo].[HD_MeasureComp_Changed] ON [dbo].[HD_MeasureComp] AFTER INSERT, UPDATE AS UPDATE [HD_MeasureComp] SET [LastChangedDateTime]=GETDATE(), [LastChangedBy]=SUSER_SNAME() WHERE [SeqNum] IN (SELECT [SeqNum] FROM inserted)
GO
