-- The general ledger as the journal makes it, written to the table @GLName (a ## table the caller names, reads and
-- drops), in the GL table's form: one row a month (Trans_Date yyyyMM, Period its month), store and account with the
-- balance before the month (Beg_Bal), the month's debits and credits and the balance after it (End_Bal = Beg_Bal +
-- Debit - Credit). A balance is the account's journal postings (Journal), debits less credits. Every month that holds a
-- posting has a row for each store and account posted to by then, so an account without activity in a month carries its
-- balance through it.
CREATE PROCEDURE [dbo].[rf_CreateVirtual_GL] @GLName varchar(128)
AS
BEGIN
    SET NOCOUNT ON;
    CREATE TABLE #Activity ([Trans_Date] varchar(6) NOT NULL, [Store_Loc] int NOT NULL, [Act_Code] varchar(6) NOT NULL, [Debit] float NOT NULL, [Credit] float NOT NULL);
    INSERT INTO #Activity ([Trans_Date], [Store_Loc], [Act_Code], [Debit], [Credit])
        SELECT LEFT([Trans_Date], 6), [Store_Loc], [Act_Code], SUM(CASE WHEN [Trans_Type] = 'D' THEN [Trans_Amt] ELSE 0.0 END),
            SUM(CASE WHEN [Trans_Type] = 'C' THEN [Trans_Amt] ELSE 0.0 END)
        FROM [dbo].[Journal] WHERE [Trans_Type] IN ('D', 'C') AND LEN([Trans_Date]) >= 6
        GROUP BY LEFT([Trans_Date], 6), [Store_Loc], [Act_Code];
    CREATE TABLE #VirtualGL ([Trans_Date] varchar(6) NOT NULL, [Period] smallint NOT NULL, [Store_Loc] int NOT NULL, [Act_Code] varchar(6) NOT NULL,
        [Beg_Bal] float NOT NULL, [Debit] float NOT NULL, [Credit] float NOT NULL, [End_Bal] float NOT NULL);
    INSERT INTO #VirtualGL ([Trans_Date], [Period], [Store_Loc], [Act_Code], [Beg_Bal], [Debit], [Credit], [End_Bal])
        SELECT M.[Trans_Date], CAST(RIGHT(M.[Trans_Date], 2) AS smallint), K.[Store_Loc], K.[Act_Code],
            COALESCE((SELECT SUM(A.[Debit] - A.[Credit]) FROM #Activity A WHERE A.[Store_Loc] = K.[Store_Loc] AND A.[Act_Code] = K.[Act_Code] AND A.[Trans_Date] < M.[Trans_Date]), 0.0),
            COALESCE(X.[Debit], 0.0), COALESCE(X.[Credit], 0.0),
            (SELECT SUM(A.[Debit] - A.[Credit]) FROM #Activity A WHERE A.[Store_Loc] = K.[Store_Loc] AND A.[Act_Code] = K.[Act_Code] AND A.[Trans_Date] <= M.[Trans_Date])
        FROM (SELECT DISTINCT [Trans_Date] FROM #Activity) M
        CROSS JOIN (SELECT [Store_Loc], [Act_Code], MIN([Trans_Date]) AS [First] FROM #Activity GROUP BY [Store_Loc], [Act_Code]) K
        LEFT OUTER JOIN #Activity X ON X.[Trans_Date] = M.[Trans_Date] AND X.[Store_Loc] = K.[Store_Loc] AND X.[Act_Code] = K.[Act_Code]
        WHERE K.[First] <= M.[Trans_Date];
    EXEC ('SELECT * INTO ' + @GLName + ' FROM #VirtualGL');
    DROP TABLE #Activity;
    DROP TABLE #VirtualGL;
END
GO
