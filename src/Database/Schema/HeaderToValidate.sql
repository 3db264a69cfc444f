CREATE TABLE [dbo].[HeaderToValidate] (
    [SeqNum] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [Inv_Num] varchar(9) NOT NULL DEFAULT '',
    [InsertedBy] varchar(100) NOT NULL DEFAULT SUSER_SNAME(),
    [InsertedDateTime] datetime NULL DEFAULT GETDATE(),
    [LastChangedBy] varchar(100) NOT NULL DEFAULT '',
    [LastChangedDateTime] datetime NULL
);
GO
CREATE TRIGGER [dbo].[HeaderToValidate_Changed] ON [dbo].[HeaderToValidate] AFTER INSERT, UPDATE AS UPDATE [HeaderToValidate] SET [LastChangedDateTime]=GETDATE(), [LastChangedBy]=SUSER_SNAME() WHERE [SeqNum] IN (SELECT [SeqNum] FROM inserted)
GO
