CREATE TABLE [dbo].[TaxResp] (
    [SeqNum] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [Store] int NOT NULL DEFAULT 0,
    [Act] int NOT NULL DEFAULT 0,
    [Desc] varchar(255) NOT NULL DEFAULT '',
    [SS_Number] varchar(255) NOT NULL DEFAULT '',
    [FullName] varchar(255) NOT NULL DEFAULT '',
    [Level] varchar(255) NOT NULL DEFAULT '',
    [Type] varchar(255) NOT NULL DEFAULT '',
    [State] varchar(255) NOT NULL DEFAULT '',
    [EmployerResp] float NOT NULL DEFAULT 0,
    [EmployeeResp] float NOT NULL DEFAULT 0,
    [PayDate] varchar(255) NOT NULL DEFAULT '',
    [ChkNum] int NOT NULL DEFAULT 0,
    [DateSeqNum] tinyint NOT NULL DEFAULT 0,
    [Voided] tinyint NOT NULL DEFAULT 0,
    [InsertedBy] varchar(100) NOT NULL DEFAULT SUSER_SNAME(),
    [InsertedDateTime] datetime NULL DEFAULT GETDATE(),
    [LastChangedBy] varchar(100) NOT NULL DEFAULT '',
    [LastChangedDateTime] datetime NULL
);
GO
CREATE TRIGGER [dbo].[TaxResp_Changed] ON [dbo].[TaxResp] AFTER INSERT, UPDATE AS UPDATE [TaxResp] SET [LastChangedDateTime]=GETDATE(), [LastChangedBy]=SUSER_SNAME() WHERE [SeqNum] IN (SELECT [SeqNum] FROM inserted)
GO
