CREATE TABLE [dbo].[ProRef] (
    [Locked] tinyint NOT NULL DEFAULT 0,
    [Inv_Num] varchar(8) NOT NULL DEFAULT '',
    [Referral] float NOT NULL DEFAULT 0,
    [InsertedBy] varchar(100) NOT NULL DEFAULT SUSER_SNAME(),
    [InsertedDateTime] datetime NULL DEFAULT GETDATE(),
    [LastChangedBy] varchar(100) NOT NULL DEFAULT '',
    [LastChangedDateTime] datetime NULL,
    [SeqNum] int IDENTITY(1,1) NOT NULL PRIMARY KEY
);
GO
CREATE TRIGGER [dbo].[ProRef_Changed] ON [dbo].[ProRef] AFTER INSERT, UPDATE AS UPDATE [ProRef] SET [LastChangedDateTime]=GETDATE(), [LastChangedBy]=SUSER_SNAME() WHERE [SeqNum] IN (SELECT [SeqNum] FROM inserted)
GO
