CREATE TABLE [dbo].[ECInvoice_Match] (
    [Detail_SeqNum] int NOT NULL DEFAULT 0,
    [Seq_Num] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [PO_Num] char(8) NOT NULL DEFAULT '',
    [PO_Line] int NOT NULL DEFAULT 0,
    [Qty_Matched] float NOT NULL DEFAULT 0,
    [AutoMatched] tinyint NOT NULL DEFAULT 0,
    [PO_PrCode] char(2) NOT NULL DEFAULT '',
    [Item_Num] char(48) NOT NULL DEFAULT '',
    [Item_SeqNum] int NOT NULL DEFAULT 0,
    [Len_Matched] float NOT NULL DEFAULT 0,
    [Wid_Matched] float NOT NULL DEFAULT 0,
    [Filler] char(84) NOT NULL DEFAULT '',
    [InsertedBy] varchar(100) NOT NULL DEFAULT SUSER_SNAME(),
    [InsertedDateTime] datetime NULL DEFAULT GETDATE(),
    [LastChangedBy] varchar(100) NOT NULL DEFAULT '',
    [LastChangedDateTime] datetime NULL
);
GO
CREATE TRIGGER [dbo].[ECInvoice_Match_Changed] ON [dbo].[ECInvoice_Match] AFTER INSERT, UPDATE AS UPDATE [ECInvoice_Match] SET [LastChangedDateTime]=GETDATE(), [LastChangedBy]=SUSER_SNAME() WHERE [Seq_Num] IN (SELECT [Seq_Num] FROM inserted)
GO
