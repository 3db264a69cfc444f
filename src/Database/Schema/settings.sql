-- Tables that Zenlavo.Settings.AbstractSettings reads and writes.

-- Settings by name: ConfigStore (the table a setting class names), ParameterType (its section),
-- Parameter (its key). UserName is the user a setting belongs to, or 'Global' for shared ones.
CREATE TABLE [dbo].[UserPrivateSetting] (
    [SeqNum] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [UserName] varchar(100) NOT NULL,
    [ConfigStore] varchar(100) NOT NULL,
    [ParameterType] varchar(100) NOT NULL,
    [Parameter] varchar(100) NOT NULL,
    [ParameterValue] varchar(max) NOT NULL DEFAULT ''
);

-- Point-of-sale configuration lines, numbered by PosEqu (licence lines are stored encrypted).
CREATE TABLE [dbo].[POSConfig] (
    [seqNo] int NOT NULL PRIMARY KEY,
    [Line_] varchar(255) NOT NULL DEFAULT ''
);

-- System configuration lines, numbered from 1.
CREATE TABLE [dbo].[RSysConfig] (
    [LineNum] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [Line] char(80) NULL,
    [InsertedBy] varchar(100) NOT NULL DEFAULT '',
    [InsertedDateTime] datetime NULL,
    [LastChangedBy] varchar(100) NOT NULL DEFAULT '',
    [LastChangedDateTime] datetime NULL
);
