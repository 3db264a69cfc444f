CREATE TABLE [dbo].[EDC_MaterClass] (
    [SeqNum] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [Class] varchar(4) NOT NULL DEFAULT '',
    [SClass] varchar(4) NOT NULL DEFAULT '',
    [ResCom] varchar(1) NOT NULL DEFAULT '',
    [PrCode] varchar(2) NOT NULL DEFAULT '',
    [InsertedBy] varchar(100) NOT NULL DEFAULT SUSER_SNAME(),
    [InsertedDateTime] datetime NULL DEFAULT GETDATE(),
    [LastChangedBy] varchar(100) NOT NULL DEFAULT '',
    [LastChangedDateTime] datetime NULL
);
GO
CREATE TRIGGER [dbo].[EDC_MaterClass_Changed] ON [dbo].[EDC_MaterClass] AFTER INSERT, UPDATE AS UPDATE [EDC_MaterClass] SET [LastChangedDateTime]=GETDATE(), [LastChangedBy]=SUSER_SNAME() WHERE [SeqNum] IN (SELECT [SeqNum] FROM inserted)
GO
