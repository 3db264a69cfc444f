CREATE TABLE [dbo].[ReferalAudit] (
    [SeqNum] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [PersonID] int NOT NULL DEFAULT 0,
    [PInv_Num] varchar(8) NOT NULL DEFAULT '',
    [RelatedInv_Num] varchar(8) NOT NULL DEFAULT '',
    [RelatedID] int NOT NULL DEFAULT 0,
    [Action] tinyint NOT NULL DEFAULT 0,
    [Date_Created] varchar(255) NOT NULL DEFAULT '',
    [InsertedBy] varchar(100) NOT NULL DEFAULT SUSER_SNAME(),
    [InsertedDateTime] datetime NULL DEFAULT GETDATE(),
    [LastChangedBy] varchar(100) NOT NULL DEFAULT '',
    [LastChangedDateTime] datetime NULL
);
GO
CREATE TRIGGER [dbo].[ReferalAudit_Changed] ON [dbo].[ReferalAudit] AFTER INSERT, UPDATE AS UPDATE [ReferalAudit] SET [LastChangedDateTime]=GETDATE(), [LastChangedBy]=SUSER_SNAME() WHERE [SeqNum] IN (SELECT [SeqNum] FROM inserted)
GO
