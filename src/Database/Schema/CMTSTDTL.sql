CREATE TABLE [dbo].[CMTSTDTL] (
    [TestDetailID] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [TestID] int NOT NULL DEFAULT 0,
    [DateCreated] varchar(8) NOT NULL DEFAULT '',
    [CreatedBy] varchar(255) NOT NULL DEFAULT '',
    [DateEdited] varchar(8) NOT NULL DEFAULT '',
    [EditedBy] varchar(255) NOT NULL DEFAULT '',
    [Number] tinyint NOT NULL DEFAULT 0,
    [Type] varchar(255) NOT NULL DEFAULT '',
    [StartTime] varchar(10) NOT NULL DEFAULT '',
    [StopTime] varchar(10) NOT NULL DEFAULT '',
    [StartQty] float NOT NULL DEFAULT 0,
    [StopQty] float NOT NULL DEFAULT 0,
    [Completed] tinyint NOT NULL DEFAULT 0,
    [InsertedBy] varchar(100) NOT NULL DEFAULT SUSER_SNAME(),
    [InsertedDateTime] datetime NULL DEFAULT GETDATE(),
    [LastChangedBy] varchar(100) NOT NULL DEFAULT '',
    [LastChangedDateTime] datetime NULL
);
GO
CREATE TRIGGER [dbo].[CMTSTDTL_Changed] ON [dbo].[CMTSTDTL] AFTER INSERT, UPDATE AS UPDATE [CMTSTDTL] SET [LastChangedDateTime]=GETDATE(), [LastChangedBy]=SUSER_SNAME() WHERE [TestDetailID] IN (SELECT [TestDetailID] FROM inserted)
GO
