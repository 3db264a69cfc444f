-- Each price level of a product (PriceList.SeqNum, Level 1 to 12) with its price and its commission rate (PriceN,
-- CommissionN, the rate as a fraction, as the product's editor keeps it): an order line takes the commission of the
-- level with the highest price not above the line's price.
CREATE VIEW [dbo].[rf_vcommissions] AS
SELECT [SeqNum], 1 AS [Level], [Price1] AS [Price], [Commission1] AS [Comm] FROM [dbo].[PriceList]
UNION ALL SELECT [SeqNum], 2, [Price2], [Commission2] FROM [dbo].[PriceList]
UNION ALL SELECT [SeqNum], 3, [Price3], [Commission3] FROM [dbo].[PriceList]
UNION ALL SELECT [SeqNum], 4, [Price4], [Commission4] FROM [dbo].[PriceList]
UNION ALL SELECT [SeqNum], 5, [Price5], [Commission5] FROM [dbo].[PriceList]
UNION ALL SELECT [SeqNum], 6, [Price6], [Commission6] FROM [dbo].[PriceList]
UNION ALL SELECT [SeqNum], 7, [Price7], [Commission7] FROM [dbo].[PriceList]
UNION ALL SELECT [SeqNum], 8, [Price8], [Commission8] FROM [dbo].[PriceList]
UNION ALL SELECT [SeqNum], 9, [Price9], [Commission9] FROM [dbo].[PriceList]
UNION ALL SELECT [SeqNum], 10, [Price10], [Commission10] FROM [dbo].[PriceList]
UNION ALL SELECT [SeqNum], 11, [Price11], [Commission11] FROM [dbo].[PriceList]
UNION ALL SELECT [SeqNum], 12, [Price12], [Commission12] FROM [dbo].[PriceList]
GO
