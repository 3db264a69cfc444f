CREATE TABLE [dbo].[GW_DisplayDtl] (
    [SeqNum] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [DisplayID] varchar(100) NOT NULL DEFAULT '',
    [SlotName] varchar(100) NOT NULL DEFAULT '',
    [RevelationStyleNumber] varchar(100) NOT NULL DEFAULT '',
    [SizeID] varchar(100) NOT NULL DEFAULT '',
    [ColorID] varchar(100) NOT NULL DEFAULT '',
    [InsertedBy] varchar(100) NOT NULL DEFAULT SUSER_SNAME(),
    [InsertedDateTime] datetime NULL DEFAULT GETDATE(),
    [LastChangedBy] varchar(100) NOT NULL DEFAULT '',
    [LastChangedDateTime] datetime NULL
);
GO
CREATE TRIGGER [dbo].[GW_DisplayDtl_Changed] ON [dbo].[GW_DisplayDtl] AFTER INSERT, UPDATE AS UPDATE [GW_DisplayDtl] SET [LastChangedDateTime]=GETDATE(), [LastChangedBy]=SUSER_SNAME() WHERE [SeqNum] IN (SELECT [SeqNum] FROM inserted)
GO
