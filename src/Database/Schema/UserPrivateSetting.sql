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
