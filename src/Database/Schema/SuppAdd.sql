CREATE TABLE [dbo].[SuppAdd] (
    [SEQNUM] int NOT NULL PRIMARY KEY DEFAULT 0,
    [SUPPSEQNUM] int NULL,
    [SUPLOAD] float NULL,
    [InsertedBy] varchar(100) NOT NULL DEFAULT SUSER_SNAME(),
    [InsertedDateTime] datetime NULL DEFAULT GETDATE(),
    [LastChangedBy] varchar(100) NOT NULL DEFAULT '',
    [LastChangedDateTime] datetime NULL
);
GO
CREATE TRIGGER [dbo].[SuppAdd_Changed] ON [dbo].[SuppAdd] AFTER INSERT, UPDATE AS UPDATE [SuppAdd] SET [LastChangedDateTime]=GETDATE(), [LastChangedBy]=SUSER_SNAME() WHERE [SEQNUM] IN (SELECT [SEQNUM] FROM inserted)
GO
