namespace Zenlavo.BusinessLogic.Payroll.TaxFormGeneration
{
    /// <summary>
    /// The employer as the tax forms show it. PayrollSettings keeps a place for one and clears it
    /// on Reset; the values themselves are the TaxForm* payroll settings.
    /// </summary>
    public class TaxFormEmployerInfo
    {
    } //end class
}
