CREATE TABLE [dbo].[ECMaster_PO_EDI_Suppliers] (
    [SeqNum] int NOT NULL DEFAULT 0,
    [SQL_SeqNum] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [Supplier] varchar(255) NOT NULL DEFAULT '',
    [Supplier_Add_1] varchar(255) NOT NULL DEFAULT '',
    [Supplier_Add_2] varchar(255) NOT NULL DEFAULT '',
    [Supplier_City] varchar(255) NOT NULL DEFAULT '',
    [Supplier_State] varchar(255) NOT NULL DEFAULT '',
    [Supplier_Zip] varchar(255) NOT NULL DEFAULT '',
    [Supplier_Telephone] varchar(255) NOT NULL DEFAULT '',
    [Supplier_Fax] varchar(255) NOT NULL DEFAULT '',
    [Class_of_Contract] varchar(255) NOT NULL DEFAULT '',
    [AcctNum_with_Vendor] varchar(255) NOT NULL DEFAULT '',
    [Department_Number] varchar(255) NOT NULL DEFAULT '',
    [Active] tinyint NOT NULL DEFAULT 0,
    [Vendor_Num] varchar(255) NOT NULL DEFAULT '',
    [Dir_Path] varchar(255) NOT NULL DEFAULT '',
    [Down_Config_SeqNum] int NOT NULL DEFAULT 0,
    [ID_Qualifier] varchar(255) NOT NULL DEFAULT '',
    [Receiver_ID] varchar(255) NOT NULL DEFAULT '',
    [Sender_ID_Qualifier] varchar(255) NOT NULL DEFAULT '',
    [Sender_ID] varchar(255) NOT NULL DEFAULT '',
    [Xtra] varchar(255) NOT NULL DEFAULT '',
    [ClientPhone] varchar(255) NOT NULL DEFAULT '',
    [InsertedBy] varchar(100) NOT NULL DEFAULT SUSER_SNAME(),
    [InsertedDateTime] datetime NULL DEFAULT GETDATE(),
    [LastChangedBy] varchar(100) NOT NULL DEFAULT '',
    [LastChangedDateTime] datetime NULL
);
GO
CREATE TRIGGER [dbo].[ECMaster_PO_EDI_Suppliers_Changed] ON [dbo].[ECMaster_PO_EDI_Suppliers] AFTER INSERT, UPDATE AS UPDATE [ECMaster_PO_EDI_Suppliers] SET [LastChangedDateTime]=GETDATE(), [LastChangedBy]=SUSER_SNAME() WHERE [SQL_SeqNum] IN (SELECT [SQL_SeqNum] FROM inserted)
GO
