CREATE TABLE [dbo].[EC_ASNOrder] (
    [SeqNum] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [HeaderSeqNum] int NOT NULL DEFAULT 0,
    [HL_IDNum] varchar(255) NOT NULL DEFAULT '',
    [HL_ParentNum] varchar(255) NOT NULL DEFAULT '',
    [PONum] varchar(255) NOT NULL DEFAULT '',
    [PODate] varchar(255) NOT NULL DEFAULT '',
    [SellingCoName] varchar(255) NOT NULL DEFAULT '',
    [SellingRefNum] varchar(255) NOT NULL DEFAULT '',
    [OrderStoreNum] varchar(255) NOT NULL DEFAULT '',
    [DeliveryContact] varchar(255) NOT NULL DEFAULT '',
    [DelContPhone] varchar(255) NOT NULL DEFAULT '',
    [OrderContact] varchar(255) NOT NULL DEFAULT '',
    [OrderContPhone] varchar(255) NOT NULL DEFAULT '',
    [InsertedBy] varchar(100) NOT NULL DEFAULT SUSER_SNAME(),
    [InsertedDateTime] datetime NULL DEFAULT GETDATE(),
    [LastChangedBy] varchar(100) NOT NULL DEFAULT '',
    [LastChangedDateTime] datetime NULL
);
GO
CREATE TRIGGER [dbo].[EC_ASNOrder_Changed] ON [dbo].[EC_ASNOrder] AFTER INSERT, UPDATE AS UPDATE [EC_ASNOrder] SET [LastChangedDateTime]=GETDATE(), [LastChangedBy]=SUSER_SNAME() WHERE [SeqNum] IN (SELECT [SeqNum] FROM inserted)
GO
