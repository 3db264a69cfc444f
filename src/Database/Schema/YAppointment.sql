CREATE TABLE [dbo].[YAppointment] (
    [AppointmentID] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [HomeBuyerID] int NULL,
    [DesignConsultant] varchar(50) NOT NULL DEFAULT '',
    [DesignCenter] varchar(50) NOT NULL DEFAULT '',
    [Date] varchar(255) NOT NULL DEFAULT '',
    [StartTime] varchar(255) NOT NULL DEFAULT '',
    [EndTime] varchar(255) NOT NULL DEFAULT '',
    [Details] varchar(254) NOT NULL DEFAULT '',
    [ApptNumber] tinyint NOT NULL DEFAULT 0,
    [Cancelled] tinyint NOT NULL DEFAULT 0,
    [Confirmed] tinyint NOT NULL DEFAULT 0,
    [Print] tinyint NOT NULL DEFAULT 0,
    [DropIn] tinyint NOT NULL DEFAULT 0,
    [Type] varchar(25) NOT NULL DEFAULT '',
    [UnusedString] char(1) NOT NULL DEFAULT '',
    [InsertedBy] varchar(100) NOT NULL DEFAULT SUSER_SNAME(),
    [InsertedDateTime] datetime NULL DEFAULT GETDATE(),
    [LastChangedBy] varchar(100) NOT NULL DEFAULT '',
    [LastChangedDateTime] datetime NULL
);
GO
CREATE TRIGGER [dbo].[YAppointment_Changed] ON [dbo].[YAppointment] AFTER INSERT, UPDATE AS UPDATE [YAppointment] SET [LastChangedDateTime]=GETDATE(), [LastChangedBy]=SUSER_SNAME() WHERE [AppointmentID] IN (SELECT [AppointmentID] FROM inserted)
GO
