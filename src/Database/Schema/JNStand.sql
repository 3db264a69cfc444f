CREATE TABLE [dbo].[JNStand] (
    [RecNo] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [Act_Code] varchar(6) NOT NULL DEFAULT '',
    [Act_Name] varchar(30) NOT NULL DEFAULT '',
    [Sub_Act] int NOT NULL DEFAULT 0,
    [Debit] float NOT NULL DEFAULT 0,
    [Credit] float NOT NULL DEFAULT 0,
    [Description] varchar(20) NOT NULL DEFAULT '',
    [Op_ID] varchar(3) NOT NULL DEFAULT '',
    [Trans_Date] varchar(255) NOT NULL DEFAULT '',
    [Comment] varchar(75) NOT NULL DEFAULT '',
    [Store_Loc] int NOT NULL DEFAULT 0,
    [RecOrder] int NULL,
    [PostType] int NOT NULL DEFAULT 0,
    [ControlPostAmtDebit] float NOT NULL DEFAULT 0,
    [ControlPostAmtCredit] float NOT NULL DEFAULT 0,
    [LastPostedAmtDebit] float NOT NULL DEFAULT 0,
    [LastPostedAmtCredit] float NOT NULL DEFAULT 0,
    [TotalPostedAmtDebit] float NOT NULL DEFAULT 0,
    [TotalPostedAmtCredit] float NOT NULL DEFAULT 0,
    [PostFreq] int NOT NULL DEFAULT 0,
    [PostedCount] int NOT NULL DEFAULT 0,
    [LastPostedDate] varchar(255) NOT NULL DEFAULT '',
    [StartDate] varchar(255) NOT NULL DEFAULT '',
    [InsertedBy] varchar(100) NOT NULL DEFAULT SUSER_SNAME(),
    [InsertedDateTime] datetime NULL DEFAULT GETDATE(),
    [LastChangedBy] varchar(100) NOT NULL DEFAULT '',
    [LastChangedDateTime] datetime NULL
);
GO
CREATE TRIGGER [dbo].[JNStand_Changed] ON [dbo].[JNStand] AFTER INSERT, UPDATE AS UPDATE [JNStand] SET [LastChangedDateTime]=GETDATE(), [LastChangedBy]=SUSER_SNAME() WHERE [RecNo] IN (SELECT [RecNo] FROM inserted)
GO
