-- A telephone number's digits only, as Customer.UnFormatTelephone gives them in the library ('' for none).
CREATE FUNCTION [dbo].[DeformatPhoneNumber] (@Phone varchar(50))
RETURNS varchar(50)
AS
BEGIN
    DECLARE @Digits varchar(50) = '', @i int = 1;
    WHILE @i <= LEN(@Phone)
    BEGIN
        IF SUBSTRING(@Phone, @i, 1) LIKE '[0-9]' SET @Digits = @Digits + SUBSTRING(@Phone, @i, 1);
        SET @i = @i + 1;
    END
    RETURN @Digits;
END
GO
