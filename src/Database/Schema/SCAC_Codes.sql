CREATE TABLE [dbo].[SCAC_Codes] (
    [SeqNum] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [SCAC] char(4) NOT NULL DEFAULT '',
    [Company_Name] char(45) NOT NULL DEFAULT '',
    [City] char(25) NOT NULL DEFAULT '',
    [State] char(5) NOT NULL DEFAULT '',
    [MC_Number] char(20) NOT NULL DEFAULT '',
    [Participation_Type] char(20) NOT NULL DEFAULT '',
    [InsertedBy] varchar(100) NOT NULL DEFAULT SUSER_SNAME(),
    [InsertedDateTime] datetime NULL DEFAULT GETDATE(),
    [LastChangedBy] varchar(100) NOT NULL DEFAULT '',
    [LastChangedDateTime] datetime NULL
);
GO
CREATE TRIGGER [dbo].[SCAC_Codes_Changed] ON [dbo].[SCAC_Codes] AFTER INSERT, UPDATE AS UPDATE [SCAC_Codes] SET [LastChangedDateTime]=GETDATE(), [LastChangedBy]=SUSER_SNAME() WHERE [SeqNum] IN (SELECT [SeqNum] FROM inserted)
GO
