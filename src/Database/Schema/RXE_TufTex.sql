CREATE TABLE [dbo].[RXE_TufTex] (
    [SeqNum] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [LoadAmt] float NOT NULL DEFAULT 0,
    [LoadType] int NOT NULL DEFAULT 0,
    [InsertedBy] varchar(100) NOT NULL DEFAULT SUSER_SNAME(),
    [InsertedDateTime] datetime NULL DEFAULT GETDATE(),
    [LastChangedBy] varchar(100) NOT NULL DEFAULT '',
    [LastChangedDateTime] datetime NULL
);
GO
CREATE TRIGGER [dbo].[RXE_TufTex_Changed] ON [dbo].[RXE_TufTex] AFTER INSERT, UPDATE AS UPDATE [RXE_TufTex] SET [LastChangedDateTime]=GETDATE(), [LastChangedBy]=SUSER_SNAME() WHERE [SeqNum] IN (SELECT [SeqNum] FROM inserted)
GO
