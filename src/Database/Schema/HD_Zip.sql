CREATE TABLE [dbo].[HD_Zip] (
    [Seq_Num] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [Zip] int NOT NULL DEFAULT 0,
    [Store] int NOT NULL DEFAULT 0,
    [Location] varchar(40) NOT NULL DEFAULT '',
    [Xtra1] varchar(20) NOT NULL DEFAULT '',
    [PriceLocation] int NOT NULL DEFAULT 0,
    [InsertedBy] varchar(100) NOT NULL DEFAULT SUSER_SNAME(),
    [InsertedDateTime] datetime NULL DEFAULT GETDATE(),
    [LastChangedBy] varchar(100) NOT NULL DEFAULT '',
    [LastChangedDateTime] datetime NULL
);
GO
CREATE TRIGGER [dbo].[HD_Zip_Changed] ON [dbo].[HD_Zip] AFTER INSERT, UPDATE AS UPDATE [HD_Zip] SET [LastChangedDateTime]=GETDATE(), [LastChangedBy]=SUSER_SNAME() WHERE [Seq_Num] IN (SELECT [Seq_Num] FROM inserted)
GO
