CREATE VIEW [dbo].[rf_vMemberClientList] AS
SELECT C.[SeqNum] AS [CustSeqNum], C.[Cust_Name], COALESCE(M.[Cust_Name], '') AS [MemberName], C.[P_Type], C.[SeqNum]
FROM [dbo].[Customer] C LEFT OUTER JOIN [dbo].[Customer] M ON C.[ReferringMember] = M.[SeqNum]
GO
