-- The smart-search text of each BidPro estimate (JeHdrWin.SeqNum), the fields the smart-search index takes for
-- estimates (SmartSearch.LoadEstimates): estimate number, customer and project names, model and both salespeople.
CREATE VIEW [dbo].[rf_fv_JeHdrWin] AS
SELECT J.[SeqNum], J.[EstNum] + ' ' + J.[CustName] + ' ' + J.[ProjName] + ' ' + J.[Model] + ' ' + J.[SalesPer1] + ' ' + J.[SalesPer2] AS [FindCol]
FROM [dbo].[JeHdrWin] J
GO
