CREATE TABLE [dbo].[ChtActs] (
    [ActCode] varchar(6) NOT NULL DEFAULT '',
    [SubstCode] varchar(4) NULL,
    [ActName] varchar(30) NOT NULL DEFAULT '',
    [ActType] varchar(2) NOT NULL DEFAULT '',
    [DCBal] float NOT NULL DEFAULT 0,
    [CarryFwdBal] float NOT NULL DEFAULT 0,
    [CompareYTD] float NOT NULL DEFAULT 0,
    [Budget1] float NULL,
    [Budget2] float NULL,
    [Budget3] float NULL,
    [Budget4] float NULL,
    [Budget5] float NULL,
    [Budget6] float NULL,
    [Budget7] float NULL,
    [Budget8] float NULL,
    [Budget9] float NULL,
    [Budget10] float NULL,
    [Budget11] float NULL,
    [Budget12] float NULL,
    [Budget13] float NULL,
    [InActive] tinyint NOT NULL DEFAULT 0,
    [CFSActType] int NOT NULL DEFAULT 0,
    [SeqNum] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [GSTCodeSeqNum] int NOT NULL DEFAULT 0,
    [InsertedBy] varchar(100) NOT NULL DEFAULT SUSER_SNAME(),
    [InsertedDateTime] datetime NULL DEFAULT GETDATE(),
    [LastChangedBy] varchar(100) NOT NULL DEFAULT '',
    [LastChangedDateTime] datetime NULL
);
GO
CREATE TRIGGER [dbo].[ChtActs_Changed] ON [dbo].[ChtActs] AFTER INSERT, UPDATE AS UPDATE [ChtActs] SET [LastChangedDateTime]=GETDATE(), [LastChangedBy]=SUSER_SNAME() WHERE [SeqNum] IN (SELECT [SeqNum] FROM inserted)
GO
