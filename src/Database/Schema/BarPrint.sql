CREATE TABLE [dbo].[BarPrint] (
    [Origin] varchar(255) NOT NULL DEFAULT '',
    [PR_Code] bit NOT NULL DEFAULT 0,
    [BarCode] varchar(255) NOT NULL DEFAULT '',
    [Style] varchar(255) NOT NULL DEFAULT '',
    [Color] varchar(255) NOT NULL DEFAULT '',
    [Width] float NOT NULL DEFAULT 0,
    [NoOfCopies] smallint NOT NULL DEFAULT 0,
    [Price] float NOT NULL DEFAULT 0,
    [Roll_Num] varchar(255) NOT NULL DEFAULT '',
    [Store] int NOT NULL DEFAULT 0,
    [SeqNum] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [InsertedBy] varchar(100) NOT NULL DEFAULT SUSER_SNAME(),
    [InsertedDateTime] datetime NULL DEFAULT GETDATE(),
    [LastChangedBy] varchar(100) NOT NULL DEFAULT '',
    [LastChangedDateTime] datetime NULL
);
GO
CREATE TRIGGER [dbo].[BarPrint_Changed] ON [dbo].[BarPrint] AFTER INSERT, UPDATE AS UPDATE [BarPrint] SET [LastChangedDateTime]=GETDATE(), [LastChangedBy]=SUSER_SNAME() WHERE [SeqNum] IN (SELECT [SeqNum] FROM inserted)
GO
