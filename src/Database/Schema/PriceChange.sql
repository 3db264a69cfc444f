CREATE TABLE [dbo].[PriceChange] (
    [Date] varchar(255) NOT NULL DEFAULT '',
    [Time] varchar(255) NOT NULL DEFAULT '',
    [Authorization] varchar(10) NOT NULL DEFAULT '',
    [PR_Code] tinyint NOT NULL DEFAULT 0,
    [Roll_Num] varchar(48) NOT NULL DEFAULT '',
    [OrigPrice] float NOT NULL DEFAULT 0,
    [NewPrice] float NOT NULL DEFAULT 0,
    [Inv_Num] varchar(8) NOT NULL DEFAULT '',
    [SeqNum] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [InsertedBy] varchar(100) NOT NULL DEFAULT SUSER_SNAME(),
    [InsertedDateTime] datetime NULL DEFAULT GETDATE(),
    [LastChangedBy] varchar(100) NOT NULL DEFAULT '',
    [LastChangedDateTime] datetime NULL
);
GO
CREATE TRIGGER [dbo].[PriceChange_Changed] ON [dbo].[PriceChange] AFTER INSERT, UPDATE AS UPDATE [PriceChange] SET [LastChangedDateTime]=GETDATE(), [LastChangedBy]=SUSER_SNAME() WHERE [SeqNum] IN (SELECT [SeqNum] FROM inserted)
GO
