CREATE TABLE [dbo].[HD_MeasureData] (
    [SeqNum] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [INV_NUM] varchar(255) NOT NULL DEFAULT '',
    [MeasureNumber] int NOT NULL DEFAULT 0,
    [MeasureOrderNumber] int NOT NULL DEFAULT 0,
    [InsertedBy] varchar(100) NOT NULL DEFAULT SUSER_SNAME(),
    [InsertedDateTime] datetime NULL DEFAULT GETDATE(),
    [LastChangedBy] varchar(100) NOT NULL DEFAULT '',
    [LastChangedDateTime] datetime NULL
);
GO
CREATE TRIGGER [dbo].[HD_MeasureData_Changed] ON [dbo].[HD_MeasureData] AFTER INSERT, UPDATE AS UPDATE [HD_MeasureData] SET [LastChangedDateTime]=GETDATE(), [LastChangedBy]=SUSER_SNAME() WHERE [SeqNum] IN (SELECT [SeqNum] FROM inserted)
GO
