using Zenlavo.Database;
using Zenlavo.Model.Common;
using Zenlavo.Utility;
using System;
using System.Data.SqlClient;


namespace Zenlavo.Model.Flags
{
  
  /// <summary>
  /// Helper class to convert county/parish method to/from Transaction .TaxMethod field strings.
  /// </summary>
  public static class TaxMethodHelper
  {
    /// <summary>
    /// Convert the .TaxMethod field string to TaxMethod enum.
    /// </summary>
    /// <param name="status">U = UseTax, L = LineTax, H=HST and S = equal to any other value</param>
    /// <returns></returns>
    public static TaxMethod GetTaxMethodFlag(string status)
    {
      // A null argument throws. Every code other than U, L and H, including blanks, is treated as
      // sales tax.
      switch (status.Trim().ToUpper())
      {
        case "U":
          return TaxMethod.UseTax;

        case "L":
          return TaxMethod.LineTax;

        case "H":
          return TaxMethod.HST;

        case "S":
        default:
          return TaxMethod.SalesTax;
      }
    }

    /// <summary>
    /// Converts the TaxMethod enum to the .TaxMethod field string.
    /// </summary>
    /// <param name="taxMethod"></param>
    /// <returns></returns>
    public static string GetTaxMethodString(this TaxMethod taxMethod)
    {
      switch (taxMethod)
      {
        case TaxMethod.UseTax:
          return "U";
        case TaxMethod.LineTax:
          return "L";
        case TaxMethod.HST:
          return "H";
        default:
          return "S";
      }
    }


    /// <summary>
    /// The .TaxMethod field determines Sales or Use tax up-charge when saving a Transaction.
    /// </summary>
    /// <param name="city"></param>
    /// <param name="state"></param>
    /// <param name="zip"></param>
    /// <returns></returns>
    public static TaxMethod GetTaxMethod(string city, string state, string zip)
    {
      // Sales tax is the default when no county matches the address or the lookup throws.
      var result = TaxMethod.SalesTax;
      try
      {
        var county = County.Find(city, state, zip);
        if (county != null)
        {
          result = county.TaxMethodFlag;
        }
      }
      catch (Exception)
      {
        result = TaxMethod.SalesTax;
      }
      return result;
    }

    /// <summary>
    /// The .TaxMethod field determines Sales or Use tax up-charge when saving a Transaction for a STORE or StoreCode.
    /// </summary>
    /// <param name="storeCode"></param>
    /// <param name="city"></param>
    /// <param name="state"></param>
    /// <param name="zip"></param>
    /// <returns></returns>
    public static TaxMethod GetTaxMethod(int storeCode, string city, string state, string zip)
    {
      var result = TaxMethod.SalesTax;
      // The county lookup runs before the store query and swallows its own errors, so it always
      // yields a value.
      var taxMethodFlag = GetTaxMethod(city, state, zip);
      var storeTaxMethodFlag = TaxMethod.SalesTax;

      try
      {
        using (var cmd = DbLogon.SqlCommand)
        {
          // If the store row is missing or its TaxMethod is null, the store flag stays SalesTax.
          cmd.CommandText = "SELECT [TaxMethod] FROM [dbo].[Store] WITH(NOLOCK) WHERE [STORE]=@Store";
          cmd.Parameters.AddWithValue("@Store", storeCode);
          var taxMethod = cmd.ExecuteScalar<string>(null);
          if (taxMethod != null)
          {
            storeTaxMethodFlag = GetTaxMethodFlag(taxMethod);
          }
        }
        // Line tax applies only when both the store and the county say LineTax. Otherwise the
        // county result is used, so the county's UseTax or HST wins regardless of the store
        // setting.
        if (storeTaxMethodFlag == TaxMethod.LineTax && taxMethodFlag == TaxMethod.LineTax)
        {
          result = TaxMethod.LineTax;
        }
        else
        {
          result = taxMethodFlag;
        }
      }
      catch (Exception)
      {
        result = TaxMethod.SalesTax;
      }

      return result;
    }
  }
}
