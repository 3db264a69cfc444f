CREATE TABLE [dbo].[Truck] (
    [SeqNum] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [TruckNum] varchar(255) NOT NULL DEFAULT '',
    [Store] int NOT NULL DEFAULT 0,
    [Year] int NOT NULL DEFAULT 0,
    [Make] varchar(255) NOT NULL DEFAULT '',
    [Model] varchar(255) NOT NULL DEFAULT '',
    [Description] varchar(255) NOT NULL DEFAULT '',
    [VIN] varchar(255) NOT NULL DEFAULT '',
    [PlateNumber] varchar(255) NOT NULL DEFAULT '',
    [RegExpDate] varchar(255) NOT NULL DEFAULT '',
    [Odometer_Current] int NOT NULL DEFAULT 0,
    [Purchase_Price] float NOT NULL DEFAULT 0,
    [Purchase_Date] varchar(255) NOT NULL DEFAULT '',
    [Odometer_Purchase] int NOT NULL DEFAULT 0,
    [ServiceType_Last] varchar(255) NOT NULL DEFAULT '',
    [ServiceType_Next] varchar(255) NOT NULL DEFAULT '',
    [Odometer_NextService] int NOT NULL DEFAULT 0,
    [Sold_Price] float NOT NULL DEFAULT 0,
    [Sold_Date] varchar(255) NOT NULL DEFAULT '',
    [Odometer_Sold] int NOT NULL DEFAULT 0,
    [GVWR] int NOT NULL DEFAULT 0,
    [GCWR] int NOT NULL DEFAULT 0,
    [GAWR] int NOT NULL DEFAULT 0,
    [GWUOM] varchar(255) NOT NULL DEFAULT '',
    [InsertedBy] varchar(100) NOT NULL DEFAULT SUSER_SNAME(),
    [InsertedDateTime] datetime NULL DEFAULT GETDATE(),
    [LastChangedBy] varchar(100) NOT NULL DEFAULT '',
    [LastChangedDateTime] datetime NULL
);
GO
CREATE TRIGGER [dbo].[Truck_Changed] ON [dbo].[Truck] AFTER INSERT, UPDATE AS UPDATE [Truck] SET [LastChangedDateTime]=GETDATE(), [LastChangedBy]=SUSER_SNAME() WHERE [SeqNum] IN (SELECT [SeqNum] FROM inserted)
GO
