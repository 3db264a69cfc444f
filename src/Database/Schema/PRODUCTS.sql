CREATE TABLE [dbo].[PRODUCTS] (
    [SEQNUM] int NOT NULL PRIMARY KEY DEFAULT 0,
    [LASTRUNDATE] int NULL,
    [LASTRUNTIME] int NULL,
    [MAINTENANCETYPE] varchar(255) NULL,
    [InsertedBy] varchar(100) NOT NULL DEFAULT SUSER_SNAME(),
    [InsertedDateTime] datetime NULL DEFAULT GETDATE(),
    [LastChangedBy] varchar(100) NOT NULL DEFAULT '',
    [LastChangedDateTime] datetime NULL
);
GO
CREATE TRIGGER [dbo].[PRODUCTS_Changed] ON [dbo].[PRODUCTS] AFTER INSERT, UPDATE AS UPDATE [PRODUCTS] SET [LastChangedDateTime]=GETDATE(), [LastChangedBy]=SUSER_SNAME() WHERE [SEQNUM] IN (SELECT [SEQNUM] FROM inserted)
GO
