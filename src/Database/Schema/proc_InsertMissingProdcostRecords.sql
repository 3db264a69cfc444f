-- Cost rows for the products whose costs the header alone holds (products made before their costs were kept as ProdCost
-- rows, or by an import): for each cost type a product uses and has no row of (none not deleted), a regular cost from
-- @Dat (yyyyMMdd) with no end, of the header's cost, as the product editor adds a row when a header cost changes
-- (Product.NewProdCostFromHeaderChange): roll goods (dbo.InvType 'R') their roll cost (Roll_Price, cost type 0) and cut
-- cost (Cut_Price, 1), other products their unit cost (Roll_Price, 2). A header cost of 0 holds no cost and adds no row.
-- The rows carry no cost source (ColorSeqNum 0), which the cost update that follows marks as system-adjusted.
CREATE PROCEDURE [dbo].[InsertMissingProdcostRecords] @Dat varchar(8)
AS
BEGIN
    SET NOCOUNT ON;
    CREATE TABLE #Missing ([PriceListSeqNum] int NOT NULL, [CostType] tinyint NOT NULL, [Cost] float NOT NULL, [StoreCode] int NOT NULL);
    INSERT INTO #Missing ([PriceListSeqNum], [CostType], [Cost], [StoreCode])
        SELECT [SeqNum], CASE WHEN dbo.InvType([Pr_Code]) = 'R' THEN 0 ELSE 2 END, [Roll_Price], [Store_Code] FROM [dbo].[PriceList] WHERE [Roll_Price] <> 0;
    INSERT INTO #Missing ([PriceListSeqNum], [CostType], [Cost], [StoreCode])
        SELECT [SeqNum], 1, [Cut_Price], [Store_Code] FROM [dbo].[PriceList] WHERE [Cut_Price] <> 0 AND dbo.InvType([Pr_Code]) = 'R';
    INSERT INTO [dbo].[ProdCost] ([PriceListSeqNum], [ColorSeqNum], [CostType], [Cost], [MinQty], [DateFrom], [DateTo], [StoreCode], [Active], [Comment],
            [InsertDateTime], [ModifyDateTime], [Deleted])
        SELECT M.[PriceListSeqNum], 0, M.[CostType], M.[Cost], 0, @Dat, '', M.[StoreCode], 1, 'Inserted from product header', GETDATE(), GETDATE(), 0
        FROM #Missing M
        WHERE NOT EXISTS (SELECT 1 FROM [dbo].[ProdCost] C WHERE C.[PriceListSeqNum] = M.[PriceListSeqNum] AND C.[CostType] = M.[CostType] AND C.[Deleted] = 0);
    DROP TABLE #Missing;
END
GO
