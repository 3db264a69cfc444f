CREATE TABLE [dbo].[EC_IMP_ColorAdd] (
    [SeqNum] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [PIDColorNum] varchar(255) NOT NULL DEFAULT '',
    [DroppedDate] varchar(255) NOT NULL DEFAULT '',
    [EC832ColorSeqNum] int NOT NULL DEFAULT 0,
    [InActiveDate] varchar(255) NOT NULL DEFAULT '',
    [ColorNum] varchar(255) NOT NULL DEFAULT '',
    [ColorSeqNum] int NOT NULL DEFAULT 0,
    [InsertedBy] varchar(100) NOT NULL DEFAULT SUSER_SNAME(),
    [InsertedDateTime] datetime NULL DEFAULT GETDATE(),
    [LastChangedBy] varchar(100) NOT NULL DEFAULT '',
    [LastChangedDateTime] datetime NULL
);
GO
CREATE TRIGGER [dbo].[EC_IMP_ColorAdd_Changed] ON [dbo].[EC_IMP_ColorAdd] AFTER INSERT, UPDATE AS UPDATE [EC_IMP_ColorAdd] SET [LastChangedDateTime]=GETDATE(), [LastChangedBy]=SUSER_SNAME() WHERE [SeqNum] IN (SELECT [SeqNum] FROM inserted)
GO
