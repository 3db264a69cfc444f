-- The day number of a yyyyMMdd date, days since 1800-12-28 as Date.ToClarionInt counts them in the library (so the
-- difference of two is the days between them); 0 for no date.
CREATE FUNCTION [dbo].[D1] (@Date varchar(8))
RETURNS int
AS
BEGIN
    IF @Date IS NULL OR LTRIM(RTRIM(@Date)) = '' RETURN 0;
    RETURN DATEDIFF(day, CONVERT(datetime, '18001228', 112), CONVERT(datetime, @Date, 112));
END
GO
