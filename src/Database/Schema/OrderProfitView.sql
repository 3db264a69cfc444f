-- An order's costs from its lines (unit costs times quantity; none without lines) and its profit on
-- the net sale (materials, labor and misc charges), one row an order; add-ons and credit memos have none.
CREATE VIEW [dbo].[OrderProfitView] AS
SELECT H.[Inv_Num], COALESCE(L.[Grs_Cost], 0.0) AS [Grs_Cost], COALESCE(L.[Freight], 0.0) AS [Freight],
    COALESCE(L.[Load], 0.0) AS [Load], COALESCE(L.[Overhead], 0.0) AS [Overhead],
    H.[Mat_Only] + H.[Labor] + H.[MiscCharge] - COALESCE(L.[Cost], 0.0) AS [Profit],
    CASE WHEN H.[Mat_Only] + H.[Labor] + H.[MiscCharge] = 0 THEN 0.0
        ELSE (H.[Mat_Only] + H.[Labor] + H.[MiscCharge] - COALESCE(L.[Cost], 0.0)) * 100 / (H.[Mat_Only] + H.[Labor] + H.[MiscCharge]) END AS [ProfitPercent]
FROM [dbo].[Header] H
LEFT OUTER JOIN (SELECT C.[Inv_Num], C.[Inv_Type], SUM(ROUND(C.[Grs_Cost] * C.[Qty], 2)) AS [Grs_Cost], SUM(ROUND(C.[Freight] * C.[Qty], 2)) AS [Freight],
        SUM(ROUND(C.[Load] * C.[Qty], 2)) AS [Load], SUM(ROUND(C.[Overhead] * C.[Qty], 2)) AS [Overhead],
        SUM(ROUND((C.[Grs_Cost] + C.[Freight] + C.[Load] + C.[Overhead]) * C.[Qty], 2)) AS [Cost]
    FROM [dbo].[CustLine] C GROUP BY C.[Inv_Num], C.[Inv_Type]) L ON L.[Inv_Num] = H.[Inv_Num] AND L.[Inv_Type] = H.[Inv_Type]
WHERE H.[Inv_Type] NOT IN ('A', 'C')
GO
