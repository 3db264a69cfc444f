CREATE TABLE [dbo].[HD_MeasureDatePost] (
    [SeqNum] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [INV_NUM] varchar(255) NOT NULL DEFAULT '',
    [Del_Date] varchar(255) NOT NULL DEFAULT '',
    [Prom_Date] varchar(255) NOT NULL DEFAULT '',
    [mvnbr] varchar(255) NOT NULL DEFAULT '',
    [InsertedBy] varchar(100) NOT NULL DEFAULT SUSER_SNAME(),
    [InsertedDateTime] datetime NULL DEFAULT GETDATE(),
    [LastChangedBy] varchar(100) NOT NULL DEFAULT '',
    [LastChangedDateTime] datetime NULL
);
GO
CREATE TRIGGER [dbo].[HD_MeasureDatePost_Changed] ON [dbo].[HD_MeasureDatePost] AFTER INSERT, UPDATE AS UPDATE [HD_MeasureDatePost] SET [LastChangedDateTime]=GETDATE(), [LastChangedBy]=SUSER_SNAME() WHERE [SeqNum] IN (SELECT [SeqNum] FROM inserted)
GO
