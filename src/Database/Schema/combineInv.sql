-- Every piece of stock in one list, as the inventory finds, barcode lookups, consolidation, costing, availability and
-- picking tickets read it: a roll (RollInventory) by its SeqNum with item number 0, an item (ItemInventory) by its
-- SystemRefNum and SeqNum. Roll_Num is the roll or item number (Item_Num, which items also carry as their style number),
-- Lot the dye or run lot, Inital_Amt/Used/Resv/Avail the roll's lengths or the item's quantities, Width and Length text
-- (a roll's width and beginning length, an item's own), Units SY for a roll (roll quantities are kept in square yards
-- and shown in the set roll unit) and FindSysRefNum the key 'SysRefNum|SeqNum' the find view and the refreshes use.
-- The file name begins in lower case so that it loads after the tables.
CREATE VIEW [dbo].[CombineInv] AS
SELECT R.[SeqNum] AS [SysRefNum], 0 AS [SeqNum], CAST(R.[SeqNum] AS varchar(10)) + '|0' AS [FindSysRefNum],
    R.[Store], R.[Pr_Code], R.[Roll_Num], R.[Style], R.[Color], R.[Style_Num], R.[ColorNum], R.[Dye_Lot] AS [Lot],
    R.[Supplier], R.[Manf], R.[PrivLabelCo], CAST(R.[Width] AS varchar(10)) AS [Width], CAST(R.[Beg_Length] AS varchar(10)) AS [Length],
    R.[Beg_Length] AS [Inital_Amt], R.[Amt_Used] AS [Used], R.[Amt_Resv] AS [Resv], R.[Amt_Avail] AS [Avail], 'SY' AS [Units],
    R.[Unit_Price], R.[Grs_Cost], R.[Net_Cost], R.[Freight], R.[Load], R.[Date_Rcvd], R.[Inv_Num], R.[Inv_Date], R.[PONumber],
    R.[Location], R.[Sidemark], R.[Collection], R.[PrivCollection], R.[SerialNo], '' AS [LadingNum], R.[PriceListSeqNum], R.[ColorSeqNum]
FROM [dbo].[RollInventory] R
UNION ALL
SELECT I.[SystemRefNum], I.[SeqNum], CAST(I.[SystemRefNum] AS varchar(10)) + '|' + CAST(I.[SeqNum] AS varchar(10)),
    I.[Store], I.[Pr_Code], I.[Item_Num], I.[Style], I.[Color], I.[Item_Num], I.[ColorNum], I.[RunLot],
    I.[Supplier], I.[Manf], I.[PrivLabelCo], I.[ItemWidth], I.[ItemLength],
    I.[Qty_Rcvd], I.[Qty_Used], I.[Qty_Resv], I.[Qty_Avail], I.[Units],
    I.[Unit_Price], I.[Grs_Cost], I.[Net_Cost], I.[Freight], I.[Load], I.[Date_Rcvd], I.[Inv_Num], I.[Inv_Date], I.[PONumber],
    I.[Location], I.[Sidemark], I.[Collection], I.[PrivCollection], I.[SerialNo], I.[LadingNum], I.[PriceListSeqNum], I.[ColorSeqNum]
FROM [dbo].[ItemInventory] I
GO
