/*
 * Converts TaxPayWhen to and from the letters D and P. After trimming and ignoring case, D reads
 * as Delivered, and every other string, blank included, reads as DeliveredPaid. A null string
 * throws at Trim.
 */
namespace Zenlavo.Model.Flags
{
  /// <summary>
  /// Helper class to convert TaxPayWhenFlag to string TaxPayWhen.
  /// </summary>
  public static class TaxPayWhenHelper
  {
    public static TaxPayWhen GetTaxPayWhenMethod(string payWhen)
    {
      switch (payWhen.Trim().ToUpper())
      {
        case "D":
          return TaxPayWhen.Delivered;

        case "P":
        default:
          return TaxPayWhen.DeliveredPaid;
      }
    }

    public static string GetTaxPayWhenPayWhenString(TaxPayWhen taxPayWhen)
    {
      switch (taxPayWhen)
      {
        case TaxPayWhen.Delivered:
          return "D";

        case TaxPayWhen.DeliveredPaid:
        default:
          return "P";
      }
    }
  }
}
