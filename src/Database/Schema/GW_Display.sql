CREATE TABLE [dbo].[GW_Display] (
    [SeqNum] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [DisplayID] varchar(255) NOT NULL DEFAULT '',
    [DisplayName] varchar(255) NOT NULL DEFAULT '',
    [DivisionName] varchar(255) NOT NULL DEFAULT '',
    [DivisionCode] varchar(255) NOT NULL DEFAULT '',
    [InsertedBy] varchar(100) NOT NULL DEFAULT SUSER_SNAME(),
    [InsertedDateTime] datetime NULL DEFAULT GETDATE(),
    [LastChangedBy] varchar(100) NOT NULL DEFAULT '',
    [LastChangedDateTime] datetime NULL
);
GO
CREATE TRIGGER [dbo].[GW_Display_Changed] ON [dbo].[GW_Display] AFTER INSERT, UPDATE AS UPDATE [GW_Display] SET [LastChangedDateTime]=GETDATE(), [LastChangedBy]=SUSER_SNAME() WHERE [SeqNum] IN (SELECT [SeqNum] FROM inserted)
GO
