-- A day number (days since 1800-12-28, as Date.ToClarionInt counts them and dbo.D1 gives them) as the yyyyMMdd text the
-- tables keep dates in, the inverse of dbo.D1: '' for 0, no date (Date.DateFromString reads it back as none); NULL for
-- NULL.
CREATE FUNCTION [dbo].[D12] (@Day int)
RETURNS varchar(8)
AS
BEGIN
    IF @Day IS NULL RETURN NULL;
    IF @Day = 0 RETURN '';
    RETURN CONVERT(varchar(8), DATEADD(day, @Day, CONVERT(datetime, '18001228', 112)), 112);
END
GO
