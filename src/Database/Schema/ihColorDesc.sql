CREATE TABLE [dbo].[ihColorDesc] (
    [COLORSEQNUM] int NOT NULL PRIMARY KEY DEFAULT 0,
    [SEQNUM] int NOT NULL DEFAULT 0,
    [PRIVATECOLOR] varchar(80) NOT NULL DEFAULT '',
    [COLORDESC] varchar(80) NULL,
    [REORDERLEVEL] int NULL,
    [REORDERQTY] int NULL,
    [InsertedBy] varchar(100) NOT NULL DEFAULT SUSER_SNAME(),
    [InsertedDateTime] datetime NULL DEFAULT GETDATE(),
    [LastChangedBy] varchar(100) NOT NULL DEFAULT '',
    [LastChangedDateTime] datetime NULL
);
GO
CREATE TRIGGER [dbo].[ihColorDesc_Changed] ON [dbo].[ihColorDesc] AFTER INSERT, UPDATE AS UPDATE [ihColorDesc] SET [LastChangedDateTime]=GETDATE(), [LastChangedBy]=SUSER_SNAME() WHERE [COLORSEQNUM] IN (SELECT [COLORSEQNUM] FROM inserted)
GO
