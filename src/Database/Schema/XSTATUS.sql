CREATE TABLE [dbo].[XSTATUS] (
    [StatusID] tinyint NOT NULL PRIMARY KEY DEFAULT 0,
    [Status] char(30) NOT NULL DEFAULT '',
    [Unused] varchar(19) NULL,
    [MP2Status] int NOT NULL DEFAULT 0,
    [Mp2Edit] bit NOT NULL DEFAULT 0,
    [ZENLAVOEdit] bit NOT NULL DEFAULT 0,
    [Mp2DoneSig] bit NOT NULL DEFAULT 0,
    [Mp2DoneNoSig] bit NOT NULL DEFAULT 0,
    [StatusOrder] tinyint NOT NULL DEFAULT 0,
    [MP2Accepted] bit NOT NULL DEFAULT 0,
    [MP2Declined] bit NOT NULL DEFAULT 0,
    [InsertedBy] varchar(100) NOT NULL DEFAULT SUSER_SNAME(),
    [InsertedDateTime] datetime NULL DEFAULT GETDATE(),
    [LastChangedBy] varchar(100) NOT NULL DEFAULT '',
    [LastChangedDateTime] datetime NULL
);
GO
CREATE TRIGGER [dbo].[XSTATUS_Changed] ON [dbo].[XSTATUS] AFTER INSERT, UPDATE AS UPDATE [XSTATUS] SET [LastChangedDateTime]=GETDATE(), [LastChangedBy]=SUSER_SNAME() WHERE [StatusID] IN (SELECT [StatusID] FROM inserted)
GO

