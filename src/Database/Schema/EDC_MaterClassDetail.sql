CREATE TABLE [dbo].[EDC_MaterClassDetail] (
    [SeqNum] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [Class] varchar(255) NOT NULL DEFAULT '',
    [ClassDesc] varchar(255) NOT NULL DEFAULT '',
    [SClass] varchar(255) NOT NULL DEFAULT '',
    [SClassDesc] varchar(255) NOT NULL DEFAULT '',
    [InsertedBy] varchar(100) NOT NULL DEFAULT SUSER_SNAME(),
    [InsertedDateTime] datetime NULL DEFAULT GETDATE(),
    [LastChangedBy] varchar(100) NOT NULL DEFAULT '',
    [LastChangedDateTime] datetime NULL
);
GO
CREATE TRIGGER [dbo].[EDC_MaterClassDetail_Changed] ON [dbo].[EDC_MaterClassDetail] AFTER INSERT, UPDATE AS UPDATE [EDC_MaterClassDetail] SET [LastChangedDateTime]=GETDATE(), [LastChangedBy]=SUSER_SNAME() WHERE [SeqNum] IN (SELECT [SeqNum] FROM inserted)
GO
