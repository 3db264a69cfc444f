-- A yyyyMMdd date (the tables' date text) as a datetime; NULL for no date, as Date.DateFromString gives none.
CREATE FUNCTION [dbo].[GetDateTime] (@Date varchar(8))
RETURNS datetime
AS
BEGIN
    IF @Date IS NULL OR LTRIM(RTRIM(@Date)) = '' RETURN NULL;
    RETURN CONVERT(datetime, @Date, 112);
END
GO
