/*
 * Enforces one price label record per store. On Insert or Update, Store must be non-zero and no
 * other PriceLabels row may hold the same store, checked with a COUNT query. Delete is always
 * refused, and Save and other operations get no checks of their own. Base validator results are
 * appended in every case.
 */
using System.Data.SqlClient;
using Zenlavo.Database;
using Zenlavo.Model.Common;
using Zenlavo.Utility;

namespace Zenlavo.Model.Validation.Common
{
    public class PriceLabelsValidator : AbstractDataValidator
    {
        private Zenlavo.Model.Common.PriceLabels _priceLabels;

        public PriceLabelsValidator(Zenlavo.Model.Common.PriceLabels priceLabels) : base(priceLabels)
        {
            _priceLabels = priceLabels;
        }

        public override ValidationResultList Validate(ModelOperation operation)
        {
            ValidationResultList retVal = new ValidationResultList(operation, _priceLabels);

            // Save is not in this list, so a Save skips the store checks. Delete is handled by the
            // else branch below.
            if (Utilities.Inlist(operation, ModelOperation.Insert, ModelOperation.Update))
            {
                #region "Model Validation"

                if (_priceLabels.Store == 0)
                {
                    retVal.AddResult("Store", "Store cannot be 0");
                }

                if (operation == ModelOperation.Insert)
                {
                    // Only allows one entry into the system
                    using (SqlCommand cmd = Zenlavo.Database.DbLogon.SqlCommand)
                    {
                        // The count includes every row with this store, so on Insert any existing
                        // row is a clash.
                        cmd.CommandText = "Select Count(*) From PriceLabels Where [Store] = @Store";

                        // The store is passed as a parameter rather than joined into the SQL text.
                        SqlHelper.AddWithValue(cmd, "@Store", _priceLabels.Store);

                        // COUNT(*) comes back as an int, so the cast holds. Any non-zero count,
                        // for example 1, means the store is taken.
                        if ((int)cmd.ExecuteScalar() != 0)
                        {
                            retVal.AddResult("Store", "Store " + _priceLabels.Store + " already in the system.");
                        }
                    }
                }

                if (operation == ModelOperation.Update)
                {
                    // Only allows one entry into the system
                    using (SqlCommand cmd = Zenlavo.Database.DbLogon.SqlCommand)
                    {
                        // Excluding the record's own SeqNum lets an update keep its current store.
                        // For example, updating SeqNum 3 at store 10 counts only other rows at
                        // store 10.
                        cmd.CommandText = "Select Count(*) From PriceLabels Where [Store] = @Store and [Seqnum] != @SeqNum";

                        SqlHelper.AddWithValue(cmd, "@Store", _priceLabels.Store);
                        SqlHelper.AddWithValue(cmd, "@SeqNum", _priceLabels.SeqNum);

                        if ((int)cmd.ExecuteScalar() != 0)
                        {
                            retVal.AddResult("Store", "Store " + _priceLabels.Store + " already in the system.");
                        }
                    }
                }

                #endregion "Model Validation"
            }
            else if (operation == ModelOperation.Delete)
            {
                // Every delete is rejected, whatever the record.
                retVal.AddResult("_priceLabels", "Delete not allowed");
            }

            retVal.AddResults(base.Validate(operation));

            return retVal;
        }
    }
}
