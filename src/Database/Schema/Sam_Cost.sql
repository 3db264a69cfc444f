CREATE TABLE [dbo].[Sam_Cost] (
    [SeqNum] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [ProdSeqNum] int NOT NULL DEFAULT 0,
    [CostType] varchar(255) NOT NULL DEFAULT '',
    [Cost] float NOT NULL DEFAULT 0,
    [MinQty] float NOT NULL DEFAULT 0,
    [StartDate] varchar(255) NOT NULL DEFAULT '',
    [EndDate] varchar(255) NOT NULL DEFAULT '',
    [InsertedBy] varchar(100) NOT NULL DEFAULT SUSER_SNAME(),
    [InsertedDateTime] datetime NULL DEFAULT GETDATE(),
    [LastChangedBy] varchar(100) NOT NULL DEFAULT '',
    [LastChangedDateTime] datetime NULL
);
GO
CREATE TRIGGER [dbo].[Sam_Cost_Changed] ON [dbo].[Sam_Cost] AFTER INSERT, UPDATE AS UPDATE [Sam_Cost] SET [LastChangedDateTime]=GETDATE(), [LastChangedBy]=SUSER_SNAME() WHERE [SeqNum] IN (SELECT [SeqNum] FROM inserted)
GO
