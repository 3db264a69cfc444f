CREATE TABLE [dbo].[AIABilled] (
    [HEADERSEQNUM] int NOT NULL PRIMARY KEY DEFAULT 0,
    [AIASEQNUM] int NOT NULL DEFAULT 0,
    [BILLINGGROUPNUMBER] int NULL,
    [InsertedBy] varchar(100) NOT NULL DEFAULT SUSER_SNAME(),
    [InsertedDateTime] datetime NULL DEFAULT GETDATE(),
    [LastChangedBy] varchar(100) NOT NULL DEFAULT '',
    [LastChangedDateTime] datetime NULL
);
GO
CREATE TRIGGER [dbo].[AIABilled_Changed] ON [dbo].[AIABilled] AFTER INSERT, UPDATE AS UPDATE [AIABilled] SET [LastChangedDateTime]=GETDATE(), [LastChangedBy]=SUSER_SNAME() WHERE [HEADERSEQNUM] IN (SELECT [HEADERSEQNUM] FROM inserted)
GO
