-- The earnings lines of the pay history, one row a non-zero earnings slot (1 to 10) of a PayHistory check: its employee,
-- pay date and check number, description, the account, sub-account and store the wages post to (Store, also as
-- Store_Loc, the name the month-end GST report filters stores by), and the amount as the check's journal posting prices
-- it (PayHistory.EarningsLine): regular hours at the hourly rate, overtime at 1.5 times and double time at twice the
-- rate, sick, vacation, holiday and other leave at the rate for hourly workers (pay type 3) and as an amount for the
-- others, any other line as the amount entered; rounded to cents.
CREATE VIEW [dbo].[rfv_PayhistDetail_Earnings] AS
SELECT [SysID], [SeqNum], [FirstName], [LastName], [PayDate], [Chk_Num], 1 AS [Line], [EarningsDesc1] AS [Description],
    [EarningsAct1] AS [Act], [Earnings_Sub1] AS [Sub], [Earnings_Store1] AS [Store], [Earnings_Store1] AS [Store_Loc], [Earnings_Type1] AS [Type],
    ROUND([Earnings1] * CASE WHEN [Earnings_Type1] = 'R' OR ([Earnings_Type1] IN ('S', 'V', 'H', 'Z') AND [Pay_Type] = '3') THEN [Hour_Rate]
        WHEN [Earnings_Type1] = 'O' THEN [Hour_Rate] * 1.5 WHEN [Earnings_Type1] = 'D' THEN [Hour_Rate] * 2.0 ELSE 1.0 END, 2) AS [Amt]
FROM [dbo].[PayHistory] WHERE ROUND([Earnings1], 2) <> 0
UNION ALL
SELECT [SysID], [SeqNum], [FirstName], [LastName], [PayDate], [Chk_Num], 2, [EarningsDesc2], [EarningsAct2], [Earnings_Sub2], [Earnings_Store2], [Earnings_Store2], [Earnings_Type2],
    ROUND([Earnings2] * CASE WHEN [Earnings_Type2] = 'R' OR ([Earnings_Type2] IN ('S', 'V', 'H', 'Z') AND [Pay_Type] = '3') THEN [Hour_Rate]
        WHEN [Earnings_Type2] = 'O' THEN [Hour_Rate] * 1.5 WHEN [Earnings_Type2] = 'D' THEN [Hour_Rate] * 2.0 ELSE 1.0 END, 2)
FROM [dbo].[PayHistory] WHERE ROUND([Earnings2], 2) <> 0
UNION ALL
SELECT [SysID], [SeqNum], [FirstName], [LastName], [PayDate], [Chk_Num], 3, [EarningsDesc3], [EarningsAct3], [Earnings_Sub3], [Earnings_Store3], [Earnings_Store3], [Earnings_Type3],
    ROUND([Earnings3] * CASE WHEN [Earnings_Type3] = 'R' OR ([Earnings_Type3] IN ('S', 'V', 'H', 'Z') AND [Pay_Type] = '3') THEN [Hour_Rate]
        WHEN [Earnings_Type3] = 'O' THEN [Hour_Rate] * 1.5 WHEN [Earnings_Type3] = 'D' THEN [Hour_Rate] * 2.0 ELSE 1.0 END, 2)
FROM [dbo].[PayHistory] WHERE ROUND([Earnings3], 2) <> 0
UNION ALL
SELECT [SysID], [SeqNum], [FirstName], [LastName], [PayDate], [Chk_Num], 4, [EarningsDesc4], [EarningsAct4], [Earnings_Sub4], [Earnings_Store4], [Earnings_Store4], [Earnings_Type4],
    ROUND([Earnings4] * CASE WHEN [Earnings_Type4] = 'R' OR ([Earnings_Type4] IN ('S', 'V', 'H', 'Z') AND [Pay_Type] = '3') THEN [Hour_Rate]
        WHEN [Earnings_Type4] = 'O' THEN [Hour_Rate] * 1.5 WHEN [Earnings_Type4] = 'D' THEN [Hour_Rate] * 2.0 ELSE 1.0 END, 2)
FROM [dbo].[PayHistory] WHERE ROUND([Earnings4], 2) <> 0
UNION ALL
SELECT [SysID], [SeqNum], [FirstName], [LastName], [PayDate], [Chk_Num], 5, [EarningsDesc5], [EarningsAct5], [Earnings_Sub5], [Earnings_Store5], [Earnings_Store5], [Earnings_Type5],
    ROUND([Earnings5] * CASE WHEN [Earnings_Type5] = 'R' OR ([Earnings_Type5] IN ('S', 'V', 'H', 'Z') AND [Pay_Type] = '3') THEN [Hour_Rate]
        WHEN [Earnings_Type5] = 'O' THEN [Hour_Rate] * 1.5 WHEN [Earnings_Type5] = 'D' THEN [Hour_Rate] * 2.0 ELSE 1.0 END, 2)
