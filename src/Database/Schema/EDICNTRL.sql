CREATE TABLE [dbo].[EDICNTRL] (
    [SeqNum] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [Control_Num] int NOT NULL DEFAULT 0,
    [PO_Num] char(8) NOT NULL DEFAULT '',
    [FileType] char(4) NOT NULL DEFAULT '',
    [Supplier_DUNS] char(9) NOT NULL DEFAULT '',
    [InsertedBy] varchar(100) NOT NULL DEFAULT SUSER_SNAME(),
    [InsertedDateTime] datetime NULL DEFAULT GETDATE(),
    [LastChangedBy] varchar(100) NOT NULL DEFAULT '',
    [LastChangedDateTime] datetime NULL
);
GO
CREATE TRIGGER [dbo].[EDICNTRL_Changed] ON [dbo].[EDICNTRL] AFTER INSERT, UPDATE AS UPDATE [EDICNTRL] SET [LastChangedDateTime]=GETDATE(), [LastChangedBy]=SUSER_SNAME() WHERE [SeqNum] IN (SELECT [SeqNum] FROM inserted)
GO
