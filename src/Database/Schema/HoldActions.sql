-- The actions a hold can block, by the text the hold system reads; the catalogue of the five it knows ships with it.
CREATE TABLE [dbo].[HoldActions] (
    [SeqNum] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [HoldType] char(1) NOT NULL DEFAULT '',
    [HoldAction] varchar(80) NOT NULL DEFAULT '',
    [InsertedBy] varchar(100) NOT NULL DEFAULT SUSER_SNAME(),
    [InsertedDateTime] datetime NULL DEFAULT GETDATE(),
    [LastChangedBy] varchar(100) NOT NULL DEFAULT '',
    [LastChangedDateTime] datetime NULL
);
GO
CREATE TRIGGER [dbo].[HoldActions_Changed] ON [dbo].[HoldActions] AFTER INSERT, UPDATE AS UPDATE [HoldActions] SET [LastChangedDateTime]=GETDATE(), [LastChangedBy]=SUSER_SNAME() WHERE [SeqNum] IN (SELECT [SeqNum] FROM inserted)
GO
-- The catalogue: the actions the hold system knows, in the exact text it matches (HoldActionHelper.GetHoldFlag).
INSERT INTO [dbo].[HoldActions] ([HoldAction]) VALUES ('Cannot Add Order'), ('Cannot Add Lines'), ('Cannot Generate Picking Ticket'),
    ('Cannot Generate Purchase Order'), ('Cannot Schedule')
GO