FROM [dbo].[PayHistory] WHERE ROUND([Earnings5], 2) <> 0
UNION ALL
SELECT [SysID], [SeqNum], [FirstName], [LastName], [PayDate], [Chk_Num], 6, [EarningsDesc6], [EarningsAct6], [Earnings_Sub6], [Earnings_Store6], [Earnings_Store6], [Earnings_Type6],
    ROUND([Earnings6] * CASE WHEN [Earnings_Type6] = 'R' OR ([Earnings_Type6] IN ('S', 'V', 'H', 'Z') AND [Pay_Type] = '3') THEN [Hour_Rate]
        WHEN [Earnings_Type6] = 'O' THEN [Hour_Rate] * 1.5 WHEN [Earnings_Type6] = 'D' THEN [Hour_Rate] * 2.0 ELSE 1.0 END, 2)
FROM [dbo].[PayHistory] WHERE ROUND([Earnings6], 2) <> 0
UNION ALL
SELECT [SysID], [SeqNum], [FirstName], [LastName], [PayDate], [Chk_Num], 7, [EarningsDesc7], [EarningsAct7], [Earnings_Sub7], [Earnings_Store7], [Earnings_Store7], [Earnings_Type7],
    ROUND([Earnings7] * CASE WHEN [Earnings_Type7] = 'R' OR ([Earnings_Type7] IN ('S', 'V', 'H', 'Z') AND [Pay_Type] = '3') THEN [Hour_Rate]
        WHEN [Earnings_Type7] = 'O' THEN [Hour_Rate] * 1.5 WHEN [Earnings_Type7] = 'D' THEN [Hour_Rate] * 2.0 ELSE 1.0 END, 2)
FROM [dbo].[PayHistory] WHERE ROUND([Earnings7], 2) <> 0
UNION ALL
SELECT [SysID], [SeqNum], [FirstName], [LastName], [PayDate], [Chk_Num], 8, [EarningsDesc8], [EarningsAct8], [Earnings_Sub8], [Earnings_Store8], [Earnings_Store8], [Earnings_Type8],
    ROUND([Earnings8] * CASE WHEN [Earnings_Type8] = 'R' OR ([Earnings_Type8] IN ('S', 'V', 'H', 'Z') AND [Pay_Type] = '3') THEN [Hour_Rate]
        WHEN [Earnings_Type8] = 'O' THEN [Hour_Rate] * 1.5 WHEN [Earnings_Type8] = 'D' THEN [Hour_Rate] * 2.0 ELSE 1.0 END, 2)
FROM [dbo].[PayHistory] WHERE ROUND([Earnings8], 2) <> 0
UNION ALL
SELECT [SysID], [SeqNum], [FirstName], [LastName], [PayDate], [Chk_Num], 9, [EarningsDesc9], [EarningsAct9], [Earnings_Sub9], [Earnings_Store9], [Earnings_Store9], [Earnings_Type9],
    ROUND([Earnings9] * CASE WHEN [Earnings_Type9] = 'R' OR ([Earnings_Type9] IN ('S', 'V', 'H', 'Z') AND [Pay_Type] = '3') THEN [Hour_Rate]
        WHEN [Earnings_Type9] = 'O' THEN [Hour_Rate] * 1.5 WHEN [Earnings_Type9] = 'D' THEN [Hour_Rate] * 2.0 ELSE 1.0 END, 2)
FROM [dbo].[PayHistory] WHERE ROUND([Earnings9], 2) <> 0
UNION ALL
SELECT [SysID], [SeqNum], [FirstName], [LastName], [PayDate], [Chk_Num], 10, [EarningsDesc10], [EarningsAct10], [Earnings_Sub10], [Earnings_Store10], [Earnings_Store10], [Earnings_Type10],
    ROUND([Earnings10] * CASE WHEN [Earnings_Type10] = 'R' OR ([Earnings_Type10] IN ('S', 'V', 'H', 'Z') AND [Pay_Type] = '3') THEN [Hour_Rate]
        WHEN [Earnings_Type10] = 'O' THEN [Hour_Rate] * 1.5 WHEN [Earnings_Type10] = 'D' THEN [Hour_Rate] * 2.0 ELSE 1.0 END, 2)
FROM [dbo].[PayHistory] WHERE ROUND([Earnings10], 2) <> 0
GO
