using System;
using Zenlavo.Model;
using Zenlavo.Model.Common;
using Zenlavo.Model.Composite;
using Zenlavo.Model.Flags;
using System.Data.SqlClient;
using Zenlavo.Utility;
using System.Linq;

namespace Zenlavo.BusinessLogic.Products
{
	public static class EstimationMeasurementCopy
	{
		/// <summary>
		/// With overwrite false, only rows whose target column is 0 or empty are changed; with
		/// true, every matching row is recomputed.
		/// </summary>
		public static OperationResponseList EstimationMeasurement(bool overwrite)
		{
			OperationResponseList ors = new OperationResponseList(ModelOperation.Update, false, "EstimationMeasurementCopy");
			// The first pair joins ProdAdd to limit the update to E-Commerce and Gateway entries,
			// the second pair updates every row of the type; ISNUMERIC skips text that is not a
			// number, and ItemLength 1.23456 gives 1.2346 * 12 = 14.8152.
			string itemSQL = "Update Pricelist Set ActLength = Round(Cast(ItemLength as Decimal(38, 20)), 4) * @Multi from Pricelist inner join ProdAdd on Pricelist.seqnum = ProdAdd.Pricelistseqnum Where ProdType = @Type and ISNUMERIC(Pricelist.ItemLength)<>@Zero and (ProdAdd.EntryType = @EC or ProdAdd.EntryType = @GW) ";
			string itemSQLw = "Update Pricelist Set ActWidth = Round(Cast(ItemWidth as Decimal(38,20)),4) * @Multi from Pricelist inner join ProdAdd on Pricelist.seqnum = ProdAdd.Pricelistseqnum Where ProdType = @Type and ISNUMERIC(Pricelist.ItemWidth)<>@Zero and (ProdAdd.EntryType = @EC or ProdAdd.EntryType = @GW) ";
			string rollSQL = "Update Pricelist Set ActLength = Round(Cast(ItemLength as Decimal(38, 20)), 4) * @Multi Where [ProdType] = @Type and ISNUMERIC(ItemLength) <> @Zero ";
			string rollSQLw = "Update Pricelist Set ActWidth = Round(Cast(ItemWidth as Decimal(38,20)),4) * @Multi Where [ProdType] = @Type and ISNUMERIC(ItemWidth)<>@Zero ";

            bool ecGwExists;
            // The size display setting picks which pair of queries runs.
            bool isAsEntered = Zenlavo.Database.DbLogon.SystemConfiguration.ProductSettings.GetProdSize() == ItemProductSizeDisplay.AsEntered;

            using (var cmd = Zenlavo.Database.DbLogon.SqlCommand)
            {
                // Parameters are bound once and shared by whichever queries run below; @Multi is
                // the factor 12 applied to each copied value.
                SqlHelper.AddWithValue(cmd, "@Type", "I");
                SqlHelper.AddWithValue(cmd, "@blank", "");
                SqlHelper.AddWithValue(cmd, "@Zero", 0);
                SqlHelper.AddWithValue(cmd, "@Multi", 12);
                SqlHelper.AddWithValue(cmd, "@EC", (int)EntryTypeFlag.ECommerce);
                SqlHelper.AddWithValue(cmd, "@GW", (int)EntryTypeFlag.Gateway);



                if (!overwrite)
                {
                    // The filters follow the existing WHERE conditions, so they are combined with
                    // them by AND.
                    itemSQL += " and(Pricelist.ActLength = 0 or Pricelist.ActLength = '') ";
                    itemSQLw += " and(Pricelist.ActWidth = 0 or Pricelist.ActWidth = '') ";

                    rollSQL += " and(Pricelist.ActLength = 0 or Pricelist.ActLength = '') ";
                    rollSQLw += " and(Pricelist.ActWidth = 0 or Pricelist.ActWidth = '') ";
                }


                if (isAsEntered)
                {
                    cmd.CommandText = itemSQL;
                    cmd.ExecuteNonQuery();

                    cmd.CommandText = itemSQLw;
                    cmd.ExecuteNonQuery();
                }
                else
                {
                    cmd.CommandText = rollSQL;
                    cmd.ExecuteNonQuery();

                    cmd.CommandText = rollSQLw;
                    cmd.ExecuteNonQuery();

                }


                // Clearing leaves the command with only @Type R and @Zero for the remaining
                // statements.
                cmd.Parameters.Clear();
                SqlHelper.AddWithValue(cmd, "@Type", "R");
                SqlHelper.AddWithValue(cmd, "@Zero", 0);
                // Roll rows with a zero SeamWidth take their RollWidth.
                cmd.CommandText = "Update RollAdd Set SeamWidth = RollWidth Where SeamWidth = @Zero and PriceListSeqNum in (Select SeqNum from Pricelist with(NoLock) where ProdType = @Type)";
                cmd.ExecuteNonQuery();

                cmd.CommandText = "Select Count(*) from ProdAdd Where EntryType = 6";
                // COUNT(*) returns an int, so the cast holds; the flag is true only when exactly 3
                // rows match.
                ecGwExists= ((int)cmd.ExecuteScalar() == 3);
            }

            // The message depends on the size setting and that count; every update has already run
            // by this point.
            if (isAsEntered && ecGwExists)
            {
                ors.AddResult("EstimationMeasurementCopy", "Estimation Measurement Update Complete||Only E-Commerce and Gateway Records processed");
            }
            else if (isAsEntered)
            {
                ors.AddResult("EstimationMeasurementCopy", "Estimation Measurement Update Complete||Only E-Commerce Records processed");
            }
            else
            {
                ors.AddResult("EstimationMeasurementCopy", "Estimation Measurement Update Complete");
            }

			return ors;
		}
	}
}
