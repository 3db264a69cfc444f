CREATE TABLE [dbo].[BarCode] (
    [BarCode] char(20) NOT NULL DEFAULT '',
    [PR_Code] tinyint NOT NULL DEFAULT 0,
    [Roll_Num] varchar(48) NOT NULL DEFAULT '',
    [InsertedBy] varchar(100) NOT NULL DEFAULT SUSER_SNAME(),
    [InsertedDateTime] datetime NULL DEFAULT GETDATE(),
    [LastChangedBy] varchar(100) NOT NULL DEFAULT '',
    [LastChangedDateTime] datetime NULL,
    [SeqNum] int IDENTITY(1,1) NOT NULL PRIMARY KEY
);
GO
CREATE TRIGGER [dbo].[BarCode_Changed] ON [dbo].[BarCode] AFTER INSERT, UPDATE AS UPDATE [BarCode] SET [LastChangedDateTime]=GETDATE(), [LastChangedBy]=SUSER_SNAME() WHERE [SeqNum] IN (SELECT [SeqNum] FROM inserted)
GO
