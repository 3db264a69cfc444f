CREATE TABLE [dbo].[UserList] (
    [SeqNum] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [User] varchar(200) NOT NULL DEFAULT '',
    [IsGroup] tinyint NOT NULL DEFAULT 0,
    [ViewingRights] tinyint NOT NULL DEFAULT 0,
    [FullName] varchar(200) NOT NULL DEFAULT '',
    [ZENLAVOName] varchar(60) NOT NULL DEFAULT '',
    [ZENLAVOPerName] varchar(50) NOT NULL DEFAULT '',
    [UserStatus] varchar(30) NOT NULL DEFAULT '',
    [AlertNewPO] tinyint NOT NULL DEFAULT 0,
    [AlertEditPOStatus] tinyint NOT NULL DEFAULT 0,
    [CMRights] tinyint NOT NULL DEFAULT 0,
    [AlertEditLineStatusNone] tinyint NOT NULL DEFAULT 0,
    [AlertEditLineStatusP] tinyint NOT NULL DEFAULT 0,
    [AlertEditLineStatusO] tinyint NOT NULL DEFAULT 0,
    [AlertEditLineStatusC] tinyint NOT NULL DEFAULT 0,
    [AlertEditLineStatusR] tinyint NOT NULL DEFAULT 0,
    [AlertEditLineStatusD] tinyint NOT NULL DEFAULT 0,
    [AlertEditLineStatusJ] tinyint NOT NULL DEFAULT 0,
    [AlertEditLineStatusS] tinyint NOT NULL DEFAULT 0,
    [IsParameterGroup] tinyint NOT NULL DEFAULT 0,
    [Token] varchar(256) NOT NULL DEFAULT '',
    [TokenExpire] varchar(8) NOT NULL DEFAULT '',
    [InsertedBy] varchar(100) NOT NULL DEFAULT SUSER_SNAME(),
    [InsertedDateTime] datetime NULL DEFAULT GETDATE(),
    [LastChangedBy] varchar(100) NOT NULL DEFAULT '',
    [LastChangedDateTime] datetime NULL
);
GO
CREATE TRIGGER [dbo].[UserList_Changed] ON [dbo].[UserList] AFTER INSERT, UPDATE AS UPDATE [UserList] SET [LastChangedDateTime]=GETDATE(), [LastChangedBy]=SUSER_SNAME() WHERE [SeqNum] IN (SELECT [SeqNum] FROM inserted)
GO
