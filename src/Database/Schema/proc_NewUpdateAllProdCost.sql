-- Every product's header costs set to its current costs, as ProductCost.CalculateProductCost chooses them for a day
-- (today): of the cost rows of a type not deleted, the running promotion (started, with an end not passed) and else the
-- regular cost (started, no end), each the one that started last, then changed last, then entered last; a promotion of 0
-- falls back to the regular cost. Roll goods (dbo.InvType 'R') take their roll cost into Roll_Price and their cut cost
-- into Cut_Price, other products their unit cost into Roll_Price, rounded to 4 places as MathHelper.RoundCost does. A cost
-- type with neither leaves the header's cost as it is.
CREATE PROCEDURE [dbo].[NewUpdateAllProdCost]
AS
BEGIN
    SET NOCOUNT ON;
    DECLARE @Today varchar(8) = CONVERT(varchar(8), GETDATE(), 112);
    CREATE TABLE #Current ([PriceListSeqNum] int NOT NULL, [CostType] tinyint NOT NULL, [Promo] float NULL, [Regular] float NULL);
    INSERT INTO #Current ([PriceListSeqNum], [CostType], [Promo], [Regular])
        SELECT K.[PriceListSeqNum], K.[CostType],
            (SELECT TOP 1 C.[Cost] FROM [dbo].[ProdCost] C WHERE C.[PriceListSeqNum] = K.[PriceListSeqNum] AND C.[CostType] = K.[CostType] AND C.[Deleted] = 0
                AND C.[DateFrom] <= @Today AND C.[DateTo] <> '' AND C.[DateTo] >= @Today ORDER BY C.[DateFrom] DESC, C.[ModifyDateTime] DESC, C.[SeqNum] DESC),
            (SELECT TOP 1 C.[Cost] FROM [dbo].[ProdCost] C WHERE C.[PriceListSeqNum] = K.[PriceListSeqNum] AND C.[CostType] = K.[CostType] AND C.[Deleted] = 0
                AND C.[DateFrom] <= @Today AND C.[DateTo] = '' ORDER BY C.[DateFrom] DESC, C.[ModifyDateTime] DESC, C.[SeqNum] DESC)
        FROM (SELECT DISTINCT [PriceListSeqNum], [CostType] FROM [dbo].[ProdCost] WHERE [Deleted] = 0) K;
    DELETE FROM #Current WHERE COALESCE(NULLIF([Promo], 0), [Regular]) IS NULL;
    UPDATE P SET [Roll_Price] = ROUND(COALESCE(NULLIF(K.[Promo], 0), K.[Regular]), 4)
        FROM [dbo].[PriceList] P JOIN #Current K ON K.[PriceListSeqNum] = P.[SeqNum]
        WHERE K.[CostType] = CASE WHEN dbo.InvType(P.[Pr_Code]) = 'R' THEN 0 ELSE 2 END;
    UPDATE P SET [Cut_Price] = ROUND(COALESCE(NULLIF(K.[Promo], 0), K.[Regular]), 4)
        FROM [dbo].[PriceList] P JOIN #Current K ON K.[PriceListSeqNum] = P.[SeqNum]
        WHERE K.[CostType] = 1 AND dbo.InvType(P.[Pr_Code]) = 'R';
    DROP TABLE #Current;
END
GO
