CREATE TABLE [dbo].[HD_Head] (
    [SKU] varchar(255) NOT NULL DEFAULT '',
    [Description] varchar(255) NOT NULL DEFAULT '',
    [Sales2] varchar(255) NOT NULL DEFAULT '',
    [Xtra1] varchar(255) NOT NULL DEFAULT '',
    [Seq_Num] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [InsertedBy] varchar(100) NOT NULL DEFAULT SUSER_SNAME(),
    [InsertedDateTime] datetime NULL DEFAULT GETDATE(),
    [LastChangedBy] varchar(100) NOT NULL DEFAULT '',
    [LastChangedDateTime] datetime NULL
);
GO
CREATE TRIGGER [dbo].[HD_Head_Changed] ON [dbo].[HD_Head] AFTER INSERT, UPDATE AS UPDATE [HD_Head] SET [LastChangedDateTime]=GETDATE(), [LastChangedBy]=SUSER_SNAME() WHERE [Seq_Num] IN (SELECT [Seq_Num] FROM inserted)
GO
