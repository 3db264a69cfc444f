-- The length of a roll line's quantity at its width, as UnitQuantityConversionHelper.GetLength gives it for roll
-- goods: quantity x 9 / width (0 for no width), or quantity x 9 when rolls go by linear metre (RSYSCONFIG settings
-- 29.32 and 29.31 both 1).
CREATE FUNCTION [dbo].[GetLength] (@Qty float, @Width float)
RETURNS float
AS
BEGIN
    DECLARE @Metric varchar(100) = '', @Linear varchar(100) = '';
    SELECT @Metric = LTRIM(RTRIM([ParameterValue])) FROM [dbo].[UserPrivateSetting]
        WHERE [UserName] = 'Global' AND [ConfigStore] = 'RSYSCONFIG' AND [ParameterType] = 'RSYSCONFIG' AND [Parameter] = '29.32';
    SELECT @Linear = LTRIM(RTRIM([ParameterValue])) FROM [dbo].[UserPrivateSetting]
        WHERE [UserName] = 'Global' AND [ConfigStore] = 'RSYSCONFIG' AND [ParameterType] = 'RSYSCONFIG' AND [Parameter] = '29.31';
    IF @Metric = '1' AND @Linear = '1' RETURN @Qty * 9.0;
    RETURN CASE WHEN @Width = 0 THEN 0.0 ELSE @Qty * 9.0 / @Width END;
END
GO
