-- The tax rates in force: of each code's TaxRates rows, the one with the latest effective date up to
-- today (TaxRates.GetAll reads every dated rate, GetActive and GetBySubstCode these).
CREATE VIEW [dbo].[StateTax] AS
SELECT T.* FROM [dbo].[TaxRates] T
WHERE T.[EffectiveDate] = (SELECT MAX(R.[EffectiveDate]) FROM [dbo].[TaxRates] R
    WHERE R.[Subst_Code] = T.[Subst_Code] AND R.[EffectiveDate] <= CONVERT(varchar(8), GETDATE(), 112))
GO
