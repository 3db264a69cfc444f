CREATE TABLE [dbo].[APTOINS] (
    [SeqNum] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [APInv_Num] varchar(22) NOT NULL DEFAULT '',
    [Supplier] varchar(80) NOT NULL DEFAULT '',
    [OEInv_Num] varchar(8) NOT NULL DEFAULT '',
    [Rate_SeqNum] int NOT NULL DEFAULT 0,
    [InstallDate] varchar(8) NOT NULL DEFAULT '',
    [InsertedBy] varchar(100) NOT NULL DEFAULT SUSER_SNAME(),
    [InsertedDateTime] datetime NULL DEFAULT GETDATE(),
    [LastChangedBy] varchar(100) NOT NULL DEFAULT '',
    [LastChangedDateTime] datetime NULL
);
GO
CREATE TRIGGER [dbo].[APTOINS_Changed] ON [dbo].[APTOINS] AFTER INSERT, UPDATE AS UPDATE [APTOINS] SET [LastChangedDateTime]=GETDATE(), [LastChangedBy]=SUSER_SNAME() WHERE [SeqNum] IN (SELECT [SeqNum] FROM inserted)
GO
