/*
 * Maintains and reads product cost rows in the ProdCost table. UpdateAllCost is the batch entry
 * point: under a cost-update lock it runs product deactivation and tiered-cost expiry, then
 * InsertMissingCost under its own separate lock, then row normalisation and the bulk update
 * procedure, and finally it stamps a COST UPDATE maintenance record. CalculateProductCost reads
 * today's cost for one price-list entry, preferring a promo row from GetPromo over a regular row
 * from GetRegular. GetActiveCost picks the current entries from an in-memory list, and
 * SetActiveCost flags only those entries as Active.
 */
using Zenlavo.Database;
using Zenlavo.Model.Common;
using Zenlavo.Model.Flags;
using Zenlavo.Model.Types;
using Zenlavo.Utility;
using System;
using System.Collections.Generic;
using System.Data.SqlClient;

namespace Zenlavo.BusinessLogic.Products
{
    public class ProductCost
    {
        private static readonly NLog.Logger LOG = NLog.LogManager.GetLogger(typeof(ProductCost).FullName);

        /// <summary>
        /// Returns (flag, message). Item1 is false only on the full success path. It is true when
        /// the lock is held elsewhere, when InsertMissingCost fails, or when a later step throws.
        /// Exceptions from the deactivation and expiry steps propagate instead of becoming a tuple.
        /// </summary>
        public static Tuple<bool, string> UpdateAllCost()
        {
            Tuple<bool, string> rtnResult = null;

            // A run that does not own this lock does no work and touches no data.
            Locking.LockResults LockResults = DbLogon.RecordLocking.LockUpdateCost(true);

            if (LockResults.OwnLock)
            {
                try
                {
                    // Deactivation and expiry run before missing rows are inserted and before the
                    // bulk procedure, so those later steps work on the updated state.
                    ProductDeactivation.ApplyProductDeactivations();
                    TieredCost.ExpireOldCost();
                }
                catch
                {
                    // A failed step is passed on, without the cost-update lock left behind.
                    DbLogon.RecordLocking.UnLock(LockResults.LockEntry);
                    throw;
                }

                // A false result means either that the insert lock was busy or that the insert
                // threw. Both cases end the run with the cost-update lock released.
                if (InsertMissingCost())
                {
                    try
                    {
                        using (SqlCommand cmd = DbLogon.SqlCommand)
                        {
                            // The MinQty update only touches rows whose colorseqnum is still 0, so
                            // it must run before the next statement rewrites that column. If the
                            // two were reversed, no rows would match.
                            cmd.CommandText = "Update [dbo].[Prodcost] set MinQty = 1 where MinQty = 0 AND colorseqnum = 0";
                            cmd.ExecuteNonQuery();
                            cmd.CommandText = "Update [dbo].[Prodcost] set colorseqnum = 17 where colorseqnum = 0";
                            cmd.ExecuteNonQuery();
                            cmd.CommandText = "EXEC [dbo].[NewUpdateAllProdCost] ";
                            cmd.ExecuteNonQuery();
                        }

                        // Reuses the stored COST UPDATE record or creates it on first run, then
                        // records this run's date and time.
                        ProductsMaintenance productMaintenance = ProductsMaintenance.Get("COST UPDATE");
                        if (productMaintenance == null)
                        {
                            productMaintenance = new ProductsMaintenance
                            {
                                MaintenanceType = "COST UPDATE"
                            };
                        }
                        productMaintenance.LastRunDate = new Date(DateTime.Now).ToClarionInt();
                        productMaintenance.LastRunTime = new Time(DateTime.Now).ToCentiseconds();
                        productMaintenance.Save(false);

                        //If sucessful 
                        rtnResult = new Tuple<bool, string>(false, "Apply Cost sucessfully processed");
                    }
                    catch (Exception ex)
                    {
                        // Errors from normalisation, the procedure or the maintenance save are
                        // logged and returned as a failure tuple with the message and stack trace,
                        // not thrown.
                        LOG.Error(ex, "ProdcutCost.UpdateAllCost");

                        //If error 
                        rtnResult = new Tuple<bool, string>(true, string.Format("{0} /n {1} /n {2}", "ProdcutCost.UpdateAllCost", ex.Message, ex.StackTrace));
                    }
                    finally
                    {
                        DbLogon.RecordLocking.UnLock(LockResults.LockEntry);
                    }
                }
                else
                {
                    DbLogon.RecordLocking.UnLock(LockResults.LockEntry);
                    rtnResult = new Tuple<bool, string>(true, "InsertMissingCost failed");
                }
            }
            else
            {
                // No lock was obtained, so there is nothing to release.
                rtnResult = new Tuple<bool, string>(true, "Locking for Apply Cost failed, another process is already running");
            }
            return rtnResult;
        }

