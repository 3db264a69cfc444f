-- The inventory type of a product code, as ProdCode.InvType gives it in the library: 'R' roll goods from code 1 up
-- to the first item code (POSConfig line 201, else 3), 'I' items up to the first service code (line 202, else 80),
-- 'S' services from there; '' for a code that is no whole number or is below 1.
CREATE FUNCTION [dbo].[InvType] (@Pr_Code varchar(10))
RETURNS varchar(1)
AS
BEGIN
    DECLARE @Code varchar(10) = LTRIM(RTRIM(@Pr_Code)), @StartItem int = 3, @StartService int = 80;
    IF @Code IS NULL OR @Code = '' OR @Code LIKE '%[^0-9]%' RETURN '';
    SELECT @StartItem = CASE WHEN LTRIM(RTRIM([Line_])) = '' OR LTRIM(RTRIM([Line_])) LIKE '%[^0-9]%' THEN @StartItem
        ELSE CAST(LTRIM(RTRIM([Line_])) AS int) END FROM [dbo].[POSConfig] WHERE [seqNo] = 201;
    SELECT @StartService = CASE WHEN LTRIM(RTRIM([Line_])) = '' OR LTRIM(RTRIM([Line_])) LIKE '%[^0-9]%' THEN @StartService
        ELSE CAST(LTRIM(RTRIM([Line_])) AS int) END FROM [dbo].[POSConfig] WHERE [seqNo] = 202;
    RETURN CASE WHEN CAST(@Code AS int) < 1 THEN '' WHEN CAST(@Code AS int) < @StartItem THEN 'R'
        WHEN CAST(@Code AS int) < @StartService THEN 'I' ELSE 'S' END;
END
GO
