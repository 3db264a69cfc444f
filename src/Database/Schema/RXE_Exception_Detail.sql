CREATE TABLE [dbo].[RXE_Exception_Detail] (
    [SeqNum] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [ExceptionSeqNum] int NOT NULL DEFAULT 0,
    [PricelevelMapSeqNum] int NOT NULL DEFAULT 0,
    [Active] tinyint NOT NULL DEFAULT 0,
    [Margin] float NOT NULL DEFAULT 0,
    [FrtAmt] float NOT NULL DEFAULT 0,
    [OverHeadAmt] float NOT NULL DEFAULT 0,
    [EverGuardAmt] float NOT NULL DEFAULT 0,
    [PadAmt] float NOT NULL DEFAULT 0,
    [LaborAmt] float NOT NULL DEFAULT 0,
    [User1Amt] float NOT NULL DEFAULT 0,
    [User2Amt] float NOT NULL DEFAULT 0,
    [User3Amt] float NOT NULL DEFAULT 0,
    [User4Amt] float NOT NULL DEFAULT 0,
    [User5Amt] float NOT NULL DEFAULT 0,
    [User6Amt] float NOT NULL DEFAULT 0,
    [InsertedBy] varchar(100) NOT NULL DEFAULT SUSER_SNAME(),
    [InsertedDateTime] datetime NULL DEFAULT GETDATE(),
    [LastChangedBy] varchar(100) NOT NULL DEFAULT '',
    [LastChangedDateTime] datetime NULL
);
GO
CREATE TRIGGER [dbo].[RXE_Exception_Detail_Changed] ON [dbo].[RXE_Exception_Detail] AFTER INSERT, UPDATE AS UPDATE [RXE_Exception_Detail] SET [LastChangedDateTime]=GETDATE(), [LastChangedBy]=SUSER_SNAME() WHERE [SeqNum] IN (SELECT [SeqNum] FROM inserted)
GO
