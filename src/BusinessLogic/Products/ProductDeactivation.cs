/*
 * Retires products and colors by setting Status to 1. ApplyProductDeactivations first handles
 * products past their cancel date, then colors past their inactive date, then still-active
 * products whose colors are all inactive. The last step runs after the color step, so it counts
 * colors that expired today.
 */
using Zenlavo.Database;
using Zenlavo.Model.Types;
using Zenlavo.Utility;
using System.Collections.Generic;
using System.Data.SqlClient;

namespace Zenlavo.BusinessLogic.Products
{
    public class ProductDeactivation
    {
        public static void ApplyProductDeactivations()
        {
            DeactivateExpiredProducts();
            DeactivateExpiredColors();
            DeactivateProdsWithNoActiveColors();
        } 

        public static void DeactivateExpiredColors()
        {
            using (SqlCommand cmd = DbLogon.SqlCommand)
            {
                Date Today = new Date(System.DateTime.Today);
                // Rows with an empty-literal InActiveDate are excluded, and only rows still at
                // Status 0 change, so a repeat run the same day updates nothing new.
                cmd.CommandText = "Update dbo.ColorAdd Set [Status] = 1 Where InActiveDate <= @P1 and InActiveDate <> '' and [Status] = 0";
                SqlHelper.AddWithValue(cmd, "@P1", Today.ToString());
                cmd.ExecuteNonQuery();
            }
        }

        public static void DeactivateExpiredProducts()
        {
            using (SqlCommand cmd = DbLogon.SqlCommand)
            {
                Date Today = new Date(System.DateTime.Today);
                cmd.CommandText = "Update dbo.ProdAdd Set [Status] = 1 Where CancelDate <= @P1 and CancelDate <> '' and [Status] = 0";
                SqlHelper.AddWithValue(cmd, "@P1", Today.ToString());
                cmd.ExecuteNonQuery();
            }
        }

        public static void DeactivateProdsWithNoActiveColors()
        {
            List<int> prodsToDeactivate = new List<int>();
            using (SqlCommand cmd = DbLogon.SqlCommand)
            {
                // AllColorsInactive is 1 when the Status sum equals the color count. Example:
                // three colors with Status 1, 1, 1 sum to 3 and match. Products with no color rows
                // form no group and are never deactivated here.
                cmd.CommandText = "Select PriceListSeqNum, Count(PriceListSeqNum) As [ColorCount], CASE WHEN (Count(PriceListSeqNum)) = (SUM([Status])) THEN 1 ELSE 0 END As [AllColorsInactive] Into #tempProdInactiveColors From ColorAdd Where PriceListSeqNum IN(Select p.SeqNum from pricelist p join ProdAdd a On p.SeqNum = a.PriceListSeqNum  Where a.[Status] = 0) Group By PriceListSeqNum";
                cmd.ExecuteNonQuery();
                // The temp table belongs to this connection's session, so this read must use the
                // same command.
                cmd.CommandText = "Select PriceListSeqNum from #tempProdInactiveColors Where [AllColorsInactive] = 1";
                using (SqlDataReader reader = cmd.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        prodsToDeactivate.Add(reader.GetInt32(0));
                    }
                }
            }
            // The updates run after the reader is closed, with one command per product.
            foreach (int entry in prodsToDeactivate)
            {
                using (SqlCommand cmd = DbLogon.SqlCommand)
                {
                    cmd.CommandText = "Update ProdAdd Set [Status] = 1 Where PriceListSeqNum = @PLSN";
                    SqlHelper.AddWithValue(cmd, "@PLSN", entry);
                    cmd.ExecuteNonQuery();
                }
            }
        }
    }
}
