CREATE TABLE [dbo].[ProdCode] (
    [Pr_Code] varchar(2) NOT NULL PRIMARY KEY,
    [Description] varchar(20) NOT NULL DEFAULT '',
    [InsertedBy] varchar(100) NOT NULL DEFAULT SUSER_SNAME(),
    [InsertedDateTime] datetime NULL DEFAULT GETDATE(),
    [LastChangedBy] varchar(100) NOT NULL DEFAULT '',
    [LastChangedDateTime] datetime NULL
);
GO
CREATE TRIGGER [dbo].[ProdCode_Changed] ON [dbo].[ProdCode] AFTER INSERT, UPDATE AS UPDATE [ProdCode] SET [LastChangedDateTime]=GETDATE(), [LastChangedBy]=SUSER_SNAME() WHERE [Pr_Code] IN (SELECT [Pr_Code] FROM inserted)
GO
-- A database comes with its product code slots, 01 to 99 (ProdCode.Save only renames them): the roll
-- goods codes 01 and 02, which can't be renamed, and the others unnamed until they are given a name.
INSERT INTO [dbo].[ProdCode] ([Pr_Code],[Description]) VALUES ('01','CARPET'),('02','VINYL'),
    ('03','** UNDEFINED **'),('04','** UNDEFINED **'),('05','** UNDEFINED **'),('06','** UNDEFINED **'),('07','** UNDEFINED **'),('08','** UNDEFINED **'),('09','** UNDEFINED **'),('10','** UNDEFINED **'),
    ('11','** UNDEFINED **'),('12','** UNDEFINED **'),('13','** UNDEFINED **'),('14','** UNDEFINED **'),('15','** UNDEFINED **'),('16','** UNDEFINED **'),('17','** UNDEFINED **'),('18','** UNDEFINED **'),
    ('19','** UNDEFINED **'),('20','** UNDEFINED **'),('21','** UNDEFINED **'),('22','** UNDEFINED **'),('23','** UNDEFINED **'),('24','** UNDEFINED **'),('25','** UNDEFINED **'),('26','** UNDEFINED **'),
    ('27','** UNDEFINED **'),('28','** UNDEFINED **'),('29','** UNDEFINED **'),('30','** UNDEFINED **'),('31','** UNDEFINED **'),('32','** UNDEFINED **'),('33','** UNDEFINED **'),('34','** UNDEFINED **'),
    ('35','** UNDEFINED **'),('36','** UNDEFINED **'),('37','** UNDEFINED **'),('38','** UNDEFINED **'),('39','** UNDEFINED **'),('40','** UNDEFINED **'),('41','** UNDEFINED **'),('42','** UNDEFINED **'),
    ('43','** UNDEFINED **'),('44','** UNDEFINED **'),('45','** UNDEFINED **'),('46','** UNDEFINED **'),('47','** UNDEFINED **'),('48','** UNDEFINED **'),('49','** UNDEFINED **'),('50','** UNDEFINED **'),
    ('51','** UNDEFINED **'),('52','** UNDEFINED **'),('53','** UNDEFINED **'),('54','** UNDEFINED **'),('55','** UNDEFINED **'),('56','** UNDEFINED **'),('57','** UNDEFINED **'),('58','** UNDEFINED **'),
    ('59','** UNDEFINED **'),('60','** UNDEFINED **'),('61','** UNDEFINED **'),('62','** UNDEFINED **'),('63','** UNDEFINED **'),('64','** UNDEFINED **'),('65','** UNDEFINED **'),('66','** UNDEFINED **'),
    ('67','** UNDEFINED **'),('68','** UNDEFINED **'),('69','** UNDEFINED **'),('70','** UNDEFINED **'),('71','** UNDEFINED **'),('72','** UNDEFINED **'),('73','** UNDEFINED **'),('74','** UNDEFINED **'),
    ('75','** UNDEFINED **'),('76','** UNDEFINED **'),('77','** UNDEFINED **'),('78','** UNDEFINED **'),('79','** UNDEFINED **'),('80','** UNDEFINED **'),('81','** UNDEFINED **'),('82','** UNDEFINED **'),
    ('83','** UNDEFINED **'),('84','** UNDEFINED **'),('85','** UNDEFINED **'),('86','** UNDEFINED **'),('87','** UNDEFINED **'),('88','** UNDEFINED **'),('89','** UNDEFINED **'),('90','** UNDEFINED **'),
    ('91','** UNDEFINED **'),('92','** UNDEFINED **'),('93','** UNDEFINED **'),('94','** UNDEFINED **'),('95','** UNDEFINED **'),('96','** UNDEFINED **'),('97','** UNDEFINED **'),('98','** UNDEFINED **'),
    ('99','** UNDEFINED **');
GO
