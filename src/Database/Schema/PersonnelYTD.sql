CREATE TABLE [dbo].[PersonnelYTD] (
    [SeqNum] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [PerSeqNum] int NOT NULL DEFAULT 0,
    [Type] char(1) NOT NULL DEFAULT '',
    [State] char(5) NOT NULL DEFAULT '',
    [Act] int NOT NULL DEFAULT 0,
    [Sub] tinyint NOT NULL DEFAULT 0,
    [Amount] float NULL,
    [InsertedBy] varchar(100) NOT NULL DEFAULT SUSER_SNAME(),
    [InsertedDateTime] datetime NULL DEFAULT GETDATE(),
    [LastChangedBy] varchar(100) NOT NULL DEFAULT '',
    [LastChangedDateTime] datetime NULL
);
GO
CREATE TRIGGER [dbo].[PersonnelYTD_Changed] ON [dbo].[PersonnelYTD] AFTER INSERT, UPDATE AS UPDATE [PersonnelYTD] SET [LastChangedDateTime]=GETDATE(), [LastChangedBy]=SUSER_SNAME() WHERE [SeqNum] IN (SELECT [SeqNum] FROM inserted)
GO
