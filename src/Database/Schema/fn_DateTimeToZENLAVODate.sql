-- A date and time as the yyyyMMdd text the tables keep dates in.
CREATE FUNCTION [dbo].[DateTimeToZENLAVODate] (@Date datetime)
RETURNS varchar(8)
AS
BEGIN
    RETURN CONVERT(varchar(8), @Date, 112);
END
GO
