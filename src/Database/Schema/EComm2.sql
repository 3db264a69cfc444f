CREATE TABLE [dbo].[EComm2] (
    [SQL_SeqNum] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [EComm_Seq_Num] int NOT NULL DEFAULT 0,
    [PSE_Store] int NOT NULL DEFAULT 0,
    [Account_Num] varchar(255) NOT NULL DEFAULT '',
    [Priv_Supplier] varchar(255) NOT NULL DEFAULT '',
    [Seq_Num] int NOT NULL DEFAULT 0,
    [Xtra] varchar(255) NOT NULL DEFAULT '',
    [RecState] tinyint NOT NULL DEFAULT 0,
    [InsertedBy] varchar(100) NOT NULL DEFAULT SUSER_SNAME(),
    [InsertedDateTime] datetime NULL DEFAULT GETDATE(),
    [LastChangedBy] varchar(100) NOT NULL DEFAULT '',
    [LastChangedDateTime] datetime NULL
);
GO
CREATE TRIGGER [dbo].[EComm2_Changed] ON [dbo].[EComm2] AFTER INSERT, UPDATE AS UPDATE [EComm2] SET [LastChangedDateTime]=GETDATE(), [LastChangedBy]=SUSER_SNAME() WHERE [SQL_SeqNum] IN (SELECT [SQL_SeqNum] FROM inserted)
GO
