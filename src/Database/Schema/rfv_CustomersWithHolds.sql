-- Each customer with the actions its hold type blocks, one row an action (HoldAction NULL for a customer without one),
-- as the hold system and the schedule alerts read it; HoldType is the hold's description, as the order-to-schedule
-- list shows a customer's hold.
CREATE VIEW [dbo].[rfv_CustomersWithHolds] AS
SELECT C.[SeqNum] AS [Seqnum], H.[Description] AS [HoldType], A.[HoldAction]
FROM [dbo].[Customer] C
LEFT OUTER JOIN [dbo].[Holds] H ON H.[SeqNum] = C.[HoldTypeSeqNum]
LEFT OUTER JOIN [dbo].[HoldLines] L ON L.[HoldSeqNum] = H.[SeqNum]
LEFT OUTER JOIN [dbo].[HoldActions] A ON A.[SeqNum] = L.[ActionID]
GO
