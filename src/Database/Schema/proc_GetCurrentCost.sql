-- A product's (PriceList.SeqNum) cost of one cost type on a day (yyyyMMdd), chosen as ProductCost.GetActiveCost does:
-- of its costs not deleted whose dates cover the day (no DateTo: no end), the one that starts last, then the one
-- changed last; 0 when there is none.
CREATE PROCEDURE [dbo].[GetCurrentCost] @SNum int, @CostType tinyint, @Dat varchar(8), @Result real OUTPUT
AS
BEGIN
    SET NOCOUNT ON;
    SET @Result = COALESCE((SELECT TOP 1 [Cost] FROM [dbo].[ProdCost]
        WHERE [PriceListSeqNum] = @SNum AND [CostType] = @CostType AND [Deleted] = 0 AND [DateFrom] <= @Dat AND ([DateTo] = '' OR [DateTo] >= @Dat)
        ORDER BY [DateFrom] DESC, [ModifyDateTime] DESC), 0);
END
GO