        /// <summary>
        /// Runs InsertMissingProdcostRecords with today's date under its own lock. It returns true
        /// only if the lock was owned and the procedure completed. A busy lock or any exception
        /// yields false, and the exception is logged.
        /// </summary>
        public static bool InsertMissingCost()
        {
            bool rtnResult = false;

            Locking.LockResults LockResults = DbLogon.RecordLocking.LockInsertMissingProducts(true);

            if (LockResults.OwnLock)
            {
                try
                {
                    using (SqlCommand cmd = DbLogon.SqlCommand)
                    {
                        Date Today = new Date(DateTime.Now);
                        cmd.CommandText = "EXEC [dbo].[InsertMissingProdcostRecords] @Date";
                        cmd.Parameters.AddWithValue("@Date", Today.ToString());
                        cmd.ExecuteNonQuery();
                        rtnResult = true; //return true if worked 
                    }
                }
                catch (Exception ex)
                {
                    LOG.Error(ex, "ProdcutCost.InsertMissingCost");
                }
                finally
                {
                    DbLogon.RecordLocking.UnLock(LockResults.LockEntry);
                }
            }

            return rtnResult;
        }

        /// <summary>
        /// For roll inventory, Item1 is the roll cost and Item2 the cut cost; otherwise both items
        /// hold the unit cost. Each value falls back to the regular lookup only when the promo
        /// result is exactly 0.0, so a promo stored as zero looks the same as no promo. Example: a
        /// roll product with no current roll promo and a regular roll row of 2.5 gives rollCost
        /// 2.5.
        /// </summary>
        public static Tuple<double, double> CalculateProductCost(int PricelistSeqNum)
        {
            Tuple<double, double> returnTuple = null;
            //Look up the product so we know the type
            if (Zenlavo.Model.Composite.Product.GetInventoryType(PricelistSeqNum) == Zenlavo.Model.Flags.InventoryType.Roll)
            {
                double rollCost = GetPromo(PricelistSeqNum, CostTypeFlag.Roll);
                if (rollCost == 0.0)
                    rollCost = GetRegular(PricelistSeqNum, CostTypeFlag.Roll);

                double cutCost = GetPromo(PricelistSeqNum, CostTypeFlag.Cut);
                if (cutCost == 0.0)
                    cutCost = GetRegular(PricelistSeqNum, CostTypeFlag.Cut);

                returnTuple = new Tuple<double, double>(rollCost, cutCost);
            }
            else
            {
                double unitCost = GetPromo(PricelistSeqNum, CostTypeFlag.Unit);
                if (unitCost == 0.0)
                    unitCost = GetRegular(PricelistSeqNum, CostTypeFlag.Unit);
                returnTuple = new Tuple<double, double>(unitCost, unitCost);
            }

            return returnTuple;
        }

        public static double GetPromo(int PriceListSeqNum, CostTypeFlag costTypeFlag)
        {
            double Result = 0.0;
            Date Today = new Date(DateTime.Now);

            using (SqlCommand cmd = DbLogon.SqlCommand)
            {
                cmd.Parameters.AddWithValue("@Deleted", 0);
                cmd.Parameters.AddWithValue("@PSN", PriceListSeqNum);
                cmd.Parameters.AddWithValue("@CostType", CostTypeHelper.Get(costTypeFlag));
                cmd.Parameters.AddWithValue("@Date", Today.ToString());
                cmd.Parameters.AddWithValue("@BlankDate", "");

                // NOLOCK lets the read skip waiting on writers, and it may see uncommitted rows.
                cmd.CommandText = "SELECT Top 1 Cost FROM ProdCost WITH (NOLOCK) WHERE Deleted = @Deleted AND PricelistSeqNum = @PSN AND CostType = @CostType AND DateFrom <= @Date AND DateTo <> @BlankDate AND DateTo >= @Date ORDER BY PriceListSeqNum DESC, DateFrom DESC, ModifyDateTime DESC, Seqnum DESC";

                Result = MathHelper.RoundCost(SqlHelper.ExecuteScalar<double>(cmd, 0.0));
            }

            return Result;
        }

        public static double GetRegular(int PriceListSeqNum, CostTypeFlag costTypeFlag)
        {
            double Result = 0.0;
            Date Today = new Date(DateTime.Now);

            using (SqlCommand cmd = DbLogon.SqlCommand)
            {
                cmd.Parameters.AddWithValue("@Deleted", 0);
                cmd.Parameters.AddWithValue("@PSN", PriceListSeqNum);
                cmd.Parameters.AddWithValue("@CostType", CostTypeHelper.Get(costTypeFlag));
                cmd.Parameters.AddWithValue("@Date", Today.ToString());
                cmd.Parameters.AddWithValue("@BlankDate", "");

                cmd.CommandText = "SELECT Top 1 Cost FROM ProdCost WITH (NOLOCK) WHERE Deleted = @Deleted AND PricelistSeqNum = @PSN AND CostType = @CostType AND DateFrom <= @Date AND DateTo = @BlankDate ORDER BY PriceListSeqNum DESC, DateFrom DESC, ModifyDateTime DESC, Seqnum DESC";

                Result = MathHelper.RoundCost(SqlHelper.ExecuteScalar<double>(cmd, 0.0));
            }

            return Result;
        }

