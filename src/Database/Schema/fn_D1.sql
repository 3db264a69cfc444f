-- The day number of a yyyyMMdd date, days since 1800-12-28 as Date.ToClarionInt counts them in the library (so the
-- difference of two is the days between them); 0 for an empty date, NULL for NULL (so COALESCE can tell no date from
-- none given, as the AR due-button report's days since the last payment do).
CREATE FUNCTION [dbo].[D1] (@Date varchar(8))
RETURNS int
AS
BEGIN
    IF @Date IS NULL RETURN NULL;
    IF LTRIM(RTRIM(@Date)) = '' RETURN 0;
    RETURN DATEDIFF(day, CONVERT(datetime, '18001228', 112), CONVERT(datetime, @Date, 112));
END
GO
