CREATE TABLE [dbo].[HD_MeasureCompUP] (
    [SeqNum] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [UName] varchar(255) NOT NULL DEFAULT '',
    [PWord] varchar(255) NOT NULL DEFAULT '',
    [mvnbr] varchar(255) NOT NULL DEFAULT '',
    [InsertedBy] varchar(100) NOT NULL DEFAULT SUSER_SNAME(),
    [InsertedDateTime] datetime NULL DEFAULT GETDATE(),
    [LastChangedBy] varchar(100) NOT NULL DEFAULT '',
    [LastChangedDateTime] datetime NULL
);
GO
CREATE TRIGGER [dbo].[HD_MeasureCompUP_Changed] ON [dbo].[HD_MeasureCompUP] AFTER INSERT, UPDATE AS UPDATE [HD_MeasureCompUP] SET [LastChangedDateTime]=GETDATE(), [LastChangedBy]=SUSER_SNAME() WHERE [SeqNum] IN (SELECT [SeqNum] FROM inserted)
GO
