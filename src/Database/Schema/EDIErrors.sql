CREATE TABLE [dbo].[EDIErrors] (
    [SeqNum] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [Doc_Identifier] varchar(255) NOT NULL DEFAULT '',
    [Date] int NOT NULL DEFAULT 0,
    [Data_Seg] varchar(255) NOT NULL DEFAULT '',
    [Data_Element] int NOT NULL DEFAULT 0,
    [Error_Num] tinyint NOT NULL DEFAULT 0,
    [Error_Desc] varchar(255) NOT NULL DEFAULT '',
    [Error_Severity] tinyint NOT NULL DEFAULT 0,
    [Value] varchar(255) NOT NULL DEFAULT '',
    [Time] int NOT NULL DEFAULT 0,
    [Extra] varchar(255) NOT NULL DEFAULT '',
    [InsertedBy] varchar(100) NOT NULL DEFAULT SUSER_SNAME(),
    [InsertedDateTime] datetime NULL DEFAULT GETDATE(),
    [LastChangedBy] varchar(100) NOT NULL DEFAULT '',
    [LastChangedDateTime] datetime NULL
);
GO
CREATE TRIGGER [dbo].[EDIErrors_Changed] ON [dbo].[EDIErrors] AFTER INSERT, UPDATE AS UPDATE [EDIErrors] SET [LastChangedDateTime]=GETDATE(), [LastChangedBy]=SUSER_SNAME() WHERE [SeqNum] IN (SELECT [SeqNum] FROM inserted)
GO
