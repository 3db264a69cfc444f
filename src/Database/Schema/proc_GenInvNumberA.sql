-- The next number of a store's document series, eight characters: the store's prefix (Store.InvoicePrefix; QuotePrefix
-- for quotes, @Inv_Type 'E'; BidproPrefix for estimates, 'B'; else 'CG', 'ES' or 'JE', as StoreInfo defaults them)
-- and the number after the highest one of that prefix in use (CG000001, CG000002 ...). The number is digits only, so
-- it never holds the letters J, I and O that @ExcludeChars keeps out.
CREATE PROCEDURE [dbo].[GenInvNumberA] @InStore int, @Inv_Type varchar(1), @ExcludeChars tinyint = 1
AS
BEGIN
    SET NOCOUNT ON;
    DECLARE @Prefix varchar(3) = '', @Last varchar(8) = NULL;
    SELECT @Prefix = RTRIM(CASE @Inv_Type WHEN 'E' THEN [QuotePrefix] WHEN 'B' THEN [BidproPrefix] ELSE [InvoicePrefix] END)
        FROM [dbo].[Store] WHERE [Store] = @InStore;
    IF @Prefix = '' SET @Prefix = CASE @Inv_Type WHEN 'E' THEN 'ES' WHEN 'B' THEN 'JE' ELSE 'CG' END;
    SELECT @Last = MAX(N.[Num]) FROM (SELECT [Inv_Num] AS [Num] FROM [dbo].[Header] UNION ALL SELECT [Inv_Num] FROM [dbo].[Estimate]
        UNION ALL SELECT [EstNum] FROM [dbo].[JeHdrWin]) N
        WHERE LEN(N.[Num]) = 8 AND LEFT(N.[Num], LEN(@Prefix)) = @Prefix AND SUBSTRING(N.[Num], LEN(@Prefix) + 1, 8) NOT LIKE '%[^0-9]%';
    SELECT @Prefix + RIGHT('00000000' + CAST(COALESCE(CAST(SUBSTRING(@Last, LEN(@Prefix) + 1, 8) AS int), 0) + 1 AS varchar(8)), 8 - LEN(@Prefix)) AS [Inv_Num];
END
GO
