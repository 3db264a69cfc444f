CREATE TABLE [dbo].[PersonalTimeOff] (
    [SeqNum] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [PerSeqNum] int NOT NULL DEFAULT 0,
    [Type] char(1) NOT NULL DEFAULT '',
    [Date] varchar(255) NOT NULL DEFAULT '',
    [DaysOff] float NOT NULL DEFAULT 0,
    [Reason] varchar(30) NOT NULL DEFAULT '',
    [InsertedBy] varchar(100) NOT NULL DEFAULT SUSER_SNAME(),
    [InsertedDateTime] datetime NULL DEFAULT GETDATE(),
    [LastChangedBy] varchar(100) NOT NULL DEFAULT '',
    [LastChangedDateTime] datetime NULL
);
GO
CREATE TRIGGER [dbo].[PersonalTimeOff_Changed] ON [dbo].[PersonalTimeOff] AFTER INSERT, UPDATE AS UPDATE [PersonalTimeOff] SET [LastChangedDateTime]=GETDATE(), [LastChangedBy]=SUSER_SNAME() WHERE [SeqNum] IN (SELECT [SeqNum] FROM inserted)
GO
