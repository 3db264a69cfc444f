CREATE TABLE [dbo].[LineComm] (
    [Pr_Code] smallint NOT NULL DEFAULT 0,
    [Price1] float NOT NULL DEFAULT 0,
    [Price2] float NOT NULL DEFAULT 0,
    [Price3] float NOT NULL DEFAULT 0,
    [Price4] float NOT NULL DEFAULT 0,
    [Price5] float NOT NULL DEFAULT 0,
    [Price6] float NOT NULL DEFAULT 0,
    [Commission1] float NOT NULL DEFAULT 0,
    [Commission2] float NOT NULL DEFAULT 0,
    [Commission3] float NOT NULL DEFAULT 0,
    [Commission4] float NOT NULL DEFAULT 0,
    [Commission5] float NOT NULL DEFAULT 0,
    [Commission6] float NOT NULL DEFAULT 0,
    [TransDate] varchar(255) NOT NULL DEFAULT '',
    [InsertedBy] varchar(100) NOT NULL DEFAULT SUSER_SNAME(),
    [InsertedDateTime] datetime NULL DEFAULT GETDATE(),
    [LastChangedBy] varchar(100) NOT NULL DEFAULT '',
    [LastChangedDateTime] datetime NULL,
    [Seqnum] int IDENTITY(1,1) NOT NULL PRIMARY KEY
);
GO
CREATE TRIGGER [dbo].[LineComm_Changed] ON [dbo].[LineComm] AFTER INSERT, UPDATE AS UPDATE [LineComm] SET [LastChangedDateTime]=GETDATE(), [LastChangedBy]=SUSER_SNAME() WHERE [Seqnum] IN (SELECT [Seqnum] FROM inserted)
GO
