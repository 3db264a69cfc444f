-- A changed field of a row, written once (AuditLog.Save only inserts) and found by its RowVer.
CREATE TABLE [dbo].[AuditLog] (
    [TableName] varchar(100) NOT NULL DEFAULT '',
    [KeyField1] varchar(100) NOT NULL DEFAULT '',
    [KeyField2] varchar(100) NOT NULL DEFAULT '',
    [KeyField3] varchar(100) NOT NULL DEFAULT '',
    [KeyField4] varchar(100) NOT NULL DEFAULT '',
    [FieldName] varchar(100) NOT NULL DEFAULT '',
    [OldValue] varchar(100) NOT NULL DEFAULT '',
    [NewValue] varchar(100) NOT NULL DEFAULT '',
    [UserName] varchar(100) NOT NULL DEFAULT '',
    [DateTime] datetime NULL,
    [RowVer] rowversion NOT NULL
);
GO
