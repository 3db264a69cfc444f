CREATE TABLE [dbo].[zz_Pricelist_PatternData] (
    [SeqNum] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [PatternLength] float NOT NULL DEFAULT 0,
    [PatternWidth] float NOT NULL DEFAULT 0,
    [PatternDrop] float NOT NULL DEFAULT 0,
    [InsertedBy] varchar(100) NOT NULL DEFAULT SUSER_SNAME(),
    [InsertedDateTime] datetime NULL DEFAULT GETDATE(),
    [LastChangedBy] varchar(100) NOT NULL DEFAULT '',
    [LastChangedDateTime] datetime NULL
);
GO
CREATE TRIGGER [dbo].[zz_Pricelist_PatternData_Changed] ON [dbo].[zz_Pricelist_PatternData] AFTER INSERT, UPDATE AS UPDATE [zz_Pricelist_PatternData] SET [LastChangedDateTime]=GETDATE(), [LastChangedBy]=SUSER_SNAME() WHERE [SeqNum] IN (SELECT [SeqNum] FROM inserted)
GO
