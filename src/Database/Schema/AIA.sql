CREATE TABLE [dbo].[AIA] (
    [SEQNUM] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [BILLINGGROUPSEQNUM] int NOT NULL DEFAULT 0,
    [DATECREATED] varchar(255) NOT NULL DEFAULT '',
    [TIMECREATED] int NOT NULL DEFAULT 0,
    [PERIODTO] varchar(255) NOT NULL DEFAULT '',
    [APPLICATIONNUMBER] int NOT NULL DEFAULT 0,
    [APPLICATIONDATE] varchar(255) NOT NULL DEFAULT '',
    [ApprovedDate] varchar(255) NOT NULL DEFAULT '',
    [ApprovedBy] varchar(255) NULL,
    [PrintDate] varchar(255) NOT NULL DEFAULT '',
    [DeletedDate] varchar(255) NOT NULL DEFAULT '',
    [FinalAIA] tinyint NOT NULL DEFAULT 0,
    [InsertedBy] varchar(100) NOT NULL DEFAULT SUSER_SNAME(),
    [InsertedDateTime] datetime NULL DEFAULT GETDATE(),
    [LastChangedBy] varchar(100) NOT NULL DEFAULT '',
    [LastChangedDateTime] datetime NULL
);
GO
CREATE TRIGGER [dbo].[AIA_Changed] ON [dbo].[AIA] AFTER INSERT, UPDATE AS UPDATE [AIA] SET [LastChangedDateTime]=GETDATE(), [LastChangedBy]=SUSER_SNAME() WHERE [SEQNUM] IN (SELECT [SEQNUM] FROM inserted)
GO
