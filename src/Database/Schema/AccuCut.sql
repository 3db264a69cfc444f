CREATE TABLE [dbo].[AccuCut] (
    [SeqNum] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [OrderNumber] varchar(8) NOT NULL DEFAULT '',
    [OrderLine] int NOT NULL DEFAULT 0,
    [WOLine] int NOT NULL DEFAULT 0,
    [ItemCode] varchar(40) NOT NULL DEFAULT '',
    [ItemStyle] char(80) NOT NULL DEFAULT '',
    [ItemColor] char(80) NOT NULL DEFAULT '',
    [RollNumber] varchar(12) NOT NULL DEFAULT '',
    [CutDyeLot] char(48) NOT NULL DEFAULT '',
    [CutUOM] varchar(1) NOT NULL DEFAULT '',
    [CutLength] float NOT NULL DEFAULT 0,
    [ActualLengthCut] float NOT NULL DEFAULT 0,
    [RollWidth] float NOT NULL DEFAULT 0,
    [RollAssignedAcCut] varchar(12) NOT NULL DEFAULT '',
    [CustomerName] varchar(80) NOT NULL DEFAULT '',
    [CustomerAddress] varchar(128) NOT NULL DEFAULT '',
    [CutStatus] char(1) NOT NULL DEFAULT '',
    [Export] varchar(5) NOT NULL DEFAULT '',
    [Cancel] varchar(5) NOT NULL DEFAULT '',
    [Manual] varchar(5) NOT NULL DEFAULT '',
    [CutDate] int NOT NULL DEFAULT 0,
    [DeleteMsg] varchar(128) NOT NULL DEFAULT '',
    [Store] int NOT NULL DEFAULT 0,
    [InsertedBy] varchar(100) NOT NULL DEFAULT SUSER_SNAME(),
    [InsertedDateTime] datetime NULL DEFAULT GETDATE(),
    [LastChangedBy] varchar(100) NOT NULL DEFAULT '',
    [LastChangedDateTime] datetime NULL
);
GO
CREATE TRIGGER [dbo].[AccuCut_Changed] ON [dbo].[AccuCut] AFTER INSERT, UPDATE AS UPDATE [AccuCut] SET [LastChangedDateTime]=GETDATE(), [LastChangedBy]=SUSER_SNAME() WHERE [SeqNum] IN (SELECT [SeqNum] FROM inserted)
GO
