-- A customer's contract price of a product colour (PriceList.SeqNum, ColorSeqNum; colour 0 for a service) on a day
-- (yyyyMMdd), in the price list's stored units: the ContractPrice of the colour's item on an active property-management
-- contract (PM_Contract not inactive, started on or before the day or without a start, not expired before it) of the
-- ship-to property (PropertySeqNum) or, failing that, of the sold-to company (CompanySeqNum), as PM_Contract.GetForCustomer
-- matches branch and main customers; of several such contracts the one that started last. NULL when there is none, and
-- the API then lists no contract price for the colour.
CREATE FUNCTION [dbo].[GetContractPrice] (@SoldTo int, @ShipTo int, @ColorSeqNum int, @PriceListSeqNum int, @Date varchar(8))
RETURNS float
AS
BEGIN
    DECLARE @Price float = NULL;
    SELECT TOP 1 @Price = I.[ContractPrice]
    FROM [dbo].[PM_ContractItem] I
    JOIN [dbo].[PM_Contract] C ON C.[SeqNum] = I.[ContractSeqNum]
    WHERE I.[PriceListSeqNum] = @PriceListSeqNum AND I.[ColorSeqNum] = @ColorSeqNum AND C.[Inactive] = 0
        AND C.[StartDate] <= @Date AND C.[ExpirationDate] >= @Date
        AND ((@ShipTo <> 0 AND C.[PropertySeqNum] = @ShipTo) OR (@SoldTo <> 0 AND C.[CompanySeqNum] = @SoldTo))
    ORDER BY CASE WHEN @ShipTo <> 0 AND C.[PropertySeqNum] = @ShipTo THEN 0 ELSE 1 END, C.[StartDate] DESC, C.[SeqNum] DESC;
    RETURN @Price;
END
GO
