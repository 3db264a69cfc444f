-- Attachments: a file name or a link (CodedString) filed under a picture group (InvType) and the
-- record's parameters.
CREATE TABLE [dbo].[ZENLAVOPict] (
    [SeqNum] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [InvType] int NOT NULL DEFAULT 0,
    [ParamOne] varchar(80) NOT NULL DEFAULT '',
    [ParamTwo] varchar(80) NOT NULL DEFAULT '',
    [ParamThree] varchar(80) NOT NULL DEFAULT '',
    [Description] varchar(256) NOT NULL DEFAULT '',
    [FileName] varchar(256) NOT NULL DEFAULT '',
    [CodedString] varchar(1000) NOT NULL DEFAULT '',
    [InsertedBy] varchar(100) NOT NULL DEFAULT SUSER_SNAME(),
    [InsertedDateTime] datetime NULL DEFAULT GETDATE(),
    [LastChangedBy] varchar(100) NOT NULL DEFAULT '',
    [LastChangedDateTime] datetime NULL
);
GO
CREATE TRIGGER [dbo].[ZENLAVOPict_Changed] ON [dbo].[ZENLAVOPict] AFTER INSERT, UPDATE AS UPDATE [ZENLAVOPict] SET [LastChangedDateTime]=GETDATE(), [LastChangedBy]=SUSER_SNAME() WHERE [SeqNum] IN (SELECT [SeqNum] FROM inserted)
GO
