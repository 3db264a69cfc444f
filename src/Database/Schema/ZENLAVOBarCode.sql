CREATE TABLE [dbo].[ZENLAVOBarCode] (
    [SystemRefNum] int NOT NULL PRIMARY KEY DEFAULT 0,
    [ZENLAVOBarCode] int NOT NULL DEFAULT 0,
    [InsertedBy] varchar(100) NOT NULL DEFAULT SUSER_SNAME(),
    [InsertedDateTime] datetime NULL DEFAULT GETDATE(),
    [LastChangedBy] varchar(100) NOT NULL DEFAULT '',
    [LastChangedDateTime] datetime NULL
);
GO
CREATE TRIGGER [dbo].[ZENLAVOBarCode_Changed] ON [dbo].[ZENLAVOBarCode] AFTER INSERT, UPDATE AS UPDATE [ZENLAVOBarCode] SET [LastChangedDateTime]=GETDATE(), [LastChangedBy]=SUSER_SNAME() WHERE [SystemRefNum] IN (SELECT [SystemRefNum] FROM inserted)
GO

