CREATE TABLE [dbo].[PO_Cuts] (
    [SeqNum] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [PoNum] varchar(255) NOT NULL DEFAULT '',
    [PoLine] int NOT NULL DEFAULT 0,
    [Width] float NOT NULL DEFAULT 0,
    [Length] float NOT NULL DEFAULT 0,
    [Comments] varchar(255) NOT NULL DEFAULT '',
    [Xtra] varchar(255) NOT NULL DEFAULT '',
    [InsertedBy] varchar(100) NOT NULL DEFAULT SUSER_SNAME(),
    [InsertedDateTime] datetime NULL DEFAULT GETDATE(),
    [LastChangedBy] varchar(100) NOT NULL DEFAULT '',
    [LastChangedDateTime] datetime NULL
);
GO
CREATE TRIGGER [dbo].[PO_Cuts_Changed] ON [dbo].[PO_Cuts] AFTER INSERT, UPDATE AS UPDATE [PO_Cuts] SET [LastChangedDateTime]=GETDATE(), [LastChangedBy]=SUSER_SNAME() WHERE [SeqNum] IN (SELECT [SeqNum] FROM inserted)
GO
