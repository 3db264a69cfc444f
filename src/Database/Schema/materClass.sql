CREATE TABLE [dbo].[materClass] (
    [SEQNUM] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [SENDERID] varchar(15) NULL,
    [CLASS] varchar(3) NULL,
    [SCLASS] varchar(3) NULL,
    [RESCOM] int NULL,
    [PRCODE] varchar(2) NULL,
    [InsertedBy] varchar(100) NOT NULL DEFAULT SUSER_SNAME(),
    [InsertedDateTime] datetime NULL DEFAULT GETDATE(),
    [LastChangedBy] varchar(100) NOT NULL DEFAULT '',
    [LastChangedDateTime] datetime NULL
);
GO
CREATE TRIGGER [dbo].[materClass_Changed] ON [dbo].[materClass] AFTER INSERT, UPDATE AS UPDATE [materClass] SET [LastChangedDateTime]=GETDATE(), [LastChangedBy]=SUSER_SNAME() WHERE [SEQNUM] IN (SELECT [SEQNUM] FROM inserted)
GO
