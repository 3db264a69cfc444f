-- The smart-search text of each quote (Estimate.SeqNum), from the same fields as an order's (rf_fv_Header;
-- SmartSearch.LoadQuotes): number, customer and job names, job number, long PO number, telephone, addresses and city.
CREATE VIEW [dbo].[rf_fv_Quote] AS
SELECT E.[SeqNum], E.[Inv_Num] + ' ' + E.[Cust_Name] + ' ' + E.[Job_Name] + ' ' + E.[JobNumber] + ' ' + E.[LongPONum] + ' ' + E.[Telephone1]
    + ' ' + E.[Cust_Addr1] + ' ' + E.[JobAddr1] + ' ' + E.[Cust_City] + ' ' + E.[Cust_Addr2] + ' ' + E.[JobAddr2] AS [FindCol]
FROM [dbo].[Estimate] E
GO
