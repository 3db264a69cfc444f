CREATE TABLE [dbo].[JCXTComm] (
    [SeqNum] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [HeadSeqNum] int NULL,
    [Name] varchar(80) NULL,
    [Role] varchar(30) NULL,
    [ExtraCommSeqNum] int NULL,
    [Comm_Schd] int NULL,
    [OrderType] varchar(1) NOT NULL DEFAULT '',
    [InsertedBy] varchar(100) NOT NULL DEFAULT SUSER_SNAME(),
    [InsertedDateTime] datetime NULL DEFAULT GETDATE(),
    [LastChangedBy] varchar(100) NOT NULL DEFAULT '',
    [LastChangedDateTime] datetime NULL
);
GO
CREATE TRIGGER [dbo].[JCXTComm_Changed] ON [dbo].[JCXTComm] AFTER INSERT, UPDATE AS UPDATE [JCXTComm] SET [LastChangedDateTime]=GETDATE(), [LastChangedBy]=SUSER_SNAME() WHERE [SeqNum] IN (SELECT [SeqNum] FROM inserted)
GO
