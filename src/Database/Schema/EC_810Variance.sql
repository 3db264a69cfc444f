CREATE TABLE [dbo].[EC_810Variance] (
    [SenderID] varchar(15) NULL,
    [R_Qty_Type] int NOT NULL DEFAULT 0,
    [R_Qty] real NOT NULL DEFAULT 0,
    [R_Price_Type] int NOT NULL DEFAULT 0,
    [R_Price] real NOT NULL DEFAULT 0,
    [I_Qty_Type] int NOT NULL DEFAULT 0,
    [I_Qty] real NOT NULL DEFAULT 0,
    [I_Price_Type] int NOT NULL DEFAULT 0,
    [I_Price] real NOT NULL DEFAULT 0,
    [SeqNum] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [InsertedBy] varchar(100) NOT NULL DEFAULT SUSER_SNAME(),
    [InsertedDateTime] datetime NULL DEFAULT GETDATE(),
    [LastChangedBy] varchar(100) NOT NULL DEFAULT '',
    [LastChangedDateTime] datetime NULL
);
GO
CREATE TRIGGER [dbo].[EC_810Variance_Changed] ON [dbo].[EC_810Variance] AFTER INSERT, UPDATE AS UPDATE [EC_810Variance] SET [LastChangedDateTime]=GETDATE(), [LastChangedBy]=SUSER_SNAME() WHERE [SeqNum] IN (SELECT [SeqNum] FROM inserted)
GO
