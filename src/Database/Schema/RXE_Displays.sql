CREATE TABLE [dbo].[RXE_Displays] (
    [SeqNum] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [DisplayName] varchar(255) NOT NULL DEFAULT '',
    [CCA] int NOT NULL DEFAULT 0,
    [Store] int NOT NULL DEFAULT 0,
    [Active] bit NOT NULL DEFAULT 0,
    [DisplayID] int NOT NULL DEFAULT 0,
    [DivisionName] varchar(1000) NOT NULL DEFAULT '',
    [DivisionCode] varchar(50) NOT NULL DEFAULT '',
    [InsertedBy] varchar(100) NOT NULL DEFAULT SUSER_SNAME(),
    [InsertedDateTime] datetime NULL DEFAULT GETDATE(),
    [LastChangedBy] varchar(100) NOT NULL DEFAULT '',
    [LastChangedDateTime] datetime NULL
);
GO
CREATE TRIGGER [dbo].[RXE_Displays_Changed] ON [dbo].[RXE_Displays] AFTER INSERT, UPDATE AS UPDATE [RXE_Displays] SET [LastChangedDateTime]=GETDATE(), [LastChangedBy]=SUSER_SNAME() WHERE [SeqNum] IN (SELECT [SeqNum] FROM inserted)
GO
