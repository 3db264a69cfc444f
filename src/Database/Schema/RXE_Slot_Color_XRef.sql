CREATE TABLE [dbo].[RXE_Slot_Color_XRef] (
    [SeqNum] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [RXE_SlotSeqNum] int NOT NULL DEFAULT 0,
    [ColorSeqNum] int NOT NULL DEFAULT 0,
    [InsertedBy] varchar(100) NOT NULL DEFAULT SUSER_SNAME(),
    [InsertedDateTime] datetime NULL DEFAULT GETDATE(),
    [LastChangedBy] varchar(100) NOT NULL DEFAULT '',
    [LastChangedDateTime] datetime NULL
);
GO
CREATE TRIGGER [dbo].[RXE_Slot_Color_XRef_Changed] ON [dbo].[RXE_Slot_Color_XRef] AFTER INSERT, UPDATE AS UPDATE [RXE_Slot_Color_XRef] SET [LastChangedDateTime]=GETDATE(), [LastChangedBy]=SUSER_SNAME() WHERE [SeqNum] IN (SELECT [SeqNum] FROM inserted)
GO
