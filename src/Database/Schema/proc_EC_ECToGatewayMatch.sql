-- Before an e-commerce price file is imported (EC import setting "EC to Gateway match" on), the products that came
-- from the Gateway (ProdAdd.EntryType 6) and are not linked to an e-commerce product yet (no ECUniqueID) are linked to
-- the 832 product of the same style number and manufacturer (EC_832Product.StyleNum, Manufacturer, as the import writes
-- them into PriceList.StyleNum and Manufacturer; the first such product with a unique ID): the product takes its
-- ECUniqueID and its PriceEc row (made when missing) its sender and account, the link by which the import then updates
-- the product instead of adding a second one.
CREATE PROCEDURE [dbo].[EC_ECToGatewayMatch]
AS
BEGIN
    SET NOCOUNT ON;
    CREATE TABLE #Matched ([PriceListSeqNum] int NOT NULL, [ECUniqueID] varchar(48) NOT NULL, [SenderID] varchar(15) NOT NULL, [AcctNum] varchar(30) NOT NULL);
    INSERT INTO #Matched ([PriceListSeqNum], [ECUniqueID], [SenderID], [AcctNum])
        SELECT P.[SeqNum], E.[ECUniqueID], E.[SenderID], E.[AccountNum]
        FROM [dbo].[PriceList] P
        JOIN [dbo].[ProdAdd] A ON A.[PriceListSeqNum] = P.[SeqNum]
        JOIN [dbo].[EC_832Product] E ON E.[SeqNum] = (SELECT MIN(X.[SeqNum]) FROM [dbo].[EC_832Product] X
            WHERE X.[StyleNum] = P.[StyleNum] AND X.[Manufacturer] = P.[Manufacturer] AND X.[ECUniqueID] <> '')
        WHERE A.[EntryType] = 6 AND P.[ECUniqueID] = '' AND P.[StyleNum] <> '';
    UPDATE P SET [ECUniqueID] = M.[ECUniqueID] FROM [dbo].[PriceList] P JOIN #Matched M ON M.[PriceListSeqNum] = P.[SeqNum];
    UPDATE C SET [SenderID] = M.[SenderID], [AcctNum] = M.[AcctNum] FROM [dbo].[PriceEc] C JOIN #Matched M ON M.[PriceListSeqNum] = C.[PriceListSeqNum];
    INSERT INTO [dbo].[PriceEc] ([PriceListSeqNum], [SenderID], [AcctNum])
        SELECT M.[PriceListSeqNum], M.[SenderID], M.[AcctNum] FROM #Matched M
        WHERE NOT EXISTS (SELECT 1 FROM [dbo].[PriceEc] C WHERE C.[PriceListSeqNum] = M.[PriceListSeqNum]);
    DROP TABLE #Matched;
END
GO
