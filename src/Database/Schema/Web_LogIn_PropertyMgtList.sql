CREATE TABLE [dbo].[Web_LogIn_PropertyMgtList] (
    [SeqNum] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [WebLoginSeqNum] int NOT NULL DEFAULT 0,
    [CustSeqNum] int NOT NULL DEFAULT 0,
    [InsertedBy] varchar(100) NOT NULL DEFAULT SUSER_SNAME(),
    [InsertedDateTime] datetime NULL DEFAULT GETDATE(),
    [LastChangedBy] varchar(100) NOT NULL DEFAULT '',
    [LastChangedDateTime] datetime NULL
);
GO
CREATE TRIGGER [dbo].[Web_LogIn_PropertyMgtList_Changed] ON [dbo].[Web_LogIn_PropertyMgtList] AFTER INSERT, UPDATE AS UPDATE [Web_LogIn_PropertyMgtList] SET [LastChangedDateTime]=GETDATE(), [LastChangedBy]=SUSER_SNAME() WHERE [SeqNum] IN (SELECT [SeqNum] FROM inserted)
GO
