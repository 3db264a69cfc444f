CREATE TABLE [dbo].[RXE_LoadLabels] (
    [SeqNum] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [Label1] varchar(255) NOT NULL DEFAULT '',
    [Label2] varchar(255) NOT NULL DEFAULT '',
    [Label3] varchar(255) NOT NULL DEFAULT '',
    [Label4] varchar(255) NOT NULL DEFAULT '',
    [Label5] varchar(255) NOT NULL DEFAULT '',
    [InsertedBy] varchar(100) NOT NULL DEFAULT SUSER_SNAME(),
    [InsertedDateTime] datetime NULL DEFAULT GETDATE(),
    [LastChangedBy] varchar(100) NOT NULL DEFAULT '',
    [LastChangedDateTime] datetime NULL
);
GO
CREATE TRIGGER [dbo].[RXE_LoadLabels_Changed] ON [dbo].[RXE_LoadLabels] AFTER INSERT, UPDATE AS UPDATE [RXE_LoadLabels] SET [LastChangedDateTime]=GETDATE(), [LastChangedBy]=SUSER_SNAME() WHERE [SeqNum] IN (SELECT [SeqNum] FROM inserted)
GO
