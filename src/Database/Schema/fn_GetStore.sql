-- A store as the reports group and show it (Store.StoreDisplay in the library): '[007]' when stores go by number
-- (RSYSCONFIG setting 29.40), else the number as a character ('["A"]'); '[Combined]' when the stores are combined.
CREATE FUNCTION [dbo].[GetStore] (@Store int, @Combine bit)
RETURNS varchar(10)
AS
BEGIN
    DECLARE @ByNumber varchar(100) = '';
    IF @Combine = 1 RETURN '[Combined]';
    SELECT @ByNumber = LOWER(LTRIM(RTRIM([ParameterValue]))) FROM [dbo].[UserPrivateSetting]
        WHERE [UserName] = 'Global' AND [ConfigStore] = 'RSYSCONFIG' AND [ParameterType] = 'RSYSCONFIG' AND [Parameter] = '29.40';
    IF @ByNumber IN ('true', 'y', 'yes') OR CASE WHEN @ByNumber = '' OR @ByNumber LIKE '%[^0-9]%' THEN 0 ELSE CAST(@ByNumber AS int) END <> 0
        RETURN '[' + CASE WHEN @Store BETWEEN 0 AND 999 THEN RIGHT('00' + CAST(@Store AS varchar(10)), 3) ELSE CAST(@Store AS varchar(10)) END + ']';
    RETURN '["' + CHAR(@Store) + '"]';
END
GO
