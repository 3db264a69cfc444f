CREATE TABLE [dbo].[AIADetail] (
    [SEQNUM] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [AIASEQNUM] int NOT NULL DEFAULT 0,
    [B] varchar(255) NOT NULL DEFAULT '',
    [C] float NOT NULL DEFAULT 0,
    [D] float NOT NULL DEFAULT 0,
    [E] float NOT NULL DEFAULT 0,
    [F] float NOT NULL DEFAULT 0,
    [G] float NOT NULL DEFAULT 0,
    [H] float NOT NULL DEFAULT 0,
    [I] float NOT NULL DEFAULT 0,
    [BILLINGGROUPSEQNUM] int NOT NULL DEFAULT 0,
    [CHANGEORDERSTHISBILLING] float NOT NULL DEFAULT 0,
    [InsertedBy] varchar(100) NOT NULL DEFAULT SUSER_SNAME(),
    [InsertedDateTime] datetime NULL DEFAULT GETDATE(),
    [LastChangedBy] varchar(100) NOT NULL DEFAULT '',
    [LastChangedDateTime] datetime NULL
);
GO
CREATE TRIGGER [dbo].[AIADetail_Changed] ON [dbo].[AIADetail] AFTER INSERT, UPDATE AS UPDATE [AIADetail] SET [LastChangedDateTime]=GETDATE(), [LastChangedBy]=SUSER_SNAME() WHERE [SEQNUM] IN (SELECT [SEQNUM] FROM inserted)
GO
