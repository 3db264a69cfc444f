CREATE TABLE [dbo].[TDesignCenter] (
    [DesignCenterID] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [DesignCenter] varchar(255) NOT NULL DEFAULT '',
    [Current] tinyint NOT NULL DEFAULT 0,
    [Count] tinyint NOT NULL DEFAULT 0,
    [OffsiteDC] tinyint NOT NULL DEFAULT 0,
    [OffsiteDCName] varchar(255) NOT NULL DEFAULT '',
    [UnusedString] char(1) NOT NULL DEFAULT '',
    [InsertedBy] varchar(100) NOT NULL DEFAULT SUSER_SNAME(),
    [InsertedDateTime] datetime NULL DEFAULT GETDATE(),
    [LastChangedBy] varchar(100) NOT NULL DEFAULT '',
    [LastChangedDateTime] datetime NULL
);
GO
CREATE TRIGGER [dbo].[TDesignCenter_Changed] ON [dbo].[TDesignCenter] AFTER INSERT, UPDATE AS UPDATE [TDesignCenter] SET [LastChangedDateTime]=GETDATE(), [LastChangedBy]=SUSER_SNAME() WHERE [DesignCenterID] IN (SELECT [DesignCenterID] FROM inserted)
GO
