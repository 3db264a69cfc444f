CREATE TABLE [dbo].[Manufacturer] (
    [SeqNum] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [Manufacturer] varchar(80) NOT NULL DEFAULT '',
    [Manf_Address1] varchar(30) NOT NULL DEFAULT '',
    [Manf_Address2] varchar(30) NOT NULL DEFAULT '',
    [Manf_City_State] varchar(30) NOT NULL DEFAULT '',
    [Manf_Cont] varchar(30) NOT NULL DEFAULT '',
    [Manf_Cont_Phone] varchar(12) NOT NULL DEFAULT '',
    [Pay_To] varchar(80) NOT NULL DEFAULT '',
    [Address1] varchar(30) NOT NULL DEFAULT '',
    [Address2] varchar(30) NOT NULL DEFAULT '',
    [City_State] varchar(30) NOT NULL DEFAULT '',
    [Payee_Cont] varchar(30) NOT NULL DEFAULT '',
    [Payee_Cont_Phone] varchar(12) NOT NULL DEFAULT '',
    [Terms_Days] smallint NOT NULL DEFAULT 0,
    [Disc_Perc] float NOT NULL DEFAULT 0,
    [Ytd_Purch_Grs] float NOT NULL DEFAULT 0,
    [Ytd_Purch_Net] float NOT NULL DEFAULT 0,
    [Account_No] varchar(25) NOT NULL DEFAULT '',
    [EmailAddress1] varchar(100) NOT NULL DEFAULT '',
    [EmailAddress2] varchar(100) NOT NULL DEFAULT '',
    [Extra] varchar(12) NOT NULL DEFAULT '',
    [Extra2] varchar(11) NOT NULL DEFAULT '',
    [InsertedBy] varchar(100) NOT NULL DEFAULT SUSER_SNAME(),
    [InsertedDateTime] datetime NULL DEFAULT GETDATE(),
    [LastChangedBy] varchar(100) NOT NULL DEFAULT '',
    [LastChangedDateTime] datetime NULL
);
GO
CREATE TRIGGER [dbo].[Manufacturer_Changed] ON [dbo].[Manufacturer] AFTER INSERT, UPDATE AS UPDATE [Manufacturer] SET [LastChangedDateTime]=GETDATE(), [LastChangedBy]=SUSER_SNAME() WHERE [SeqNum] IN (SELECT [SeqNum] FROM inserted)
GO
