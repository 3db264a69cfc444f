-- The smart-search text of each order (Header.SeqNum): FindCol holds the words the order finds and the API's lightweight
-- order queries match with LIKE '%word%', the fields the smart-search index takes for orders (SmartSearch.LoadOrders):
-- number, customer and job names, job number, long PO number, telephone, customer and job addresses and city.
CREATE VIEW [dbo].[rf_fv_Header] AS
SELECT H.[SeqNum], H.[Inv_Num] + ' ' + H.[Cust_Name] + ' ' + H.[Job_Name] + ' ' + H.[JobNumber] + ' ' + H.[LongPONum] + ' ' + H.[Telephone1]
    + ' ' + H.[Cust_Addr1] + ' ' + H.[JobAddr1] + ' ' + H.[Cust_City] + ' ' + H.[Cust_Addr2] + ' ' + H.[JobAddr2] AS [FindCol]
FROM [dbo].[Header] H
GO
