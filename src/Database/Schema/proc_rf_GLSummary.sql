-- The ledger balances of a period, written to the table @GLName (a ## table the caller names and reads): one row a store
-- and account (Store_Loc, Act_Code) with P1, the balance before @BegDate, and P2, the balance at the end of @EndDate
-- (dates yyyyMMdd). A balance is the account's journal postings (Journal) up to then, debits less credits, so income
-- and liability accounts show credit balances as negative amounts (the reports turn the sign) and P2 - P1 is the
-- period's activity; rounded to cents. Accounts without a posting by @EndDate have no row.
CREATE PROCEDURE [dbo].[rf_GLSummary] @BegDate varchar(8), @EndDate varchar(8), @GLName varchar(128)
AS
BEGIN
    SET NOCOUNT ON;
    CREATE TABLE #GLSummary ([Store_Loc] int NOT NULL, [Act_Code] varchar(6) NOT NULL, [P1] float NOT NULL, [P2] float NOT NULL);
    INSERT INTO #GLSummary ([Store_Loc], [Act_Code], [P1], [P2])
        SELECT [Store_Loc], [Act_Code],
            ROUND(SUM(CASE WHEN [Trans_Date] >= @BegDate THEN 0.0 WHEN [Trans_Type] = 'D' THEN [Trans_Amt] ELSE -[Trans_Amt] END), 2),
            ROUND(SUM(CASE WHEN [Trans_Type] = 'D' THEN [Trans_Amt] ELSE -[Trans_Amt] END), 2)
        FROM [dbo].[Journal]
        WHERE [Trans_Type] IN ('D', 'C') AND [Trans_Date] <> '' AND [Trans_Date] <= @EndDate
        GROUP BY [Store_Loc], [Act_Code];
    EXEC ('SELECT [Store_Loc], [Act_Code], [P1], [P2] INTO ' + @GLName + ' FROM #GLSummary');
    DROP TABLE #GLSummary;
END
GO
