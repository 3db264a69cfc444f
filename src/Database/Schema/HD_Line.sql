CREATE TABLE [dbo].[HD_Line] (
    [HD_Text] varchar(100) NOT NULL DEFAULT '',
    [Pr_Code] varchar(2) NOT NULL DEFAULT '',
    [ItemNum] varchar(48) NOT NULL DEFAULT '',
    [Name] varchar(80) NOT NULL DEFAULT '',
    [Description] varchar(80) NOT NULL DEFAULT '',
    [Units] varchar(2) NOT NULL DEFAULT '',
    [Qty] real NOT NULL DEFAULT 0,
    [DivBy9] tinyint NOT NULL DEFAULT 0,
    [Xtra1] varchar(20) NOT NULL DEFAULT '',
    [Header_SeqNum] int NOT NULL DEFAULT 0,
    [Seq_Num] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [HD_Store_Num] int NOT NULL DEFAULT 0,
    [PriceListSeqNum] int NOT NULL DEFAULT 0,
    [ColorSeqNum] int NOT NULL DEFAULT 0,
    [RetailPercent] int NOT NULL DEFAULT 0,
    [CostPercent] int NOT NULL DEFAULT 0,
    [PriceLocation] int NOT NULL DEFAULT 0,
    [InsertedBy] varchar(100) NOT NULL DEFAULT SUSER_SNAME(),
    [InsertedDateTime] datetime NULL DEFAULT GETDATE(),
    [LastChangedBy] varchar(100) NOT NULL DEFAULT '',
    [LastChangedDateTime] datetime NULL
);
GO
CREATE TRIGGER [dbo].[HD_Line_Changed] ON [dbo].[HD_Line] AFTER INSERT, UPDATE AS UPDATE [HD_Line] SET [LastChangedDateTime]=GETDATE(), [LastChangedBy]=SUSER_SNAME() WHERE [Seq_Num] IN (SELECT [Seq_Num] FROM inserted)
GO
