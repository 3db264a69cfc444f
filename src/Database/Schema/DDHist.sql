CREATE TABLE [dbo].[DDHist] (
    [SeqNum] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [SSNumber] char(17) NOT NULL DEFAULT '',
    [PerSeqNum] int NOT NULL DEFAULT 0,
    [LastName] char(80) NOT NULL DEFAULT '',
    [FirstName] char(80) NOT NULL DEFAULT '',
    [ActNum] char(17) NOT NULL DEFAULT '',
    [Amount] float NOT NULL DEFAULT 0,
    [DateAvail] int NOT NULL DEFAULT 0,
    [PDate] int NOT NULL DEFAULT 0,
    [Mode] char(1) NOT NULL DEFAULT '',
    [Type] char(1) NOT NULL DEFAULT '',
    [BankTr] int NOT NULL DEFAULT 0,
    [DummyPlaceHold] char(16) NOT NULL DEFAULT '',
    [Status] char(1) NOT NULL DEFAULT '',
    [XMitDate] int NOT NULL DEFAULT 0,
    [CustName] varchar(80) NOT NULL DEFAULT '',
    [Inv_Num] varchar(30) NOT NULL DEFAULT '',
    [InsertedBy] varchar(100) NOT NULL DEFAULT SUSER_SNAME(),
    [InsertedDateTime] datetime NULL DEFAULT GETDATE(),
    [LastChangedBy] varchar(100) NOT NULL DEFAULT '',
    [LastChangedDateTime] datetime NULL
);
GO
CREATE TRIGGER [dbo].[DDHist_Changed] ON [dbo].[DDHist] AFTER INSERT, UPDATE AS UPDATE [DDHist] SET [LastChangedDateTime]=GETDATE(), [LastChangedBy]=SUSER_SNAME() WHERE [SeqNum] IN (SELECT [SeqNum] FROM inserted)
GO
