-- The smart-search text of every piece of stock (CombineInv's FindSysRefNum 'SysRefNum|SeqNum'): FindCol holds the words
-- the finds match with LIKE '%word%', the fields the smart-search index takes for rolls and items (SmartSearch's
-- LoadRollInventory and LoadItemInventory): the product code, also as 'PC:code' for an exact product-code match, style,
-- colour, roll or item number, supplier, invoice, purchase order, sidemark and comments; a roll's colour and style numbers,
-- an item's serial number, bill of lading and reference number.
CREATE VIEW [dbo].[rf_fv_OECombinedInv] AS
SELECT CAST(R.[SeqNum] AS varchar(10)) + '|0' AS [FindSysRefNum],
    'PC:' + R.[Pr_Code] + ' ' + R.[Pr_Code] + ' ' + R.[Style] + ' ' + R.[Color] + ' ' + R.[Roll_Num] + ' ' + R.[Supplier] + ' ' + R.[Inv_Num]
        + ' ' + R.[PONumber] + ' ' + R.[Sidemark] + ' ' + R.[Comments] + ' ' + R.[ColorNum] + ' ' + R.[Style_Num] AS [FindCol]
FROM [dbo].[RollInventory] R
UNION ALL
SELECT CAST(I.[SystemRefNum] AS varchar(10)) + '|' + CAST(I.[SeqNum] AS varchar(10)),
    'PC:' + I.[Pr_Code] + ' ' + I.[Pr_Code] + ' ' + I.[Style] + ' ' + I.[Color] + ' ' + I.[Item_Num] + ' ' + I.[Supplier] + ' ' + I.[Inv_Num]
        + ' ' + I.[PONumber] + ' ' + I.[Sidemark] + ' ' + I.[Comments] + ' ' + I.[SerialNo] + ' ' + I.[LadingNum] + ' ' + CAST(I.[SystemRefNum] AS varchar(10))
FROM [dbo].[ItemInventory] I
GO
