CREATE TABLE [dbo].[EstOrder] (
    [SeqNum] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [EstimateNum] varchar(8) NOT NULL DEFAULT '',
    [InvoiceNum] varchar(8) NOT NULL DEFAULT '',
    [ExportDate] varchar(255) NOT NULL DEFAULT '',
    [SourceID] int NOT NULL DEFAULT 0,
    [DestinationID] int NOT NULL DEFAULT 0,
    [InsertedBy] varchar(100) NOT NULL DEFAULT SUSER_SNAME(),
    [InsertedDateTime] datetime NULL DEFAULT GETDATE(),
    [LastChangedBy] varchar(100) NOT NULL DEFAULT '',
    [LastChangedDateTime] datetime NULL
);
GO
CREATE TRIGGER [dbo].[EstOrder_Changed] ON [dbo].[EstOrder] AFTER INSERT, UPDATE AS UPDATE [EstOrder] SET [LastChangedDateTime]=GETDATE(), [LastChangedBy]=SUSER_SNAME() WHERE [SeqNum] IN (SELECT [SeqNum] FROM inserted)
GO
