-- Whether an order belongs to a billing group that bills by percent (GroupHead.PartialBillGroup), as the job-cost
-- analysis joins orders to their groups.
CREATE FUNCTION [dbo].[IsPercentBillingGroup] (@Inv_Num varchar(8))
RETURNS bit
AS
BEGIN
    RETURN CASE WHEN EXISTS (SELECT 1 FROM [dbo].[Header] H
        JOIN [dbo].[GroupDetail] D ON D.[HeaderSeqNum] = H.[SeqNum]
        JOIN [dbo].[GroupHead] G ON G.[SeqNum] = D.[GroupHeadSeqNum]
        WHERE H.[Inv_Num] = @Inv_Num AND G.[PartialBillGroup] = 1) THEN 1 ELSE 0 END;
END
GO