        /// <summary>
        /// Takes a list of ProdCost and takes the lastest Active and Current cost
        /// </summary>
        public static Tuple<double, double, ProdCost, ProdCost> GetActiveCost(List<ProdCost> inCosts)
        {
            // Items are (unit cost, cut cost, unit entry, cut entry). Cut entries compete for the
            // cut slot, and every other type, Roll included, competes for the unit slot. An entry
            // counts when it is not deleted, its DateFrom is on or before now, and its DateTo is
            // on or after now or null. The result stays null when neither slot is filled.
            Tuple<double, double, ProdCost, ProdCost> rtnResult = null;
            ProdCost costUnit = null;
            ProdCost costCut = null;

            if (inCosts != null && inCosts.Count > 0)
            {
                foreach (ProdCost entry in inCosts)
                {
                    if (entry.Deleted == 0)
                    {
                        if (entry.CostTypeFlag == CostTypeFlag.Cut)
                        {
                            if (entry.DateFrom <= Date.Now && (entry.DateTo >= Date.Now || entry.DateTo == null))
                            {
                                if (costCut == null)
                                {
                                    costCut = entry;
                                }
                                else
                                {
                                    // The later DateFrom wins. On an equal DateFrom the later
                                    // ModifyDateTime wins, and on a full tie the entry met first
                                    // is kept. Example: current entries starting on day 1 and day
                                    // 5 leave the day-5 entry.
                                    if (entry.DateFrom > costCut.DateFrom)
                                    {
                                        costCut = entry;
                                    }
                                    else if (entry.DateFrom == costCut.DateFrom)
                                    {
                                        if (entry.ModifyDateTime > costCut.ModifyDateTime)
                                        {
                                            costCut = entry;
                                        }
                                    }

                                }
                            }
                        }
                        else
                        {
                            if (entry.DateFrom <= Date.Now && (entry.DateTo >= Date.Now || entry.DateTo == null))
                            {
                                if (costUnit == null)
                                {
                                    costUnit = entry;
                                }
                                else
                                {
                                    if (entry.DateFrom > costUnit.DateFrom)
                                    {
                                        costUnit = entry;
                                    }
                                    else if (entry.DateFrom == costUnit.DateFrom)
                                    {
                                        if (entry.ModifyDateTime > costUnit.ModifyDateTime)
                                        {
                                            costUnit = entry;
                                        }
                                    }

                                }
                            }
                        }
                    }
                }
            }

            if (costCut != null || costUnit != null)
            {
                // An empty slot reports 0.0 and a null entry. Chosen entries are marked Active
                // here, but other entries are not cleared.
                double unitCost = 0.0;
                double cutCost = 0.0;
                if (costUnit != null)
                {
                    unitCost = costUnit.Cost;
                    costUnit.Active = true;
                }

                if (costCut != null)
                {
                    cutCost = costCut.Cost;
                    costCut.Active = true;
                }

                rtnResult = new Tuple<double, double, ProdCost, ProdCost>(unitCost, cutCost, costUnit, costCut);
            }

            return rtnResult;
        }

        /// <summary>
        /// Updates the flags in place and returns the same list reference. A null tuple, null list
        /// or empty list leaves every flag unchanged.
        /// </summary>
        public static List<ProdCost> SetActiveCost(Tuple<double, double, ProdCost, ProdCost> inTuple, List<ProdCost> inCosts)
        {
            List<ProdCost> rtnResult = inCosts;
            if (inTuple != null && inCosts != null && inCosts.Count > 0)
            {
                foreach (ProdCost item in rtnResult)
                {
                    // Entries are matched by SeqNum. Item3 only counts for Unit or Roll types and
                    // Item4 only for Cut. Every other entry is set inactive.
                    if (inTuple.Item3 != null && item.SeqNum == inTuple.Item3.SeqNum && (item.CostTypeFlag == CostTypeFlag.Unit || item.CostTypeFlag == CostTypeFlag.Roll))
                    {
                        item.Active = true;
                    }
                    else if (inTuple.Item4 != null && item.SeqNum == inTuple.Item4.SeqNum && item.CostTypeFlag == CostTypeFlag.Cut)
                    {
                        item.Active = true;
                    }
                    else
                    {
                        item.Active = false;
                    }
                }
            }

            return rtnResult;
        }
    }
}
