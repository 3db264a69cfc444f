-- The miscellaneous lines of the pay history, one row a non-zero misc slot (1 to 10) of a PayHistory check: its
-- employee, pay date and check number, description, the account, sub-account and store the amount posts to (as the
-- check's journal posting credits them) and the amount.
CREATE VIEW [dbo].[rfv_PayhistDetail_MiscEarnings] AS
SELECT [SysID], [SeqNum], [FirstName], [LastName], [PayDate], [Chk_Num], 1 AS [Line], [Misc_Desc1] AS [Description],
    [Misc_Code1] AS [Act], [Misc_Sub1] AS [Sub], [Misc_Store1] AS [Store], [Misc1] AS [Amt]
FROM [dbo].[PayHistory] WHERE ROUND([Misc1], 2) <> 0
UNION ALL
SELECT [SysID], [SeqNum], [FirstName], [LastName], [PayDate], [Chk_Num], 2, [Misc_Desc2], [Misc_Code2], [Misc_Sub2], [Misc_Store2], [Misc2]
FROM [dbo].[PayHistory] WHERE ROUND([Misc2], 2) <> 0
UNION ALL
SELECT [SysID], [SeqNum], [FirstName], [LastName], [PayDate], [Chk_Num], 3, [Misc_Desc3], [Misc_Code3], [Misc_Sub3], [Misc_Store3], [Misc3]
FROM [dbo].[PayHistory] WHERE ROUND([Misc3], 2) <> 0
UNION ALL
SELECT [SysID], [SeqNum], [FirstName], [LastName], [PayDate], [Chk_Num], 4, [Misc_Desc4], [Misc_Code4], [Misc_Sub4], [Misc_Store4], [Misc4]
FROM [dbo].[PayHistory] WHERE ROUND([Misc4], 2) <> 0
UNION ALL
SELECT [SysID], [SeqNum], [FirstName], [LastName], [PayDate], [Chk_Num], 5, [Misc_Desc5], [Misc_Code5], [Misc_Sub5], [Misc_Store5], [Misc5]
FROM [dbo].[PayHistory] WHERE ROUND([Misc5], 2) <> 0
UNION ALL
SELECT [SysID], [SeqNum], [FirstName], [LastName], [PayDate], [Chk_Num], 6, [Misc_Desc6], [Misc_Code6], [Misc_Sub6], [Misc_Store6], [Misc6]
FROM [dbo].[PayHistory] WHERE ROUND([Misc6], 2) <> 0
UNION ALL
SELECT [SysID], [SeqNum], [FirstName], [LastName], [PayDate], [Chk_Num], 7, [Misc_Desc7], [Misc_Code7], [Misc_Sub7], [Misc_Store7], [Misc7]
FROM [dbo].[PayHistory] WHERE ROUND([Misc7], 2) <> 0
UNION ALL
SELECT [SysID], [SeqNum], [FirstName], [LastName], [PayDate], [Chk_Num], 8, [Misc_Desc8], [Misc_Code8], [Misc_Sub8], [Misc_Store8], [Misc8]
FROM [dbo].[PayHistory] WHERE ROUND([Misc8], 2) <> 0
UNION ALL
SELECT [SysID], [SeqNum], [FirstName], [LastName], [PayDate], [Chk_Num], 9, [Misc_Desc9], [Misc_Code9], [Misc_Sub9], [Misc_Store9], [Misc9]
FROM [dbo].[PayHistory] WHERE ROUND([Misc9], 2) <> 0
UNION ALL
SELECT [SysID], [SeqNum], [FirstName], [LastName], [PayDate], [Chk_Num], 10, [Misc_Desc10], [Misc_Code10], [Misc_Sub10], [Misc_Store10], [Misc10]
FROM [dbo].[PayHistory] WHERE ROUND([Misc10], 2) <> 0
GO
