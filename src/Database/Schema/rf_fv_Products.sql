-- The smart-search text of each product (PriceList.SeqNum), one row a colour and SKU as the smart-search index reads
-- products (SmartSearch.LoadProducts; the finds fold the rows with DISTINCT): the product code, also as 'PC:code' for an
-- exact product-code match, private style and style number, and the colour's private name, number and SKU ('' for a
-- product without them).
CREATE VIEW [dbo].[rf_fv_Products] AS
SELECT P.[SeqNum], 'PC:' + P.[Pr_Code] + ' ' + P.[Pr_Code] + ' ' + P.[Private_Style] + ' ' + P.[PrivStyleNum] + ' ' + COALESCE(D.[PrivateColor], '')
    + ' ' + COALESCE(A.[PrivColorNum], '') + ' ' + COALESCE(S.[SKU], '') AS [FindCol]
FROM [dbo].[PriceList] P
LEFT OUTER JOIN [dbo].[ColorDesc] D ON D.[SeqNum] = P.[SeqNum]
LEFT OUTER JOIN [dbo].[ColorAdd] A ON A.[ColorSeqNum] = D.[ColorSeqNum]
LEFT OUTER JOIN [dbo].[SKU] S ON S.[ColorSeqNum] = D.[ColorSeqNum]
GO
