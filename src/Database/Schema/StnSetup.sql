-- A store's set-up for the Stone Mountain receiving export (Stonext.CheckTalneVia/GetTalneViaPath):
-- a store of StoreType 'STNMTN' writes its received rolls and items as text files under AsciiFilePath.
CREATE TABLE [dbo].[StnSetup] (
    [SeqNum] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [Store] int NOT NULL DEFAULT 0,
    [StoreType] varchar(10) NOT NULL DEFAULT '',
    [AsciiFilePath] varchar(255) NOT NULL DEFAULT ''
);
GO
