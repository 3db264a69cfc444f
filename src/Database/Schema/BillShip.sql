CREATE TABLE [dbo].[BillShip] (
    [Inv_Num] varchar(8) NOT NULL DEFAULT '',
    [Line_Num] smallint NOT NULL DEFAULT 0,
    [Pr_Code] tinyint NOT NULL DEFAULT 0,
    [Roll_Item_Num] varchar(48) NOT NULL DEFAULT '',
    [ItemSeqNum] int NOT NULL DEFAULT 0,
    [PickTicketPrinted] tinyint NOT NULL DEFAULT 0,
    [AIABilled] tinyint NOT NULL DEFAULT 0,
    [SeqNum] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [InsertedBy] varchar(100) NOT NULL DEFAULT SUSER_SNAME(),
    [InsertedDateTime] datetime NULL DEFAULT GETDATE(),
    [LastChangedBy] varchar(100) NOT NULL DEFAULT '',
    [LastChangedDateTime] datetime NULL
);
GO
CREATE TRIGGER [dbo].[BillShip_Changed] ON [dbo].[BillShip] AFTER INSERT, UPDATE AS UPDATE [BillShip] SET [LastChangedDateTime]=GETDATE(), [LastChangedBy]=SUSER_SNAME() WHERE [SeqNum] IN (SELECT [SeqNum] FROM inserted)
GO
