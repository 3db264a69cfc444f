CREATE TABLE [dbo].[GroupDetail] (
    [SeqNum] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [GroupHeadSeqNum] int NOT NULL DEFAULT 0,
    [HeaderSeqNum] int NOT NULL DEFAULT 0,
    [BillNo] int NOT NULL DEFAULT 0,
    [ChangeOrder] tinyint NOT NULL DEFAULT 0,
    [DateCreated] varchar(8) NOT NULL DEFAULT '',
    [TimeCreated] varchar(8) NOT NULL DEFAULT '',
    [CreatedBy] varchar(100) NOT NULL DEFAULT '',
    [DateEdited] varchar(8) NOT NULL DEFAULT '',
    [TimeEdited] varchar(8) NOT NULL DEFAULT '',
    [EditedBy] varchar(100) NOT NULL DEFAULT '',
    [Description] varchar(50) NOT NULL DEFAULT '',
    [RequestNumber] varchar(20) NOT NULL DEFAULT '',
    [ApprovalRequestDate] varchar(8) NOT NULL DEFAULT '',
    [ApprovalRequestedBy] varchar(100) NOT NULL DEFAULT '',
    [ApprovalReceivedBy] varchar(100) NOT NULL DEFAULT '',
    [Approved] tinyint NOT NULL DEFAULT 0,
    [ApprovedDate] varchar(8) NOT NULL DEFAULT '',
    [ApprovedBy] varchar(100) NOT NULL DEFAULT '',
    [Details] varchar(500) NOT NULL DEFAULT '',
    [Contract] tinyint NOT NULL DEFAULT 0,
    [NoRetainage] tinyint NOT NULL DEFAULT 0,
    [InsertedBy] varchar(100) NOT NULL DEFAULT SUSER_SNAME(),
    [InsertedDateTime] datetime NULL DEFAULT GETDATE(),
    [LastChangedBy] varchar(100) NOT NULL DEFAULT '',
    [LastChangedDateTime] datetime NULL
);
GO
CREATE TRIGGER [dbo].[GroupDetail_Changed] ON [dbo].[GroupDetail] AFTER INSERT, UPDATE AS UPDATE [GroupDetail] SET [LastChangedDateTime]=GETDATE(), [LastChangedBy]=SUSER_SNAME() WHERE [SeqNum] IN (SELECT [SeqNum] FROM inserted)
GO
