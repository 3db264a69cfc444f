CREATE TABLE [dbo].[DelTicketBatch] (
    [BatchNum] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [InsertedBy] varchar(100) NOT NULL DEFAULT SUSER_SNAME(),
    [InsertedDateTime] datetime NULL DEFAULT GETDATE(),
    [LastChangedBy] varchar(100) NOT NULL DEFAULT '',
    [LastChangedDateTime] datetime NULL,
    [Scanned] tinyint NOT NULL DEFAULT 0
);
GO
CREATE TRIGGER [dbo].[DelTicketBatch_Changed] ON [dbo].[DelTicketBatch] AFTER INSERT, UPDATE AS UPDATE [DelTicketBatch] SET [LastChangedDateTime]=GETDATE(), [LastChangedBy]=SUSER_SNAME() WHERE [BatchNum] IN (SELECT [BatchNum] FROM inserted)
GO
