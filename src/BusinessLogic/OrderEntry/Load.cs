/*
 * Computes a load charge as a flat load plus a percentage of cost, rounded to 4 places. The
 * bid-line overload reads the flat load and the percentage from the bid line's price-list row and
 * applies them to either its actual or its allowed cost.
 */
using System;
using System.Data.SqlClient;
using Zenlavo.Database;
using Zenlavo.Utility;
using Zenlavo.Model.Composite;

namespace Zenlavo.BusinessLogic.OrderEntry
{
  public class Load
  {
    public Load()
    {
    } 

    /// <summary>
    /// For example, load 2, loadpercent 0.05 and cost 100 give 2 + 5 = 7.
    /// </summary>
    public static double CalculateLoad(double load, double loadpercent, double cost)
    {
      return MathHelper.Round(load + (loadpercent * cost), 4);
    }

    public static double CalculateLoad(BidProLine bidProLine, bool useActual)
    {
      double result = 0.0;

      try
      {

        double pricelist_Load = 0.0;
        double pricelist_Freenumeric = 0.0;

        using (SqlCommand cmd = DbLogon.SqlCommand)
        {
          cmd.CommandText = @"SELECT [Load],[FreeNumeric] FROM [dbo].[PriceList] WITH(NOLOCK) WHERE [SeqNum]=@SeqNum";

          SqlHelper.AddWithValue(cmd, "@SeqNum", bidProLine.PriceListSeqNum);

          using (SqlDataReader reader = cmd.ExecuteReader())
          {
            // A missing price-list row leaves both values at 0, giving a load of 0.
            if (reader.Read())
            {
              pricelist_Load = reader.GetDouble(0);
              pricelist_Freenumeric = reader.GetDouble(1);
            }
          }


          if (useActual)
          {
            result = CalculateLoad(pricelist_Load, pricelist_Freenumeric, bidProLine.ActualCost);
          }
          else
          {
            result = CalculateLoad(pricelist_Load, pricelist_Freenumeric, bidProLine.AllowedCost);
          }
        }

        

      }
      catch (Exception)
      {
        // Any failure, such as a database error, returns 0.
        result = 0.0;
      }

      return result;
    }

  }
}
