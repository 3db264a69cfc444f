CREATE TABLE [dbo].[Measure_XREF] (
    [Pr_Code] varchar(2) NOT NULL DEFAULT '',
    [TabName] varchar(80) NOT NULL DEFAULT '',
    [SeqNum] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [InsertedBy] varchar(100) NOT NULL DEFAULT SUSER_SNAME(),
    [InsertedDateTime] datetime NULL DEFAULT GETDATE(),
    [LastChangedBy] varchar(100) NOT NULL DEFAULT '',
    [LastChangedDateTime] datetime NULL
);
GO
CREATE TRIGGER [dbo].[Measure_XREF_Changed] ON [dbo].[Measure_XREF] AFTER INSERT, UPDATE AS UPDATE [Measure_XREF] SET [LastChangedDateTime]=GETDATE(), [LastChangedBy]=SUSER_SNAME() WHERE [SeqNum] IN (SELECT [SeqNum] FROM inserted)
GO
