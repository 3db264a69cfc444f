CREATE TABLE [dbo].[PDFHistory] (
    [SeqNum] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [PDF] varchar(30) NOT NULL DEFAULT '',
    [DateCreated] varchar(8) NOT NULL DEFAULT '',
    [TimeCreated] varchar(30) NOT NULL DEFAULT '',
    [CreatedByUser] varchar(30) NOT NULL DEFAULT '',
    [CreatedByMachine] varchar(30) NOT NULL DEFAULT '',
    [SourceTable] tinyint NOT NULL DEFAULT 0,
    [SourceID] int NOT NULL DEFAULT 0,
    [Description] varchar(30) NOT NULL DEFAULT '',
    [Details] varchar(30) NOT NULL DEFAULT '',
    [InsertedBy] varchar(100) NOT NULL DEFAULT SUSER_SNAME(),
    [InsertedDateTime] datetime NULL DEFAULT GETDATE(),
    [LastChangedBy] varchar(100) NOT NULL DEFAULT '',
    [LastChangedDateTime] datetime NULL
);
GO
CREATE TRIGGER [dbo].[PDFHistory_Changed] ON [dbo].[PDFHistory] AFTER INSERT, UPDATE AS UPDATE [PDFHistory] SET [LastChangedDateTime]=GETDATE(), [LastChangedBy]=SUSER_SNAME() WHERE [SeqNum] IN (SELECT [SeqNum] FROM inserted)
GO
