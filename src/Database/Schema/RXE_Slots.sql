CREATE TABLE [dbo].[RXE_Slots] (
    [SeqNum] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [RXE_DisplaySeqNum] int NOT NULL DEFAULT 0,
    [SlotName] varchar(255) NOT NULL DEFAULT '',
    [CCA] int NOT NULL DEFAULT 0,
    [DisplayID] int NOT NULL DEFAULT 0,
    [SlotID] int NOT NULL DEFAULT 0,
    [InsertedBy] varchar(100) NOT NULL DEFAULT SUSER_SNAME(),
    [InsertedDateTime] datetime NULL DEFAULT GETDATE(),
    [LastChangedBy] varchar(100) NOT NULL DEFAULT '',
    [LastChangedDateTime] datetime NULL
);
GO
CREATE TRIGGER [dbo].[RXE_Slots_Changed] ON [dbo].[RXE_Slots] AFTER INSERT, UPDATE AS UPDATE [RXE_Slots] SET [LastChangedDateTime]=GETDATE(), [LastChangedBy]=SUSER_SNAME() WHERE [SeqNum] IN (SELECT [SeqNum] FROM inserted)
GO
