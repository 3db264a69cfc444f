CREATE TABLE [dbo].[Recur_AR_CC] (
    [SeqNum] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [RecurSeqNum] int NOT NULL DEFAULT 0,
    [HeadSeqNum] int NOT NULL DEFAULT 0,
    [TokenSeqNum] int NOT NULL DEFAULT 0,
    [Trans_Date] varchar(255) NOT NULL DEFAULT '',
    [DateToProcess] varchar(255) NOT NULL DEFAULT '',
    [Inv_Num] varchar(255) NOT NULL DEFAULT '',
    [Inv_Total] float NOT NULL DEFAULT 0,
    [ProcessedFlag] tinyint NOT NULL DEFAULT 0,
    [ResponseSatus] varchar(255) NOT NULL DEFAULT '',
    [RetrievalReferenceNumber] varchar(255) NOT NULL DEFAULT '',
    [ResponseMessage] varchar(255) NOT NULL DEFAULT '',
    [AVSResponseCode] varchar(255) NOT NULL DEFAULT '',
    [Receipt] varchar(255) NULL,
    [ProcessedZenlavoPayment] tinyint NOT NULL DEFAULT 0,
    [InsertedBy] varchar(100) NOT NULL DEFAULT SUSER_SNAME(),
    [InsertedDateTime] datetime NULL DEFAULT GETDATE(),
    [LastChangedBy] varchar(100) NOT NULL DEFAULT '',
    [LastChangedDateTime] datetime NULL,
    [InHouseFinance] tinyint NOT NULL DEFAULT 0
);
GO
CREATE TRIGGER [dbo].[Recur_AR_CC_Changed] ON [dbo].[Recur_AR_CC] AFTER INSERT, UPDATE AS UPDATE [Recur_AR_CC] SET [LastChangedDateTime]=GETDATE(), [LastChangedBy]=SUSER_SNAME() WHERE [SeqNum] IN (SELECT [SeqNum] FROM inserted)
GO
