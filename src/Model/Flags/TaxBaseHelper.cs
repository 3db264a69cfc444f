namespace Zenlavo.Model.Flags
{
    public static class TaxBaseHelper
    {
        public static TaxBase GetTaxBase(string taxBase)
        {
            // A null taxBase throws at Trim.
            switch (taxBase.Trim().ToUpper())
            {
                case "L":
                    return TaxBase.MaterialLabor;

                case "O":
                    return TaxBase.MaterialLaborMiscCharges;

                case "T":
                    return TaxBase.MaterialLaborMiscChargesSalesTax;

                case "C":
                    return TaxBase.MaterialMiscChargesSalesTax;

                case "I":
                    return TaxBase.MaterialMiscCharges;

                case "M":
                    return TaxBase.Material;

                default:
                    return TaxBase.UnDefined;
            }
        }

        public static string GetTaxBaseString(TaxBase taxBase)
        {
            switch (taxBase)
            {
                case TaxBase.MaterialLabor:
                    return "L";

                case TaxBase.MaterialLaborMiscCharges:
                    return "O";

                case TaxBase.MaterialLaborMiscChargesSalesTax:
                    return "T";

                case TaxBase.MaterialMiscChargesSalesTax:
                    return "C";

                case TaxBase.MaterialMiscCharges:
                    return "I";

                case TaxBase.Material:
                    return "M";

                case TaxBase.UnDefined:
                    return "";

                // Only UnDefined maps to the empty string. Any other value with no case here is
                // written as M, the code for Material.
                default:
                    return "M";
            }
        }
    }
}
