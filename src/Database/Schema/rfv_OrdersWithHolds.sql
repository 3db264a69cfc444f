-- Each order (Header.SeqNum) with the actions its own hold type blocks, one row an action (HoldAction NULL for an
-- order without one), as the hold system reads it beside the customer's holds.
CREATE VIEW [dbo].[rfv_OrdersWithHolds] AS
SELECT O.[SeqNum] AS [Seqnum], H.[Description] AS [HoldType], A.[HoldAction]
FROM [dbo].[Header] O
LEFT OUTER JOIN [dbo].[Holds] H ON H.[SeqNum] = O.[HoldTypeSeqNum]
LEFT OUTER JOIN [dbo].[HoldLines] L ON L.[HoldSeqNum] = H.[SeqNum]
LEFT OUTER JOIN [dbo].[HoldActions] A ON A.[SeqNum] = L.[ActionID]
GO
