CREATE TABLE [dbo].[PROREFHD] (
    [Inv_Num] char(8) NOT NULL DEFAULT '',
    [ReferralTotal] float NOT NULL DEFAULT 0,
    [MemberNo] int NOT NULL DEFAULT 0,
    [MemberLevelOneDisc] float NOT NULL DEFAULT 0,
    [MemberLevelTwoDisc] float NOT NULL DEFAULT 0,
    [ClientLevelOneDisc] float NOT NULL DEFAULT 0,
    [ClientLevelTwoDisc] float NOT NULL DEFAULT 0,
    [ReferFeeMethod] char(10) NOT NULL DEFAULT '',
    [Locked] tinyint NOT NULL DEFAULT 0,
    [InsertedBy] varchar(100) NOT NULL DEFAULT SUSER_SNAME(),
    [InsertedDateTime] datetime NULL DEFAULT GETDATE(),
    [LastChangedBy] varchar(100) NOT NULL DEFAULT '',
    [LastChangedDateTime] datetime NULL,
    [SeqNum] int IDENTITY(1,1) NOT NULL PRIMARY KEY
);
GO
CREATE TRIGGER [dbo].[PROREFHD_Changed] ON [dbo].[PROREFHD] AFTER INSERT, UPDATE AS UPDATE [PROREFHD] SET [LastChangedDateTime]=GETDATE(), [LastChangedBy]=SUSER_SNAME() WHERE [SeqNum] IN (SELECT [SeqNum] FROM inserted)
GO
