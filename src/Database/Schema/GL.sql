CREATE TABLE [dbo].[GL] (
    [SeqNum] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [Trans_Date] varchar(255) NOT NULL DEFAULT '',
    [Period] smallint NOT NULL DEFAULT 0,
    [Act_Code] varchar(6) NOT NULL DEFAULT '',
    [Description] varchar(20) NOT NULL DEFAULT '',
    [Beg_Bal] float NOT NULL DEFAULT 0,
    [Debit] float NOT NULL DEFAULT 0,
    [Credit] float NOT NULL DEFAULT 0,
    [End_Bal] float NOT NULL DEFAULT 0,
    [Trans_Type] char(1) NOT NULL DEFAULT '',
    [Store_Loc] int NOT NULL DEFAULT 0,
    [InsertedBy] varchar(100) NOT NULL DEFAULT SUSER_SNAME(),
    [InsertedDateTime] datetime NULL DEFAULT GETDATE(),
    [LastChangedBy] varchar(100) NOT NULL DEFAULT '',
    [LastChangedDateTime] datetime NULL
);
GO
CREATE TRIGGER [dbo].[GL_Changed] ON [dbo].[GL] AFTER INSERT, UPDATE AS UPDATE [GL] SET [LastChangedDateTime]=GETDATE(), [LastChangedBy]=SUSER_SNAME() WHERE [SeqNum] IN (SELECT [SeqNum] FROM inserted)
GO
