CREATE TABLE [dbo].[EDC_810ITD] (
    [Seqnum] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [HeaderSeqNum] int NOT NULL DEFAULT 0,
    [ITD_1] varchar(2) NOT NULL DEFAULT '',
    [ITD_2] varchar(2) NOT NULL DEFAULT '',
    [ITD_3] real NOT NULL DEFAULT 0,
    [ITD_4] varchar(8) NOT NULL DEFAULT '',
    [ITD_5] int NOT NULL DEFAULT 0,
    [ITD_6] varchar(8) NOT NULL DEFAULT '',
    [ITD_7] int NOT NULL DEFAULT 0,
    [ITD_8] real NOT NULL DEFAULT 0,
    [ITD_12] varchar(80) NOT NULL DEFAULT '',
    [InsertedBy] varchar(100) NOT NULL DEFAULT SUSER_SNAME(),
    [InsertedDateTime] datetime NULL DEFAULT GETDATE(),
    [LastChangedBy] varchar(100) NOT NULL DEFAULT '',
    [LastChangedDateTime] datetime NULL
);
GO
CREATE TRIGGER [dbo].[EDC_810ITD_Changed] ON [dbo].[EDC_810ITD] AFTER INSERT, UPDATE AS UPDATE [EDC_810ITD] SET [LastChangedDateTime]=GETDATE(), [LastChangedBy]=SUSER_SNAME() WHERE [Seqnum] IN (SELECT [Seqnum] FROM inserted)
GO
