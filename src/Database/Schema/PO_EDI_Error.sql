CREATE TABLE [dbo].[PO_EDI_Error] (
    [SeqNum] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [PO_Num] char(8) NOT NULL DEFAULT '',
    [PO_Line] int NOT NULL DEFAULT 0,
    [Control_Num] int NOT NULL DEFAULT 0,
    [Pass_Fail] int NOT NULL DEFAULT 0,
    [Error_Code] int NOT NULL DEFAULT 0,
    [Doc_Type] int NOT NULL DEFAULT 0,
    [Doc_ID] int NOT NULL DEFAULT 0,
    [Vendor_DUNS] int NOT NULL DEFAULT 0,
    [Date] int NOT NULL DEFAULT 0,
    [Time] int NOT NULL DEFAULT 0,
    [Times_Rep] int NOT NULL DEFAULT 0,
    [InsertedBy] varchar(100) NOT NULL DEFAULT SUSER_SNAME(),
    [InsertedDateTime] datetime NULL DEFAULT GETDATE(),
    [LastChangedBy] varchar(100) NOT NULL DEFAULT '',
    [LastChangedDateTime] datetime NULL
);
GO
CREATE TRIGGER [dbo].[PO_EDI_Error_Changed] ON [dbo].[PO_EDI_Error] AFTER INSERT, UPDATE AS UPDATE [PO_EDI_Error] SET [LastChangedDateTime]=GETDATE(), [LastChangedBy]=SUSER_SNAME() WHERE [SeqNum] IN (SELECT [SeqNum] FROM inserted)
GO
