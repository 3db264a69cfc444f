-- Point-of-sale configuration lines, numbered by PosEqu (licence lines are stored encrypted).
CREATE TABLE [dbo].[POSConfig] (
    [seqNo] int NOT NULL PRIMARY KEY,
    [Line_] varchar(255) NOT NULL DEFAULT ''
);
