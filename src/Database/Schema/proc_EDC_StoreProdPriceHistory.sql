-- A record of products' prices as they stand now (PriceChange stores one after a price update when the products' store
-- price history setting is on): an EDC_PriceHistory row a product, copying its twelve prices with the dates they last
-- changed and their formulas, its roll and cut costs, labour, load, freight factor, pad cost, specials and rebates, dated
-- now; every product for @inSeqNum 0, else the one product (PriceList.SeqNum).
CREATE PROCEDURE [dbo].[EDC_StoreProdPriceHistory] @inSeqNum int = 0
AS
BEGIN
    SET NOCOUNT ON;
    INSERT INTO [dbo].[EDC_PriceHistory] ([PricelistSeqNum], [Price1], [Price2], [Price3], [Price4], [Price5], [Price6], [Price7], [Price8], [Price9], [Price10],
        [Price11], [Price12], [LastPriceChangePrice1], [LastPriceChangePrice2], [LastPriceChangePrice3],
        [LastPriceChangePrice4], [LastPriceChangePrice5], [LastPriceChangePrice6], [LastPriceChangePrice7],
        [LastPriceChangePrice8], [LastPriceChangePrice9], [LastPriceChangePrice10], [LastPriceChangePrice11],
        [LastPriceChangePrice12], [Formula1], [Formula2], [Formula3], [Formula4], [Formula5], [Formula6], [Formula7],
        [Formula8], [Formula9], [Formula10], [Formula11], [Formula12], [Roll_Price], [Cut_Price], [Contract_Labor],
        [Retail_Labor], [Load], [FreeNumeric], [Freight_Factor], [PadCost], [SpecialRoll], [SpecialCut], [PurRebate],
        [AdvRebate], [RecordDate])
    SELECT [SeqNum], [Price1], [Price2], [Price3], [Price4], [Price5], [Price6], [Price7], [Price8], [Price9], [Price10],
        [Price11], [Price12], [LastPriceChangePrice1], [LastPriceChangePrice2], [LastPriceChangePrice3],
        [LastPriceChangePrice4], [LastPriceChangePrice5], [LastPriceChangePrice6], [LastPriceChangePrice7],
        [LastPriceChangePrice8], [LastPriceChangePrice9], [LastPriceChangePrice10], [LastPriceChangePrice11],
        [LastPriceChangePrice12], [Formula1], [Formula2], [Formula3], [Formula4], [Formula5], [Formula6], [Formula7],
        [Formula8], [Formula9], [Formula10], [Formula11], [Formula12], [Roll_Price], [Cut_Price], [Contract_Labor],
        [Retail_Labor], [Load], [FreeNumeric], [Freight_Factor], [PadCost], [SpecialRoll], [SpecialCut], [PurRebate],
        [AdvRebate], GETDATE()
    FROM [dbo].[PriceList] WHERE @inSeqNum = 0 OR [SeqNum] = @inSeqNum;
END
GO
