CREATE TABLE [dbo].[EDC_ErrorsOmmission] (
    [SeqNum] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [Area] varchar(255) NOT NULL DEFAULT '',
    [CustSeqNum] int NOT NULL DEFAULT 0,
    [ProductSeqNum] int NOT NULL DEFAULT 0,
    [ColorSeqNum] int NOT NULL DEFAULT 0,
    [Description] varchar(255) NOT NULL DEFAULT '',
    [Date] varchar(255) NOT NULL DEFAULT '',
    [Time] varchar(255) NOT NULL DEFAULT '',
    [InsertedBy] varchar(100) NOT NULL DEFAULT SUSER_SNAME(),
    [InsertedDateTime] datetime NULL DEFAULT GETDATE(),
    [LastChangedBy] varchar(100) NOT NULL DEFAULT '',
    [LastChangedDateTime] datetime NULL
);
GO
CREATE TRIGGER [dbo].[EDC_ErrorsOmmission_Changed] ON [dbo].[EDC_ErrorsOmmission] AFTER INSERT, UPDATE AS UPDATE [EDC_ErrorsOmmission] SET [LastChangedDateTime]=GETDATE(), [LastChangedBy]=SUSER_SNAME() WHERE [SeqNum] IN (SELECT [SeqNum] FROM inserted)
GO
