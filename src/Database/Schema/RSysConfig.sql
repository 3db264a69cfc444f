-- System configuration lines, numbered from 1.
CREATE TABLE [dbo].[RSysConfig] (
    [LineNum] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [Line] char(80) NULL,
    [InsertedBy] varchar(100) NOT NULL DEFAULT '',
    [InsertedDateTime] datetime NULL,
    [LastChangedBy] varchar(100) NOT NULL DEFAULT '',
    [LastChangedDateTime] datetime NULL
);
