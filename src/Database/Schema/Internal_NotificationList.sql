-- Customers' e-mail addresses told of new software versions (DownloadPermissions.GetNotificationList).
CREATE TABLE [dbo].[Internal_NotificationList] (
    [SeqNum] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [Customer] int NOT NULL DEFAULT 0,
    [Email] varchar(256) NOT NULL DEFAULT ''
);
GO
