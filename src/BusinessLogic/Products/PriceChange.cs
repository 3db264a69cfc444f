/*
 * Recalculates or overwrites the price levels stored in the PriceList table, either as a dry run
 * (CalculateNewPrices) or as a locked batch write (UpdatePrices and PriceRangeEdit). The writers
 * read product rows into PriceCalculationParameters objects. They then either compute each level's
 * new price through GetNewPrices and CalculatePrice or take prices supplied by the caller, and
 * fill an in-memory DataTable with one row per product. That table is bulk-copied into the
 * database table dbo.PriceUpdateTable, one joined UPDATE moves its values into PriceList, and the
 * table is dropped again. The table name is fixed, so each writer takes the price-list update lock
 * first and releases it in a finally block. Failures are mostly gathered into
 * OperationResponseList results and logged rather than thrown to the caller.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Text;
using NLog;
using Zenlavo.Locking;
using Zenlavo.Database;
using Zenlavo.Utility;
using Zenlavo.Model;
using Zenlavo.Model.Common;
using Zenlavo.Model.Composite;
using Zenlavo.Model.Find.Product;
using Zenlavo.Model.Flags;

namespace Zenlavo.BusinessLogic.Products
{
    /// <summary>
    /// All members are static and the class keeps no state between calls apart from the logger.
    /// What the writers share is the database table PriceUpdateTable. Its name appears in the
    /// writers' tempTableName locals, in BulkInsertToTempTable's fixed destination and in the
    /// update statements, so those places must stay in step.
    /// </summary>
    public class PriceChange
    {
        /// <summary>
        /// The logger is named after the full type name, so NLog configuration can filter or route
        /// this class's messages by that name.
        /// </summary>
        private static readonly Logger LOG = LogManager.GetLogger(typeof(PriceChange).FullName);
        /// <summary>
        /// This will determine what prices will change based on the parameters, but will not actually change any prices in the system..
        /// </summary>
        public static (OperationResponseList, PriceCalculationResponse) CalculateNewPrices(PriceCalculationParameters priceCalcParams)
        {
            (OperationResponseList, PriceCalculationResponse) ret = (new OperationResponseList(ModelOperation.CalculatePrices, false, "PriceChange"), null);
            // With no price levels there is nothing to calculate. The result keeps the fresh error
            // list and a null response, so callers must check Item1 before reading Item2.
            if(priceCalcParams.Prices.Count == 0)
            {
                ret.Item1.AddResult("PriceChange", "List of formulas to update is empty. ");
                LOG.Error("CalculateNewPrices called with empty formula to update list.");
            }
            else
            {
                // Nothing is written to the database here. GetNewPrices returns the new prices
                // and leaves the passed-in parameters as they are.
                ret = GetNewPrices(priceCalcParams);
            }
            // GetNewPrices also returns a null response when any level fails to calculate, so
            // Item2 is null in both failure cases and holds prices only on success.
            return ret;
        }

        /// <summary>
        /// This method will update the prices of a selection of products using the parameters provided..
        /// </summary>
        /// <param name="parameters">The specific way in which to choose products and the product range to update product prices for.</param>
        public static PriceUpdateResponse UpdatePrices(PriceUpdateParameters parameters)
        {
            // The response list starts without errors. Each later step appends its results to it,
            // and the IsError checks below decide whether the next database step runs at all.
            PriceUpdateResponse ret = new PriceUpdateResponse
            {
                Response = new OperationResponseList(ModelOperation.Update, false, "PriceChange")
            };
            // UpdatePrices and PriceRangeEdit both take this same price-list update lock before
            // they create PriceUpdateTable. The result says whether this call owns the lock and
            // carries the entry needed to release it afterwards.
            LockResults locks = DbLogon.RecordLocking.LockPriceListUpdate(true, null);
            // The outer finally releases the lock on every way out of the method, including the
            // early return when the lock is not owned and any exception that the inner catch does
            // not handle.
            try
            {
                // Set to true only after CreateTempTable succeeds, so the inner finally never
                // drops a table that this call did not create.
                bool tableCreated = false;
                string tempTableName = "PriceUpdateTable";
                if (locks.OwnLock)
                {
                    try
                    {
                       
                        // Runs the product query for the chosen update type. An unset or unknown
                        // update type throws here, and the catch below turns that into an error
                        // result before any table exists, so nothing is dropped.
                        List<PriceCalculationParameters> priceCalculations = GetCalculationParametersFromFind(parameters.UpdateType, parameters.ProductFind);

                        // No existence check runs first. If PriceUpdateTable is already present,
                        // the create fails and CreateTempTable returns false after logging. The
                        // rest of this block is then skipped, no error is added to the response
                        // here, and UpdatedSeqNums stays unset.
                        if (CreateTempTable(tempTableName))
                        {
                            tableCreated = true;
                            DataTable dataTable = CreateDataTable();
                            // With skipPriceCalculation false, PopulatePriceChangeDataTable
                            // computes prices per product. Because no commissions are passed, it
                            // adds a row only for products where at least one level changed. Item1
                            // is the same DataTable passed in, now filled with those rows.
                            var tableAndResponses = PopulatePriceChangeDataTable(priceCalculations, false, dataTable);
                            // A single product whose calculation failed makes Item2 an error. In
                            // that case nothing is copied or updated for any product in this run,
                            // not even the products that calculated correctly.
                            if (!tableAndResponses.Item2.IsError)
                            {
                                // Called with default flags, so only prices, change flags, costs
                                // and MeasureProduct are mapped. The temp table's Form and Com
                                // columns stay NULL, which UpdatePricesIfChanged never reads.
                                ret.Response.AddResults(BulkInsertToTempTable(tableAndResponses.Item1));
                                if (!ret.Response.IsError)
                                {
                                    // Runs only when the bulk copy reported no error, so a temp
                                    // table left partly filled or empty by a failed copy is never
                                    // joined into PriceList.
                                    ret.Response.AddResults(UpdatePricesIfChanged(tempTableName));
                                }
                                if (!ret.Response.IsError)
                                {
                                    // Built from the DataTable rows, so it lists the sequence
                                    // numbers of products that had at least one changed level.
                                    // Products whose prices all stayed the same were never added
                                    // to the table and are not listed.
                                    ret.UpdatedSeqNums = new List<int>();
                                    foreach(DataRow row in tableAndResponses.Item1.AsEnumerable())
                                    {
                                        ret.UpdatedSeqNums.Add(row.Field<int>("PriceListSeqNum"));
                                    }
                                    if (tableAndResponses.Item2.IsError)
                                    {
                                        ret.Response.AddResult("CalculateNewPrices", "The price calculation was not successful for some products.");
                                        ret.Response.AddResults(tableAndResponses.Item2);
                                    }
                                }
                            }
                        }

                    }
                    catch (Exception ex)
                    {
                        // Exceptions from the product query, the DataTable work or anything else
                        // in this block end up here as an error result. The lock is still released
                        // by the outer finally.
                        ret.Response.AddResult("CalculateNewPrices", ex);
                        LOG.Error(ex);
                    }
                    finally
                    {
                        // Drops the table only if this call created it. A failed drop is reported
                        // as its own error, because a leftover table would make the next create in
                        // UpdatePrices fail.
                        if (tableCreated && !DeleteTempTable(tempTableName))
                        {
                            ret.Response.AddResult("CalculateNewPrices", "Failed to delete temp table");
                        }
                    }

                    // Runs after the update attempt whether or not it succeeded, as long as this
                    // call owns the lock. Its own errors are appended to the same response.
                    ret.Response.AddResults(StorePriceHistory());
                }
                else
                {
                    // Returning inside the try still runs the outer finally, which skips UnLock
                    // because OwnLock is false.
                    ret.Response.AddResult("CalculateNewPrices", "The pricing update is already in use. ");
                    return ret;
                }

            }
            finally
            {
                // Releases only a lock that this call acquired and that came with an entry to
                // release. A null SqlCommand is passed as the second argument.
                if (locks != null && locks.OwnLock && locks.LockEntry != null)
                {
                    DbLogon.RecordLocking.UnLock(locks.LockEntry, (SqlCommand)null);
                }
            }
            return ret;
        }

        /// <summary>
        /// Used in Product Maintenance. This will update the prices of a range of products using the parameters provided. These can either be a formula or manual prices..
        /// </summary>
        /// <param name="pCREParams">Parameters that determine which products to select, if commissions are being changed, what updated prices should be.</param>
        /// <returns>A list of parameters on which prices changed and what their new prices are.</returns>
        public static PriceUpdateResponse PriceRangeEdit(PriceRangeEditParameters pCREParams)
        {
            // Same starting point as UpdatePrices. Later steps append to this list, and its
            // IsError state decides whether each following database step runs.
            PriceUpdateResponse ret = new PriceUpdateResponse
            {
                Response = new OperationResponseList(ModelOperation.Update, false, "PriceChange")
            };

            bool tableCreated = false;
            string tempTableName = "PriceUpdateTable";

            // Same lock as UpdatePrices. It is requested before the product query, but the query
            // below runs whether or not the lock is owned.
            LockResults locks = DbLogon.RecordLocking.LockPriceListUpdate(true, null);
            try
            {
                // Reads the selected products. When any rows come back, it calls
                // prodlog.SaveProductLog with the dumped SQL, and this happens even if the lock
                // check below then fails. An exception here leaves PriceRangeEdit through the
                // outer finally, which still releases an owned lock, and is not turned into a
                // response.
                List<PriceCalculationParameters> priceCalculations = GetCalculationFromParameters(pCREParams);

                if (locks.OwnLock)
                {
                    // An empty selection is reported as a result message and returns before any
                    // table is created. The finally still releases the lock.
                    if (priceCalculations.Count == 0)
                    {
                        ret.Response.AddResult("PriceRangeEdit", "0 records processed, product query returned no results.");
                        return ret;
                    }
                    // EditFlag chooses between two modes. One writes new formulas together with
                    // the prices they produce; the other writes fixed prices and clears every
                    // formula.
                    switch (pCREParams.EditFlag)
                    {
                        // None is the enum's default value, so a caller that never set EditFlag
                        // lands here. Nothing is written, and the lock is released by the finally.
                        case PriceRangeEditSelectFlag.None:
                            ret.Response.AddResult("PriceRangeEdit", "Price range edit not supported for this edit-type value.");
                            LOG.Error("PriceRangeEdit called with default range edit select flag, it was probably not set.");
                            break;
                        // Formulas mode applies the new formulas to each product in memory,
                        // recalculates its prices from them, and writes both the prices and all
                        // thirteen formulas back to PriceList.
                        case PriceRangeEditSelectFlag.Formulas:
                            DataTable dataTableFormula = null;
                            try
                            {
                                // Drops a leftover PriceUpdateTable first so that the create below
                                // does not fail on an existing table. ExistsTempTable matches the
                                // name in any schema, while the drop targets dbo only.
                                if (ExistsTempTable(tempTableName))
                                {
                                    DeleteTempTable(tempTableName);
                                }
                                // tableCreated is set only when the create succeeds, so the
                                // finally drops only a table made by this call.
                                if (CreateTempTable(tempTableName))
                                {
                                    tableCreated = true;
                                    dataTableFormula = CreateDataTable();
                                    // The Form columns are added for both branches because
                                    // BulkInsertToTempTable is called with editFormulas true in
                                    // each one, and its mappings need these source columns to
                                    // exist.
                                    dataTableFormula = AddFormulaColsToDataTable(dataTableFormula);
                                    (DataTable, OperationResponseList) tableAndResponses;
                                    // Without commissions the table has no Com columns, so
                                    // commissions are passed as null and the bulk copy maps no Com
                                    // columns.
                                    if (pCREParams.EditCommissions == false)
                                    {
                                        // The DataTable is filled in place. dataTableFormula
                                        // therefore already holds the rows after this call, even
                                        // though Item1 is not assigned back to it in this branch.
                                        tableAndResponses = PopulateNewFormulaDataTable(priceCalculations, dataTableFormula, pCREParams.NewFormulas, null, pCREParams.AutoGenBlankFormulas);
                                        if (dataTableFormula != null)
                                        {
                                            // editCommissions is false and editFormulas is true,
                                            // so the Form columns are copied while the temp
                                            // table's Com columns stay NULL. The variant of
                                            // UpdatePriceAndFormula without commissions does not
                                            // read them.
                                            ret.Response.AddResults(BulkInsertToTempTable(dataTableFormula, false, true));
                                            if (!ret.Response.IsError)
                                            {
                                                ret.Response.AddResults(UpdatePriceAndFormula(tempTableName));
                                            }
                                        }
                                        else
                                        {
                                            ret.Response.AddResult("PriceRangeEdit", "Error when creating or populating data table");
                                        }
                                    }
                                    else
                                    {
                                        // The Com columns must exist before population, because
                                        // PopulateNewFormulaDataTable writes Com1 to Com12 on
                                        // every row when commissions are given, and the bulk copy
                                        // maps all of them.
                                        dataTableFormula = AddComColsToDataTable(dataTableFormula);
                                        // NewCommissions must contain all twelve keys One through
                                        // Twelve. A missing key throws out of the population step,
                                        // and the catch below reports it for the whole run.
                                        tableAndResponses = PopulateNewFormulaDataTable(priceCalculations, dataTableFormula, pCREParams.NewFormulas, pCREParams.NewCommissions, pCREParams.AutoGenBlankFormulas);
                                        dataTableFormula = tableAndResponses.Item1;
                                        ret.Response.AddResults(BulkInsertToTempTable(dataTableFormula, true, true));
                                        if (!ret.Response.IsError)
                                        {
                                            // The commission dictionary only selects which
                                            // statement variant runs. The values actually written
                                            // come from the Com columns already copied into the
                                            // temp table.
                                            ret.Response.AddResults(UpdatePriceAndFormula(tempTableName, pCREParams.NewCommissions));
                                        }
                                    }
                                    // UpdatedSeqNums lists every row in the table, which is each
                                    // product whose prices calculated. Products that failed
                                    // calculation got no row, so they are neither updated nor
                                    // listed.
                                    if (!ret.Response.IsError)
                                    {
                                        ret.UpdatedSeqNums = new List<int>();
                                        foreach (DataRow row in dataTableFormula.AsEnumerable())
                                        {
                                            ret.UpdatedSeqNums.Add(row.Field<int>("PriceListSeqNum"));
                                        }
                                        // On this path, calculation failures do not stop the
                                        // update of the other products. They are appended to the
                                        // response only after the successful write, together with
                                        // the detailed messages.
                                        if (tableAndResponses.Item2.IsError)
                                        {
                                            ret.Response.AddResult("PriceRangeEdit", "The price calculation was not successful for some products.");
                                            ret.Response.AddResults(tableAndResponses.Item2);
                                        }
                                    }
                                }
                            }
                            catch (Exception ex)
                            {
                                // An exception in either branch becomes an error result, and the
                                // outer finally still releases the lock.
                                ret.Response.AddResult("PriceRangeEdit", ex);
                                LOG.Error(ex);
                            }
                            finally
                            {
                                // A failed drop is not reported on this path. DeleteTempTable only
                                // logs it.
                                if (tableCreated)
                                {
                                    DeleteTempTable(tempTableName);
                                }
                            }

                            break;
                        // Prices mode gives the same fixed prices from NewPrices to every selected
                        // product and clears all formulas. No price calculation runs in this mode.
                        case PriceRangeEditSelectFlag.Prices:
                            
                            try
                            {
                                // Unlike Formulas mode, no leftover table is dropped first. An
                                // existing PriceUpdateTable therefore makes the create fail, and
                                // this case then writes nothing and adds no error to the response.
                                if (CreateTempTable(tempTableName))
                                {
                                    tableCreated = true;
                                    DataTable dataTable;
                                    if (pCREParams.EditCommissions == false)
                                    {
                                        dataTable = CreateDataTable();
                                        // skipPriceCalculation true bypasses GetNewPrices. Every
                                        // level of every product is flagged as changed and set
                                        // from NewPrices, and the costs are recorded as 0.
                                        // NewPrices must hold all thirteen keys including SRP;
                                        // otherwise that product fails and the run stops before
                                        // the copy.
                                        var tableAndResponses = PopulatePriceChangeDataTable(priceCalculations, true, dataTable, pCREParams.NewPrices);
                                        dataTable = tableAndResponses.Item1;
                                        if (!tableAndResponses.Item2.IsError)
                                        {
                                            ret.Response.AddResults(BulkInsertToTempTable(dataTable));
                                            if (!ret.Response.IsError)
                                            {
                                                // Besides copying the prices, this statement blanks
                                                // Formula1 to Formula12 and SRPFormula. Because
                                                // GetNewPrices skips blank formulas, a later formula
                                                // run keeps these entered prices.
                                                ret.Response.AddResults(UpdatePriceListFromTempTableResetFormulas(tempTableName));
                                            }
                                        }
                                    }
                                    else
                                    {
                                        dataTable = CreateDataTable();
                                        dataTable = AddComColsToDataTable(dataTable);
                                        // Commissions need the Com columns added first. Every row
                                        // gets the same twelve commission values together with the
                                        // supplied prices.
                                        var tableAndResponses = PopulatePriceChangeDataTable(priceCalculations, true, dataTable, pCREParams.NewPrices, pCREParams.NewCommissions);
                                        dataTable = tableAndResponses.Item1;
                                        // Here population errors go straight into the response, so
                                        // the IsError check below stops the copy. Without
                                        // commissions, the same stop comes from checking Item2
                                        // directly.
                                        ret.Response.AddResults(tableAndResponses.Item2);
                                        if (!ret.Response.IsError)
                                        {
                                            // editCommissions true maps Com1 to Com12. Formulas
                                            // are not mapped, because the reset-formulas statement
                                            // writes empty strings instead of reading the Form
                                            // columns.
                                            ret.Response.AddResults(BulkInsertToTempTable(dataTable, true));
                                            if (!ret.Response.IsError)
                                            {
                                                ret.Response.AddResults(UpdatePriceListFromTempTableResetFormulas(tempTableName, pCREParams.NewCommissions));
                                            }
                                        }
                                    }
                                    // Every selected product gets a row on this path, so
                                    // UpdatedSeqNums holds all of them.
                                    if (!ret.Response.IsError)
                                    {
                                        ret.UpdatedSeqNums = new List<int>();
                                        foreach (DataRow row in dataTable.AsEnumerable())
                                        {
                                            ret.UpdatedSeqNums.Add(row.Field<int>("PriceListSeqNum"));
                                        }
                                    }
                                }
                            }
                            catch (Exception ex)
                            {
                                ret.Response.AddResult("PriceRangeEdit", ex);
                                LOG.Error(ex);
                            }
                            finally
                            {
                                if (tableCreated)
                                {
                                    DeleteTempTable(tempTableName);
                                }
                            }

                            break;
                        // Any other flag value writes nothing, and the lock is released by the
                        // finally.
                        default:
                            ret.Response.AddResult("PriceRangeEdit", "Price range edit not supported for this edit-type value.");
                            LOG.Error("PriceRangeEdit called with unknown range edit select flag.");
                            break;
                    }
                }
                else
                {
                    // The early return still runs the finally, which skips UnLock because OwnLock
                    // is false.
                    ret.Response.AddResult("PriceRangeEdit", "The pricing update is already in use. ");
                    LOG.Error("Lock was unable to be aquired as another pricing update is running.");
                    return ret;
                }
            }
            finally
            {
                if (locks != null && locks.OwnLock && locks.LockEntry != null)
                {
                    DbLogon.RecordLocking.UnLock(locks.LockEntry, (SqlCommand)null);
                }
            }

            return ret;
        }

        /// <summary>
        /// This method will build an SQL query to return a list of product calculation parameters from the database, using them to calculate a new list of product prices.
        /// </summary>
        /// <param name="pCREParams">Parameters that determine the range of products selected, the target cost we are adjusting them to, and which various fields are being adjusted.</param>
        /// <returns>A List of product parameters with the updated prices as well.</returns>
        private static List<PriceCalculationParameters> GetCalculationFromParameters(PriceRangeEditParameters pCREParams)
        {
            // Rows are read WITH (NOLOCK), so the selection can see uncommitted changes from other
            // sessions. One PriceCalculationParameters is built from each reader row.
            string sql = "SELECT [PriceList].SeqNum, [PriceList].Pr_Code, [PriceList].Formula1, [PriceList].Formula2, [PriceList].Formula3, " +
                "[PriceList].Formula4, [PriceList].Formula5, [PriceList].Formula6, [PriceList].Formula7, [PriceList].Formula8, [PriceList].Formula9, " +
                "[PriceList].Formula10, [PriceList].Formula11, [PriceList].Formula12, [PriceList].SRPFormula, [PriceList].Roll_Price, [PriceList].Cut_Price, " +
                "[PriceList].Contract_Labor, [PriceList].Retail_Labor, [PriceList].Freight_Factor, [PriceList].[Load], [PriceList].FreeNumeric, " +
                "[PriceList].PadCost, [PriceList].SpecialRoll, [PriceList].SpecialCut, [PriceList].PurRebate, [PriceList].AdvRebate, " +
                "[PriceList].Price1, [PriceList].Price2, [PriceList].Price3, [PriceList].Price4, [PriceList].Price5, [PriceList].Price6, " +
                "[PriceList].Price7, [PriceList].Price8, [PriceList].Price9, [PriceList].Price10, [PriceList].Price11, [PriceList].Price12, " +
                "[PriceList].MSRP, [PriceList].[Round], [PriceList].RoundCent, [PriceList].RoundDollar, [PriceList].RoundDollarsHigh, " +
                "[PriceList].RoundDollarsLow, [PriceList].RoundCentsHigh, [PriceList].RoundCentsLow, [PriceList].RoundToDollarReg, [PriceList].RoundToCentReg, [PriceList].Store_Code, [PriceList].MeasureProduct " +
                "From dbo.PriceList WITH (NOLOCK) " +
                "LEFT JOIN ProdAdd ON [PriceList].SeqNum = ProdAdd.PriceListSeqNum " +
                "LEFT OUTER JOIN RollAdd ON [PriceList].SeqNum = RollAdd.PriceListSeqNum " +
                "LEFT OUTER JOIN PriceEc ON [PriceList].SeqNum = PriceEc.PriceListSeqNum ";
            List<PriceCalculationParameters> priceCalculationParameters = new List<PriceCalculationParameters>();
            // Called before BuildFilter so that the find already holds the selection when its
            // filter text is built below.
            pCREParams.LoadProductFindFromSeqNums();
            // One command is shared: assigning it to ProductFind.SqlCommand lets BuildFilter work
            // on the same command whose text is set here. The using disposes it after the reader
            // is done.
            using (SqlCommand cmd = pCREParams.ProductFind.SqlCommand = DbLogon.SqlCommand)
            {
                pCREParams.ProductFind.SqlCommand.CommandText = sql;
                pCREParams.ProductFind.BuildFilter(false);
                // The cost filter is appended after BuildFilter and starts with AND. It reads the
                // first entry of ProductCodes, so a cost formula needs at least one product code
                // there.
                if (!string.IsNullOrWhiteSpace(pCREParams.FormulaToCalculateCost))
                {
                    pCREParams.ProductFind.SqlCommand.CommandText += BuildCostFilterString(pCREParams.FormulaToCalculateCost, pCREParams.CostTo, pCREParams.CostFrom, 
                        pCREParams.ProductFind.ProductCodes[0], false);
                }
                using (SqlDataReader reader = pCREParams.ProductFind.SqlCommand.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        priceCalculationParameters.Add(new PriceCalculationParameters(reader));
                    }
                }
            }
            // The product log entry records the SQL that was run and is written only when the
            // selection found at least one product.
            if (priceCalculationParameters.Count > 0)
            {
                prodlog.SaveProductLog(ProdLogActFlag.PriceRangeEdit, SqlHelper.DumpSqlCommand(pCREParams.ProductFind.SqlCommand, true));
            } 
            return priceCalculationParameters;
        }

        /// <summary>
        /// This method will build an " AND " clause based on the value of the cost formula and range provided by the user
        /// </summary>
        private static string BuildCostFilterString(string costFormula, double costHigh, double costLow, string productCode, bool first)
        {
            // Builds an expression by replacing each cost letter of the formula with its PriceList
            // column, keeping digits, operators, parentheses, dots and spaces. For example, "C+F"
            // with costLow 10 and costHigh 20 gives AND, then the Cut_Price plus Freight_Factor
            // sum tested >= 10, then AND, then the same sum tested <= 20.
            string ret = "";
            // When first is false the result begins with AND, so it can follow conditions already
            // in the query.
            if (!first)
                ret += " AND ";
            //substituting specific letters for description of field.
            string costFilterPhrase = "";
            // Letters are matched case-sensitively. Lowercase letters fall into the default branch
            // and are dropped.
            for (int i = 0; i < costFormula.Length; i++)
            {
                switch (costFormula[i])
                {
                    case 'R':
                        costFilterPhrase += " [Pricelist].[Roll_Price] ";
                        break;
                    case 'C':
                        costFilterPhrase += " [Pricelist].[Cut_Price] ";
                        break;
                    case 'P':
                        costFilterPhrase += " [Pricelist].[PadCost] ";
                        break;
                    case 'F':
                        costFilterPhrase += " [Pricelist].[Freight_Factor] ";
                        break;
                    // 'S' depends on the single product code passed in: a service code maps to
                    // Roll_Price and any other code maps to SpecialRoll. That one code decides the
                    // column for every product the filter tests.
                    case 'S':
                        if (InventoryTypeHelper.ToInvType(productCode) == InventoryType.Service)
                        {
                            costFilterPhrase += " [Pricelist].[Roll_Price] ";
                        }
                        else
                        {
                            costFilterPhrase += " [Pricelist].[SpecialRoll] ";
                        }
                        break;
                    case 'T':
                        costFilterPhrase += " [Pricelist].[SpecialCut] ";
                        break;
                    case 'U':
                        costFilterPhrase += " [Pricelist].[PurRebate] ";
                        break;
                    case 'O':
                        costFilterPhrase += " [Pricelist].[Contract_Labor] ";
                        break;
                    case 'E':
                        costFilterPhrase += " [Pricelist].[Retail_Labor] ";
                        break;
                    // "LP" is read as one token for LoadPercent, and the index skips the P. An L
                    // not followed by P maps to Load. For example, "LP*2" gives LoadPercent, then
                    // *, then 2.
                    case 'L':
                        if (i + 1 < costFormula.Length && costFormula[i + 1] == 'P')
                        {
                            costFilterPhrase += " [Pricelist].[LoadPercent] ";
                            i++;
                        }
                        else
                        {
                            costFilterPhrase += " [Pricelist].[Load] ";
                        }
                        break;
                    case 'A':
                        costFilterPhrase += " [Pricelist].[AdvRebate] ";
                        break;
                    case 'I':
                        costFilterPhrase += " [Pricelist].[Roll_Price] ";
                        break;

                    default:
                        // Only digits and the characters + - * / ( ) . and space pass through.
                        // Anything else, including letters not listed above, is dropped from the
                        // expression without any error.
                        if ((costFormula[i] >= '0' && costFormula[i] <= '9') || "+-*/(). ".IndexOf(costFormula[i]) >= 0)
                        {
                            costFilterPhrase += costFormula[i];
                        }
                        break;
                }
            }
            // A bound of exactly 0.00 counts as not set. With both bounds set the result is a
            // range; with only one set, it is a single comparison.
            if ((costHigh != 0.00) && (costLow != 0.00))
            {
                ret += costFilterPhrase + " >= " + costLow + " AND " + costFilterPhrase + " <= " + costHigh;
            }
            else if (costHigh != 0.00)
            {
                ret += costFilterPhrase + " <= " + costHigh;
            }
            else if (costLow != 0.00)
            {
                ret += costFilterPhrase + " >= " + costLow;
            }
            else
            {
                // With neither bound set the whole result is empty, including the leading AND, so
                // the query gets no cost condition. For example, costHigh 0 and costLow 0 give "".
                ret = "";
            }

            return ret;
        }

        /// <summary>
        /// Creates a new temporary table in the database.
        /// </summary>
        /// <param name="tableName">Name of the temp table to create.</param>
        /// <returns>If we were able to create a table or not.</returns>
        private static bool CreateTempTable(string tableName)
        {
            // Creates a permanent table in dbo, not a session temp table, so it outlives the
            // connection and has to be dropped explicitly. Its column names must match the
            // destination names in BulkInsertToTempTable and the names read by the update
            // statements.
            bool retVal = false;
            try
            {
                using (SqlCommand command = DbLogon.SqlCommand)
                {
                    // Formula columns hold at most 50 characters, and the change flags are
                    // integers. The table has no key, so each product is expected to appear in
                    // only one row for the joined update.
                    command.CommandText = "Create Table dbo." + tableName + " (PricelistSeqNum Int Not Null," +
                                                            "P1 Float," +
                                                            "P2 Float," +
                                                            "P3 Float," +
                                                            "P4 Float," +
                                                            "P5 Float," +
                                                            "P6 Float," +
                                                            "P7 Float," +
                                                            "P8 Float, " +
                                                            "P9 Float," +
                                                            "P10 Float," +
                                                            "P11 Float," +
                                                            "P12 Float," +
                                                            "SRP Float, " +
                                                            "P1C Int, " +
                                                            "P2C Int," +
                                                            "P3C Int, " +
                                                            "P4C Int, " +
                                                            "P5C Int, " +
                                                            "P6C Int," +
                                                            "P7C Int, " +
                                                            "P8C Int, " +
                                                            "P9C Int, " +
                                                            "P10C Int," +
                                                            "P11C Int, " +
                                                            "P12C Int," +
                                                            "PSRPC Int, " +
                                                            "CostUsed Float, " +
                                                            "RollCostUsed Float, " +
                                                            "MeasureProduct Int, " +
                                                            "Form1 varchar(50), " +
                                                            "Form2 varchar(50), " +
                                                            "Form3 varchar(50), " +
                                                            "Form4 varchar(50), " +
                                                            "Form5 varchar(50), " +
                                                            "Form6 varchar(50), " +
                                                            "Form7 varchar(50), " +
                                                            "Form8 varchar(50), " +
                                                            "Form9 varchar(50), " +
                                                            "Form10 varchar(50), " +
                                                            "Form11 varchar(50), " +
                                                            "Form12 varchar(50), " +
                                                            "FormSRP varchar(50), " +
                                                            "Com1 Float, " +
                                                            "Com2 Float, " +
                                                            "Com3 Float, " +
                                                            "Com4 Float, " +
                                                            "Com5 Float," +
                                                            "Com6 Float, " +
                                                            "Com7 Float, " +
                                                            "Com8 Float, " +
                                                            "Com9 Float, " +
                                                            "Com10 Float, " +
                                                            "Com11 Float, " +
                                                            "Com12 Float" +
                                                            ")";
                    // Executing this against an existing table of the same name throws, and the
                    // catch turns that into false.
                    command.ExecuteNonQuery();
                    retVal = true;
                }
            }
            catch(Exception e)
            {
                // Every failure, including a table that already exists, returns false and is only
                // logged. Callers decide whether to report it.
                retVal = false;
                LOG.Error(e, "Unable to create temp table.");
            }
            return retVal;
        }

        /// <summary>
        /// Drops a temp table from the database by the given table name.
        /// </summary>
        /// <param name="tableName">The name of the temp table in the database.</param>
        /// <returns>Whether the table was dropped or not.</returns>
        private static bool DeleteTempTable(string tableName)
        {
            // Returns false on any failure, such as the table not existing. The error is only
            // logged.
            bool retVal = false;
            using (SqlCommand command = DbLogon.SqlCommand)
            {
                // The name is concatenated into the statement text, so it must be a plain table
                // name. The callers pass PriceUpdateTable.
                command.CommandText = "Drop Table dbo." + tableName;
                try
                {
                    command.ExecuteNonQuery();
                    retVal = true;
                }
                catch (Exception e)
                {
                    retVal = false;
                    LOG.Error(e, "Unable to drop temp table.");
                }
            }
            return retVal;
        }

        /// <summary>
        /// Whether the product update temp table exists in the database, to ensure that no unwanted table is dropped. 
        /// </summary>
        /// <param name="tableName">Should always be PriceUpdateTable.</param>
        /// <returns>True if the paramater table exists.</returns>
        private static bool ExistsTempTable(string tableName)
        {
            bool retVal = false;
            try
            {
                using (SqlCommand command = DbLogon.SqlCommand)
                {
                    // The table name and type are passed as parameters, unlike the create and drop
                    // statements, which build the name into the text.
                    SqlHelper.AddWithValue(command, "@BaseTable", "BASE TABLE");
                    SqlHelper.AddWithValue(command, "@TableName", tableName);
                    // Checks only the table name and the BASE TABLE type, not the schema, so a
                    // table with this name in any schema of the database counts.
                    command.CommandText = "IF EXISTS (SELECT 1 FROM INFORMATION_SCHEMA.TABLES with (noLock) WHERE TABLE_TYPE = @BaseTable AND TABLE_NAME = @TableName) SELECT 1 AS res ELSE SELECT 0 AS res";
                    SqlHelper.DumpSqlCommand(command, false);
                    // The query returns one row holding 0 or 1. Any exception, such as a failed
                    // connection, leaves the result false.
                    if (Utilities.ConvertType<int>(command.ExecuteScalar()) == 1)
                    {
                        retVal = true;
                    }
                }
            }
            catch (Exception e)
            {
                retVal = false;
                LOG.Error(e, "Unable to determine if temp table PriceUpdateTable exists.");
            }
            return retVal;

        }

        /// <summary>
        /// This executes an update command with the temp table and the price list table.
        /// </summary>
        /// <param name="tableName">Related to the data that will be read in from PriceUpdateTable temp table, should always be PriceUpdateTable.</param>
        /// <returns>An operation response list of any errors that occurred.</returns>
        private static OperationResponseList UpdatePriceListFromTempTableResetFormulas(string tableName, Dictionary<ProductFormulaFlag, Double> newComissions = null)
        {
            // Used by Prices mode. It writes the temp table's prices, costs and MeasureProduct
            // into PriceList and clears all formulas.
            OperationResponseList ret = new OperationResponseList(ModelOperation.Update, false, "PriceChange");
            string sql;
            // The commission dictionary only picks which statement runs. Its values are not read
            // here; they come from the Com columns in the temp table.
            if (newComissions == null)
            {
                // Every price level is overwritten from the temp table for each joined product,
                // and a LastPriceChange date moves only where its change flag is 1. LastCostDate
                // and LastPricingDate get today's date as eight-digit year-month-day text through
                // CONVERT style 112, and all thirteen formulas become empty strings.
                sql = "Update dbo.PriceList Set Price1 = P1, Price2 = P2, Price3 = P3, Price4 = P4, Price5 = P5, Price6 = P6, " +
                                        "Price7 = P7, Price8 = P8, Price9 = P9, Price10 = P10, Price11 = P11, Price12 = P12, " +
                                        "MSRP = SRP, " +
                                        "LastPriceChangePrice1 = CASE WHEN P1C = 1 THEN GetDate() ELSE LastPriceChangePrice1 END, " +
                                        "LastPriceChangePrice2 = CASE WHEN P2C = 1 THEN GetDate() ELSE LastPriceChangePrice2 END, " +
                                        "LastPriceChangePrice3 = CASE WHEN P3C = 1 THEN GetDate() ELSE LastPriceChangePrice3 END, " +
                                        "LastPriceChangePrice4 = CASE WHEN P4C = 1 THEN GetDate() ELSE LastPriceChangePrice4 END, " +
                                        "LastPriceChangePrice5 = CASE WHEN P5C = 1 THEN GetDate() ELSE LastPriceChangePrice5 END, " +
                                        "LastPriceChangePrice6 = CASE WHEN P6C = 1 THEN GetDate() ELSE LastPriceChangePrice6 END, " +
                                        "LastPriceChangePrice7 = CASE WHEN P7C = 1 THEN GetDate() ELSE LastPriceChangePrice7 END, " +
                                        "LastPriceChangePrice8 = CASE WHEN P8C = 1 THEN GetDate() ELSE LastPriceChangePrice8 END, " +
                                        "LastPriceChangePrice9 = CASE WHEN P9C = 1 THEN GetDate() ELSE LastPriceChangePrice9 END, " +
                                        "LastPriceChangePrice10 = CASE WHEN P10C = 1 THEN GetDate() ELSE LastPriceChangePrice10 END, " +
                                        "LastPriceChangePrice11 = CASE WHEN P11C = 1 THEN GetDate() ELSE LastPriceChangePrice11 END, " +
                                        "LastPriceChangePrice12 = CASE WHEN P12C = 1 THEN GetDate() ELSE LastPriceChangePrice12 END, " +
                                        "LastPriceChangeSRP = CASE WHEN PSRPC = 1 THEN GetDate() ELSE LastPriceChangeSRP END, " +
                                        "LastCostUsed = CostUsed, " +
                                        "LastCostDate = CONVERT(varchar(8), GETDATE(), 112), " +
                                        "LastPricingDate = CONVERT(varchar(8), GETDATE(), 112), " +
                                        "LastRollCostUsed = RollCostUsed , " +
                                        "PriceList.MeasureProduct = " + tableName + ".MeasureProduct, " +
                                        "Formula1 = '', Formula2 = '', Formula3 = '', Formula4 = '', Formula5 = '', Formula6 = '', " +
                                        "Formula7 = '', Formula8 = '', Formula9 = '', Formula10 = '', Formula11 = '', Formula12 = '', SRPFormula = '' " +
                                        "From PriceList " +
                                        "Join " + tableName + " With (NoLock) On SeqNum = PriceListSeqNum ";
            }
            else
            {
                // Same statement as the first variant, plus Commission1 to Commission12 taken from
                // Com1 to Com12. If those columns were not filled by the bulk copy, the
                // commissions become NULL.
                sql = "Update dbo.PriceList Set Price1 = P1, Price2 = P2, Price3 = P3, Price4 = P4, Price5 = P5, Price6 = P6, " +
                                        "Price7 = P7, Price8 = P8, Price9 = P9, Price10 = P10, Price11 = P11, Price12 = P12, " +
                                        "MSRP = SRP, " +
                                        "LastPriceChangePrice1 = CASE WHEN P1C = 1 THEN GetDate() ELSE LastPriceChangePrice1 END, " +
                                        "LastPriceChangePrice2 = CASE WHEN P2C = 1 THEN GetDate() ELSE LastPriceChangePrice2 END, " +
                                        "LastPriceChangePrice3 = CASE WHEN P3C = 1 THEN GetDate() ELSE LastPriceChangePrice3 END, " +
                                        "LastPriceChangePrice4 = CASE WHEN P4C = 1 THEN GetDate() ELSE LastPriceChangePrice4 END, " +
                                        "LastPriceChangePrice5 = CASE WHEN P5C = 1 THEN GetDate() ELSE LastPriceChangePrice5 END, " +
                                        "LastPriceChangePrice6 = CASE WHEN P6C = 1 THEN GetDate() ELSE LastPriceChangePrice6 END, " +
                                        "LastPriceChangePrice7 = CASE WHEN P7C = 1 THEN GetDate() ELSE LastPriceChangePrice7 END, " +
                                        "LastPriceChangePrice8 = CASE WHEN P8C = 1 THEN GetDate() ELSE LastPriceChangePrice8 END, " +
                                        "LastPriceChangePrice9 = CASE WHEN P9C = 1 THEN GetDate() ELSE LastPriceChangePrice9 END, " +
                                        "LastPriceChangePrice10 = CASE WHEN P10C = 1 THEN GetDate() ELSE LastPriceChangePrice10 END, " +
                                        "LastPriceChangePrice11 = CASE WHEN P11C = 1 THEN GetDate() ELSE LastPriceChangePrice11 END, " +
                                        "LastPriceChangePrice12 = CASE WHEN P12C = 1 THEN GetDate() ELSE LastPriceChangePrice12 END, " +
                                        "LastPriceChangeSRP = CASE WHEN PSRPC = 1 THEN GetDate() ELSE LastPriceChangeSRP END, " +
                                        "LastCostUsed = CostUsed, " +
                                        "LastCostDate = CONVERT(varchar(8), GETDATE(), 112), " +
                                        "LastPricingDate = CONVERT(varchar(8), GETDATE(), 112), " +
                                        "LastRollCostUsed = RollCostUsed , " +
                                        "PriceList.MeasureProduct = " + tableName + ".MeasureProduct, " +
                                        "Formula1 = '', Formula2 = '', Formula3 = '', Formula4 = '', Formula5 = '', Formula6 = '', " +
                                        "Formula7 = '', Formula8 = '', Formula9 = '', Formula10 = '', Formula11 = '', Formula12 = '', SRPFormula ='', " +
                                        "Commission1 = Com1, " +
                                        "Commission2 = Com2, " +
                                        "Commission3 = Com3, " +
                                        "Commission4 = Com4, " +
                                        "Commission5 = Com5, " +
                                        "Commission6 = Com6, " +
                                        "Commission7 = Com7, " +
                                        "Commission8 = Com8, " +
                                        "Commission9 = Com9, " +
                                        "Commission10 = Com10, " +
                                        "Commission11 = Com11, " +
                                        "Commission12 = Com12 " +
                                        "From PriceList " +
                                        "Join " + tableName + " With (NoLock) On SeqNum = PriceListSeqNum ";
            }
            // Each statement runs on a fresh command from DbLogon. A failure is reported as a
            // result and logged, and nothing is thrown to the caller.
            using (SqlCommand command = DbLogon.SqlCommand)
            {
                command.CommandText = sql;
                try
                {
                    command.ExecuteNonQuery();
                }
                catch(Exception e)
                {
                    ret.AddResult("UpdatePriceListFromTempTableResetFormulas", "Error updating pricelist from temp table.");
                    LOG.Error(e, "Unable to update PriceList from the temp table");
                }
            }
            return ret;
        }

        private static (DataTable, OperationResponseList) PopulateNewFormulaDataTable(List<PriceCalculationParameters> priceCalculations, DataTable dt, Dictionary<ProductFormulaFlag, string> newFormulas = null, Dictionary<ProductFormulaFlag, Double> newComissions = null, bool generateNewFormulasForExistingPrices = false)
        {
            OperationResponseList ret = new OperationResponseList(ModelOperation.CalculatePrices, false, "PriceChange");
            
            Dictionary<ProductFormulaFlag, bool> formulasPopulated = new Dictionary<ProductFormulaFlag, bool>();
            // newFormulas is enumerated directly, so it must not be null despite its default
            // value. Each entry names one level and the formula text requested for it.
            foreach (var kvp in newFormulas)
            {
                // priceType is the key into par.Prices for the level named by this entry.
                PriceType priceType = PriceTypeHelper.GetPriceType(kvp.Key);
                switch (kvp.Value)
                {
                    // Only replacing the blank formula if we have a price for it.
                    case "":
                        // With generateNewFormulasForExistingPrices set, a blank entry builds a
                        // formula that reproduces each product's current price. Without it, the
                        // blank entry clears the level's formula on every product.
                        if (generateNewFormulasForExistingPrices)
                        {
                            foreach (PriceCalculationParameters par in priceCalculations)
                            {
                                // Products whose price at this level is exactly 0.00 get the blank
                                // formula instead. This also keeps CreateAutoGenFormula from
                                // dividing by a zero price.
                                if (par.Prices[priceType].Price != 0.00)
                                {
                                    switch (par.InventoryType)
                                    {
                                        // An Unknown inventory type aborts the whole population.
                                        // The method returns before any row is added, and formulas
                                        // already set on earlier products stay changed in memory
                                        // only.
                                        case InventoryType.Unknown:
                                            ret.AddResult("PopulateNewFormulaDataTable", "Unknown Inventory Type");
                                            return (dt, ret);
                                        case InventoryType.Item:
                                            // Items use the cut cost and freight. For example,
                                            // CutCost 6, price 10 and freight 1 give "(I+F) /
                                            // (1-0.3)", and (6+1)/0.7 gives 10 again.
                                            par.Prices[priceType].Formula = CreateAutoGenFormula(par.CutCost, par.Prices[priceType].Price, par.FreightFactor, par.InventoryType);
                                            if (formulasPopulated.ContainsKey(kvp.Key) == false)
                                            {
                                                formulasPopulated.Add(kvp.Key, true);
                                            }
                                            break;
                                        case InventoryType.Roll:
                                            // Rolls use the roll cost with freight, and the
                                            // formula is built on C+F.
                                            par.Prices[priceType].Formula = CreateAutoGenFormula(par.RollCost, par.Prices[priceType].Price, par.FreightFactor, par.InventoryType);
                                            if (formulasPopulated.ContainsKey(kvp.Key) == false)
                                            {
                                                formulasPopulated.Add(kvp.Key, true);
                                            }
                                            break;
                                        case InventoryType.Service:
                                            // Services use the roll cost and no freight, and the
                                            // formula is built on S. For example, RollCost 40 and
                                            // price 50 give "S / (1-0.2)".
                                            par.Prices[priceType].Formula = CreateAutoGenFormula(par.RollCost, par.Prices[priceType].Price, 0.00, par.InventoryType);
                                            if (formulasPopulated.ContainsKey(kvp.Key) == false)
                                            {
                                                formulasPopulated.Add(kvp.Key, true);
                                            }
                                            break;
                                        default:
                                            ret.AddResult("PopulateNewFormulaDataTable", "Unsupported Inventory Type");
                                            return (dt, ret);
                                    }
                                }
                                else
                                {
                                    par.Prices[priceType].Formula = kvp.Value;
                                }
                            }
                        }
                        else
                        {
                            foreach (PriceCalculationParameters par in priceCalculations)
                            {
                                par.Prices[priceType].Formula = kvp.Value;
                            }
                        }
                        break;
                    // '?' leaves the level's formula as read from the database, and continue moves
                    // to the next entry. That unchanged formula is still written back through the
                    // Form columns.
                    case "?":
                        continue;
                    default:
                        // Any other text replaces the level's formula on every selected product.
                        // It must fit the 50-character Form columns of the temp table.
                        foreach (PriceCalculationParameters par in priceCalculations)
                        {
                            par.Prices[priceType].Formula = kvp.Value;
                        }
                        break;
                }
            }
            foreach (PriceCalculationParameters par in priceCalculations)
            {
                // GetNewPrices leaves par.Prices[..].Price as read, so the compare below sees
                // which levels the new formulas change.
                var answer = GetNewPrices(par);
                // A failed calculation skips the product: no row is added, so neither its prices
                // nor its new formulas are written, and an error result is recorded.
                if (!answer.Item1.IsError)
                {
                    PriceCalculationResponse priceResponse = answer.Item2;
                    DataRow tRow = dt.NewRow();
                    tRow["PriceListSeqNum"] = par.PriceListSeqNum;
                    if(par.Prices[PriceType.Price1].Price != priceResponse.UpdatedPrices[PriceType.Price1])
                    {
                        if(!formulasPopulated.ContainsKey(ProductFormulaFlag.One) || !formulasPopulated[ProductFormulaFlag.One])
                        {
                            tRow["P1Changed"] = true;
                            tRow["P1"] = priceResponse.UpdatedPrices[PriceType.Price1];
                        }
                        else
                        {
                            tRow["P1Changed"] = false;
                            tRow["P1"] = par.Prices[PriceType.Price1].Price;
                        }
                    }
                    else
                    {
                        tRow["P1Changed"] = false;
                        tRow["P1"] = par.Prices[PriceType.Price1].Price;
                    }
                    if (par.Prices[PriceType.Price2].Price != priceResponse.UpdatedPrices[PriceType.Price2])
                    {
                        if (!formulasPopulated.ContainsKey(ProductFormulaFlag.Two) || !formulasPopulated[ProductFormulaFlag.Two])
                        {
                            tRow["P2Changed"] = true;
                            tRow["P2"] = priceResponse.UpdatedPrices[PriceType.Price2];
                        }
                        else
                        {
                            tRow["P2Changed"] = false;
                            tRow["P2"] = par.Prices[PriceType.Price2].Price;
                        }
                    }
                    else
                    {
                        tRow["P2Changed"] = false;
                        tRow["P2"] = par.Prices[PriceType.Price2].Price;
                    }
                    if (par.Prices[PriceType.Price3].Price != priceResponse.UpdatedPrices[PriceType.Price3])
                    {
                        if (!formulasPopulated.ContainsKey(ProductFormulaFlag.Three) || !formulasPopulated[ProductFormulaFlag.Three])
                        {
                            tRow["P3Changed"] = true;
                            tRow["P3"] = priceResponse.UpdatedPrices[PriceType.Price3];
                        }
                        else
                        {
                            tRow["P3Changed"] = false;
                            tRow["P3"] = par.Prices[PriceType.Price3].Price;
                        }
                    }
                    else
                    {
                        tRow["P3Changed"] = false;
                        tRow["P3"] = par.Prices[PriceType.Price3].Price;
                    }
                    if (par.Prices[PriceType.Price4].Price != priceResponse.UpdatedPrices[PriceType.Price4])
                    {
                        if (!formulasPopulated.ContainsKey(ProductFormulaFlag.Four) || !formulasPopulated[ProductFormulaFlag.Four])
                        {
                            tRow["P4Changed"] = true;
                            tRow["P4"] = priceResponse.UpdatedPrices[PriceType.Price4];
                        }
                        else
                        {
                            tRow["P4Changed"] = false;
                            tRow["P4"] = par.Prices[PriceType.Price4].Price;
                        }
                    }
                    else
                    {
                        tRow["P4Changed"] = false;
                        tRow["P4"] = par.Prices[PriceType.Price4].Price;
                    }
                    if (par.Prices[PriceType.Price5].Price != priceResponse.UpdatedPrices[PriceType.Price5])
                    {
                        if (!formulasPopulated.ContainsKey(ProductFormulaFlag.Five) || !formulasPopulated[ProductFormulaFlag.Five])
                        {
                            tRow["P5Changed"] = true;
                            tRow["P5"] = priceResponse.UpdatedPrices[PriceType.Price5];
                        }
                        else
                        {
                            tRow["P5Changed"] = false;
                            tRow["P5"] = par.Prices[PriceType.Price5].Price;
                        }
                    }
                    else
                    {
                        tRow["P5Changed"] = false;
                        tRow["P5"] = par.Prices[PriceType.Price5].Price;
                    }
                    if (par.Prices[PriceType.Price6].Price != priceResponse.UpdatedPrices[PriceType.Price6])
                    {
                        if (!formulasPopulated.ContainsKey(ProductFormulaFlag.Six) || !formulasPopulated[ProductFormulaFlag.Six])
                        {
                            tRow["P6Changed"] = true;
                            tRow["P6"] = priceResponse.UpdatedPrices[PriceType.Price6];
                        }
                        else
                        {
                            tRow["P6Changed"] = false;
                            tRow["P6"] = par.Prices[PriceType.Price6].Price;
                        }
                    }
                    else
                    {
                        tRow["P6Changed"] = false;
                        tRow["P6"] = par.Prices[PriceType.Price6].Price;
                    }
                    if (par.Prices[PriceType.Price7].Price != priceResponse.UpdatedPrices[PriceType.Price7])
                    {
                        if (!formulasPopulated.ContainsKey(ProductFormulaFlag.Seven) || !formulasPopulated[ProductFormulaFlag.Seven])
                        {
                            tRow["P7Changed"] = true;
                            tRow["P7"] = priceResponse.UpdatedPrices[PriceType.Price7];
                        }
                        else
                        {
                            tRow["P7Changed"] = false;
                            tRow["P7"] = par.Prices[PriceType.Price7].Price;
                        }
                    }
                    else
                    {
                        tRow["P7Changed"] = false;
                        tRow["P7"] = par.Prices[PriceType.Price7].Price;
                    }
                    if (par.Prices[PriceType.Price8].Price != priceResponse.UpdatedPrices[PriceType.Price8])
                    {
                        if (!formulasPopulated.ContainsKey(ProductFormulaFlag.Eight) || !formulasPopulated[ProductFormulaFlag.Eight])
                        {
                            tRow["P8Changed"] = true;
                            tRow["P8"] = priceResponse.UpdatedPrices[PriceType.Price8];
                        }
                        else
                        {
                            tRow["P8Changed"] = false;
                            tRow["P8"] = par.Prices[PriceType.Price8].Price;
                        }
                    }
                    else
                    {
                        tRow["P8Changed"] = false;
                        tRow["P8"] = par.Prices[PriceType.Price8].Price;
                    }
                    if (par.Prices[PriceType.Price9].Price != priceResponse.UpdatedPrices[PriceType.Price9])
                    {
                        if (!formulasPopulated.ContainsKey(ProductFormulaFlag.Nine) || !formulasPopulated[ProductFormulaFlag.Nine])
                        {
                            tRow["P9Changed"] = true;
                            tRow["P9"] = priceResponse.UpdatedPrices[PriceType.Price9];
                        }
                        else
                        {
                            tRow["P9Changed"] = false;
                            tRow["P9"] = par.Prices[PriceType.Price9].Price;
                        }
                    }
                    else
                    {
                        tRow["P9Changed"] = false;
                        tRow["P9"] = par.Prices[PriceType.Price9].Price;
                    }
                    if (par.Prices[PriceType.Price10].Price != priceResponse.UpdatedPrices[PriceType.Price10])
                    {
                        if (!formulasPopulated.ContainsKey(ProductFormulaFlag.Ten) || !formulasPopulated[ProductFormulaFlag.Ten])
                        {
                            tRow["P10Changed"] = true;
                            tRow["P10"] = priceResponse.UpdatedPrices[PriceType.Price10];
                        }
                        else
                        {
                            tRow["P10Changed"] = false;
                            tRow["P10"] = par.Prices[PriceType.Price10].Price;
                        }
                    }
                    else
                    {
                        tRow["P10Changed"] = false;
                        tRow["P10"] = par.Prices[PriceType.Price10].Price;
                    }
                    if (par.Prices[PriceType.Price11].Price != priceResponse.UpdatedPrices[PriceType.Price11])
                    {
                        if (!formulasPopulated.ContainsKey(ProductFormulaFlag.Eleven) || !formulasPopulated[ProductFormulaFlag.Eleven])
                        {
                            tRow["P11Changed"] = true;
                            tRow["P11"] = priceResponse.UpdatedPrices[PriceType.Price11];
                        }
                        else
                        {
                            tRow["P11Changed"] = false;
                            tRow["P11"] = par.Prices[PriceType.Price11].Price;
                        }
                    }
                    else
                    {
                        tRow["P11Changed"] = false;
                        tRow["P11"] = par.Prices[PriceType.Price11].Price;
                    }
                    if (par.Prices[PriceType.Price12].Price != priceResponse.UpdatedPrices[PriceType.Price12])
                    {
                        if (!formulasPopulated.ContainsKey(ProductFormulaFlag.Twelve) || !formulasPopulated[ProductFormulaFlag.Twelve])
                        {
                            tRow["P12Changed"] = true;
                            tRow["P12"] = priceResponse.UpdatedPrices[PriceType.Price12];
                        }
                        else
                        {
                            tRow["P12Changed"] = false;
                            tRow["P12"] = par.Prices[PriceType.Price12].Price;
                        }
                    }
                    else
                    {
                        tRow["P12Changed"] = false;
                        tRow["P12"] = par.Prices[PriceType.Price12].Price;
                    }
                    if (par.Prices[PriceType.SRP].Price != priceResponse.UpdatedPrices[PriceType.SRP])
                    {
                        if (!formulasPopulated.ContainsKey(ProductFormulaFlag.SRP) || !formulasPopulated[ProductFormulaFlag.SRP])
                        {
                            tRow["SRPChanged"] = true;
                            tRow["SRP"] = priceResponse.UpdatedPrices[PriceType.SRP];
                        }
                        else
                        {
                            tRow["SRPChanged"] = false;
                            tRow["SRP"] = par.Prices[PriceType.SRP].Price;
                        }
                    }
                    else
                    {
                        tRow["SRPChanged"] = false;
                        tRow["SRP"] = par.Prices[PriceType.SRP].Price;
                    }
                    tRow["PriceListSeqNum"] = par.PriceListSeqNum;
                    // All thirteen formulas are written, including levels the request did not
                    // touch, so the update writes those levels' formulas back unchanged.
                    tRow["Form1"] = par.Prices[PriceType.Price1].Formula; tRow["Form2"] = par.Prices[PriceType.Price2].Formula;
                    tRow["Form3"] = par.Prices[PriceType.Price3].Formula; tRow["Form4"] = par.Prices[PriceType.Price4].Formula;
                    tRow["Form5"] = par.Prices[PriceType.Price5].Formula; tRow["Form6"] = par.Prices[PriceType.Price6].Formula;
                    tRow["Form7"] = par.Prices[PriceType.Price7].Formula; tRow["Form8"] = par.Prices[PriceType.Price8].Formula;
                    tRow["Form9"] = par.Prices[PriceType.Price9].Formula; tRow["Form10"] = par.Prices[PriceType.Price10].Formula;
                    tRow["Form11"] = par.Prices[PriceType.Price11].Formula; tRow["Form12"] = par.Prices[PriceType.Price12].Formula;
                    tRow["FormSRP"] = par.Prices[PriceType.SRP].Formula;
                    // A ChangeMeasureProduct value of 1 is written as 3, and any other value is
                    // copied as read. PopulatePriceChangeDataTable uses the same mapping.
                    if (par.ChangeMeasureProduct == 1)
                        tRow["ChangeMeasureProduct"] = 3;
                    else
                        tRow["ChangeMeasureProduct"] = par.ChangeMeasureProduct;
                    // CostUsed and RollCostUsed end up in LastCostUsed and LastRollCostUsed in
                    // PriceList after the update.
                    tRow["CostUsed"] = par.CutCost;
                    tRow["RollCostUsed"] = par.RollCost;
                    // Every row gets the same commission values. All twelve keys One to Twelve
                    // must be present, or the indexer throws out of this method.
                    if (newComissions != null)
                    {
                        tRow["Com1"] = newComissions[ProductFormulaFlag.One]; tRow["Com2"] = newComissions[ProductFormulaFlag.Two];
                        tRow["Com3"] = newComissions[ProductFormulaFlag.Three]; tRow["Com4"] = newComissions[ProductFormulaFlag.Four];
                        tRow["Com5"] = newComissions[ProductFormulaFlag.Five]; tRow["Com6"] = newComissions[ProductFormulaFlag.Six];
                        tRow["Com7"] = newComissions[ProductFormulaFlag.Seven]; tRow["Com8"] = newComissions[ProductFormulaFlag.Eight];
                        tRow["Com9"] = newComissions[ProductFormulaFlag.Nine]; tRow["Com10"] = newComissions[ProductFormulaFlag.Ten];
                        tRow["Com11"] = newComissions[ProductFormulaFlag.Eleven]; tRow["Com12"] = newComissions[ProductFormulaFlag.Twelve];
                    }
                    dt.Rows.Add(tRow);
                }
                else
                {
                    // The error result names the sequence number, and the log entry keeps the
                    // calculation messages.
                    ret.AddResult("PopulateNewFormulaDataTable", $"Error Calculating prices for Seqnum: {par.PriceListSeqNum}");
                    LOG.Error($"An error occured with price calculation PriceListSeqnum:{par.PriceListSeqNum}: {answer.Item1.AllMessages}");
                }
            }

            return (dt, ret);
        }

        /// <summary>
        /// Writes prices, change dates, costs, MeasureProduct and all thirteen formulas from the
        /// temp table into PriceList for each joined product. When a commission dictionary is
        /// given, Commission1 to Commission12 are also set from the Com columns. Used by Formulas
        /// mode; the Form columns must have been mapped by the bulk copy, or the formulas become
        /// NULL.
        /// </summary>
        private static OperationResponseList UpdatePriceAndFormula(string tableName, Dictionary<ProductFormulaFlag, Double> newComissions = null)
        {
            OperationResponseList ret = new OperationResponseList(ModelOperation.Update, false, "PriceChange");
            string sql;
            // The dictionary only chooses which statement runs; its values are not read here.
            if (newComissions == null)
            {
                // The temp table is aliased B. LastCostDate and LastPricingDate get today's date
                // as year-month-day text through CONVERT style 112.
                sql = "Update dbo.PriceList Set Price1 = P1,Price2 = P2,Price3 = P3,Price4 = P4,Price5 = P5,Price6 = P6,"
                                        + "Price7 = P7,Price8 = P8, Price9 = P9, Price10 = P10,Price11 = P11,Price12 = P12,MSRP = SRP, " +
                                        "LastPriceChangePrice1 = CASE WHEN B.P1C = 1 THEN GetDate() ELSE LastPriceChangePrice1 END, " +
                                        "LastPriceChangePrice2 = CASE WHEN B.P2C = 1 THEN GetDate() ELSE LastPriceChangePrice2 END, " +
                                        "LastPriceChangePrice3 = CASE WHEN B.P3C = 1 THEN GetDate() ELSE LastPriceChangePrice3 END, " +
                                        "LastPriceChangePrice4 = CASE WHEN B.P4C = 1 THEN GetDate() ELSE LastPriceChangePrice4 END, " +
                                        "LastPriceChangePrice5 = CASE WHEN B.P5C = 1 THEN GetDate() ELSE LastPriceChangePrice5 END, " +
                                        "LastPriceChangePrice6 = CASE WHEN B.P6C = 1 THEN GetDate() ELSE LastPriceChangePrice6 END, " +
                                        "LastPriceChangePrice7 = CASE WHEN B.P7C = 1 THEN GetDate() ELSE LastPriceChangePrice7 END, " +
                                        "LastPriceChangePrice8 = CASE WHEN B.P8C = 1 THEN GetDate() ELSE LastPriceChangePrice8 END, " +
                                        "LastPriceChangePrice9 = CASE WHEN B.P9C = 1 THEN GetDate() ELSE LastPriceChangePrice9 END, " +
                                        "LastPriceChangePrice10 = CASE WHEN B.P10C = 1 THEN GetDate() ELSE LastPriceChangePrice10 END, " +
                                        "LastPriceChangePrice11 = CASE WHEN B.P11C = 1 THEN GetDate() ELSE LastPriceChangePrice11 END, " +
                                        "LastPriceChangePrice12 = CASE WHEN B.P12C = 1 THEN GetDate() ELSE LastPriceChangePrice12 END, " +
                                        "LastPriceChangeSRP = CASE WHEN B.PSRPC = 1 THEN GetDate() ELSE LastPriceChangeSRP END, " +
                                        "LastCostUsed = B.CostUsed, " +
                                        "LastCostDate = CONVERT(varchar(8), GETDATE(), 112), " +
                                        "LastPricingDate = CONVERT(varchar(8), GETDATE(), 112), " +
                                        "LastRollCostUsed = B.RollCostUsed , " +
                                        "PriceList.MeasureProduct = B.MeasureProduct, " +
                                        "Formula1 = Form1, Formula2 = Form2, Formula3 = Form3, Formula4 = Form4, " +
                                        "Formula5 = Form5, Formula6 = Form6, Formula7 = Form7, Formula8 = Form8, " +
                                        "Formula9 = Form9, Formula10 = Form10, Formula11 = Form11, Formula12 = Form12, " +
                                        "SRPFormula = FormSRP " +
                                        "From PriceList " +
                                        "Join " + tableName + " B " +
                                        "With (NoLock) On PriceList.SeqNum = B.PriceListSeqNum ";
            }
            else
            {
                // Commission values come from B.Com1 to B.Com12, which hold the same numbers for
                // every row.
                sql = "Update dbo.PriceList Set Price1 = P1,Price2 = P2,Price3 = P3,Price4 = P4,Price5 = P5,Price6 = P6,"
                                        + "Price7 = P7,Price8 = P8, Price9 = P9, Price10 = P10,Price11 = P11,Price12 = P12,MSRP = SRP, " +
                                        "LastPriceChangePrice1 = CASE WHEN B.P1C = 1 THEN GetDate() ELSE LastPriceChangePrice1 END, " +
                                        "LastPriceChangePrice2 = CASE WHEN B.P2C = 1 THEN GetDate() ELSE LastPriceChangePrice2 END, " +
                                        "LastPriceChangePrice3 = CASE WHEN B.P3C = 1 THEN GetDate() ELSE LastPriceChangePrice3 END, " +
                                        "LastPriceChangePrice4 = CASE WHEN B.P4C = 1 THEN GetDate() ELSE LastPriceChangePrice4 END, " +
                                        "LastPriceChangePrice5 = CASE WHEN B.P5C = 1 THEN GetDate() ELSE LastPriceChangePrice5 END, " +
                                        "LastPriceChangePrice6 = CASE WHEN B.P6C = 1 THEN GetDate() ELSE LastPriceChangePrice6 END, " +
                                        "LastPriceChangePrice7 = CASE WHEN B.P7C = 1 THEN GetDate() ELSE LastPriceChangePrice7 END, " +
                                        "LastPriceChangePrice8 = CASE WHEN B.P8C = 1 THEN GetDate() ELSE LastPriceChangePrice8 END, " +
                                        "LastPriceChangePrice9 = CASE WHEN B.P9C = 1 THEN GetDate() ELSE LastPriceChangePrice9 END, " +
                                        "LastPriceChangePrice10 = CASE WHEN B.P10C = 1 THEN GetDate() ELSE LastPriceChangePrice10 END, " +
                                        "LastPriceChangePrice11 = CASE WHEN B.P11C = 1 THEN GetDate() ELSE LastPriceChangePrice11 END, " +
                                        "LastPriceChangePrice12 = CASE WHEN B.P12C = 1 THEN GetDate() ELSE LastPriceChangePrice12 END, " +
                                        "LastPriceChangeSRP = CASE WHEN B.PSRPC = 1 THEN GetDate() ELSE LastPriceChangeSRP END, " +
                                        "LastCostUsed = B.CostUsed, " +
                                        "LastCostDate = CONVERT(varchar(8), GETDATE(), 112), " +
                                        "LastPricingDate = CONVERT(varchar(8), GETDATE(), 112), " +
                                        "LastRollCostUsed = B.RollCostUsed , " +
                                        "MeasureProduct = B.MeasureProduct , " +
                                        "Commission1 = B.Com1, " +
                                        "Commission2 = B.Com2, " +
                                        "Commission3 = B.Com3, " +
                                        "Commission4 = B.Com4, " +
                                        "Commission5 = B.Com5, " +
                                        "Commission6 = B.Com6, " +
                                        "Commission7 = B.Com7, " +
                                        "Commission8 = B.Com8, " +
                                        "Commission9 = B.Com9, " +
                                        "Commission10 = B.Com10, " +
                                        "Commission11 = B.Com11, " +
                                        "Commission12 = B.Com12, " +
                                        "Formula1 = Form1, Formula2 = Form2, Formula3 = Form3, Formula4 = Form4, " +
                                        "Formula5 = Form5, Formula6 = Form6, Formula7 = Form7, Formula8 = Form8, " +
                                        "Formula9 = Form9, Formula10 = Form10, Formula11 = Form11, Formula12 = Form12, " +
                                        "SRPFormula = FormSRP " +
                                        "From PriceList " +
                                        "Join " + tableName + " B " +
                                        "With (NoLock) On SeqNum = B.PriceListSeqNum ";
            }
            // A failed statement becomes an error result and is logged, and nothing is thrown to
            // the caller.
            using (SqlCommand command = DbLogon.SqlCommand)
            {

                command.CommandText = sql;
                try
                {
                    command.ExecuteNonQuery();
                }
                catch (Exception e)
                {
                    ret.AddResult("UpdatePriceAndFormula", "Error updating pricelist from temp table.");
                    LOG.Error(e, "PriceList was unable to be updated with values from the temp table");
                }
            }
            return ret;
        }

        /// <summary>
        /// Builds formula text that reproduces a given price from a cost. The margin p = 1 -
        /// (unitPrice + freightFactor) / targetCost is rounded to five places and placed into "cost
        /// / (1-p)". The only caller in this class passes the product cost as unitPrice and the
        /// current price as targetCost. Unknown or unsupported types return an empty formula and
        /// log an error.
        /// </summary>
        public static string CreateAutoGenFormula(double unitPrice, double targetCost, double freightFactor = 0.00, InventoryType productType = InventoryType.Unknown)
        {
            double unit = unitPrice;
            double freight = freightFactor;
            double cost = targetCost;
            double pricePercentage;
            switch (productType)
            {
                case InventoryType.Unknown:
                    LOG.Error("Unable to automatically generate the formula as the inventory type is unknown. ");
                    return "";
                case InventoryType.Item:
                    // For example, cost 6, freight 1 and price 10 give p = 1 - 7/10 = 0.3, and the
                    // formula (I+F) / (1-0.3) evaluates to 10. A targetCost of 0 would make the
                    // double division infinite or NaN; the caller in this class passes only
                    // non-zero prices.
                    pricePercentage = ((-1 * ((unit + freight) / cost)) + 1);
                    // Rounding to five places makes the reproduction approximate. For example,
                    // cost 1 and price 3 give p 0.66667, and 1/(1-0.66667) is about 3.00003.
                    pricePercentage = Math.Round(pricePercentage, 5);
                    return string.Format("(I+F) / (1-{0})", pricePercentage.ToString());
                case InventoryType.Roll:
                    pricePercentage = ((-1 * ((unit + freight) / cost)) + 1);
                    pricePercentage = Math.Round(pricePercentage, 5);
                    // Rolls use C, with the roll cost supplied by the caller, in place of I.
                    return string.Format("(C+F) / (1-{0})", pricePercentage.ToString());
                case InventoryType.Service:
                    pricePercentage = ((-1 * ((unit + freight) / cost)) + 1);
                    pricePercentage = Math.Round(pricePercentage, 5);
                    // Services have no freight term, and the caller passes 0 for freightFactor.
                    return string.Format("S / (1-{0})", pricePercentage.ToString());
                default:
                    LOG.Error("Unable to automatically generate the formula as the inventory type is not supported. ");
                    return "";
            }
        }

        /// <summary>
        /// Retrieves all the product calculation parameters from the database. From this information, we can create a list of prices 
        /// as they are or as they would be updated based on what we know about the products and the type of update type passed into the method.
        /// </summary>
        /// <param name="updateType">What kind of selection query needs to be used to calculate the costs for the pricing update.</param>
        /// <returns>List of product parameter data from the database.</returns>
        private static List<PriceCalculationParameters> GetCalculationParametersFromFind(UpdatePricesUpdateTypeFlag updateType, ProductFind find)
        {
            List<PriceCalculationParameters> businessObjects = new List<PriceCalculationParameters>();

            // Same column list as the range-edit query, read into one PriceCalculationParameters
            // per row. Rows are read WITH (NOLOCK).
            string sql = "SELECT PriceList.SeqNum, PriceList.PR_Code, PriceList.Formula1, PriceList.Formula2, " +
                "PriceList.Formula3, PriceList.Formula4, PriceList.Formula5, PriceList.Formula6, PriceList.Formula7, " +
                "PriceList.Formula8, PriceList.Formula9, PriceList.Formula10, PriceList.Formula11, PriceList.Formula12, " +
                "PriceList.SRPFormula, PriceList.Roll_Price, PriceList.Cut_Price, PriceList.Contract_Labor, PriceList.Retail_Labor" +
                ", PriceList.Freight_Factor, PriceList.[Load], PriceList.FreeNumeric, PriceList.PadCost, PriceList.SpecialRoll, PriceList.SpecialCut, " +
                "PriceList.PurRebate, PriceList.AdvRebate, PriceList.Price1, PriceList.Price2, PriceList.Price3, PriceList.Price4, " +
                "PriceList.Price5, PriceList.Price6, PriceList.Price7, PriceList.Price8, PriceList.Price9, PriceList.Price10, PriceList.Price11, " +
                "PriceList.Price12, PriceList.MSRP, PriceList.[Round], PriceList.RoundCent, PriceList.RoundDollar, PriceList.RoundDollarsHigh, " +
                "PriceList.RoundDollarsLow, PriceList.RoundCentsHigh, PriceList.RoundCentsLow, PriceList.RoundToDollarReg, PriceList.RoundToCentReg, " +
                "PriceList.Store_Code, PriceList.MeasureProduct From dbo.PriceList WITH (NOLOCK) LEFT JOIN ProdAdd ON PriceList.SeqNum = ProdAdd.PriceListSeqNum LEFT ";
            sql += "OUTER JOIN RollAdd ON PriceList.SeqNum = RollAdd.PriceListSeqNum LEFT OUTER JOIN PriceEc ON PriceList.SeqNum = PriceEc.PriceListSeqNum ";

            // With a ProductFind, its filter decides the products and the cost condition is
            // appended with AND. Without one, every PriceList row is a candidate and the cost
            // condition becomes the WHERE clause.
            if (find != null)
            {
                // The new command is stored on the find so BuildFilter works on it, and the using
                // disposes it when done.
                using (SqlCommand cmd = find.SqlCommand = DbLogon.SqlCommand)
                {
                    find.SqlCommand.CommandText = sql;
                    find.BuildFilter(false);
                    switch (updateType)
                    {
                        // None and unknown values throw. In UpdatePrices the catch turns the
                        // exception into an error result.
                        case UpdatePricesUpdateTypeFlag.None:
                            throw new Exception("Price update type not set. ");
                        // CostHasGoneUp selects products whose cut or roll cost rose since the
                        // last pricing run. It compares against LastCostUsed and LastRollCostUsed,
                        // which the update statements set from CostUsed and RollCostUsed.
                        case UpdatePricesUpdateTypeFlag.CostHasGoneUp:
                            find.SqlCommand.CommandText += " AND ((PriceList.LastCostUsed < PriceList.Cut_Price) OR (PriceList.LastRollCostUsed < PriceList.Roll_Price)) ";
                            // goto case reuses the reader code of All after the extra condition
                            // has been added.
                            goto case UpdatePricesUpdateTypeFlag.All;
                        // CostHasGoneDown is the mirror test using >. A product whose last costs
                        // are NULL matches neither test, because a comparison with NULL is not
                        // true in SQL.
                        case UpdatePricesUpdateTypeFlag.CostHasGoneDown:
                            find.SqlCommand.CommandText += " AND ((PriceList.LastCostUsed > PriceList.Cut_Price) OR (PriceList.LastRollCostUsed > PriceList.Roll_Price)) ";
                            goto case UpdatePricesUpdateTypeFlag.All;
                        case UpdatePricesUpdateTypeFlag.All:
                            using (SqlDataReader reader = find.SqlCommand.ExecuteReader())
                            {
                                while (reader.Read())
                                {
                                    PriceCalculationParameters ret = new PriceCalculationParameters(reader);
                                    businessObjects.Add(ret);
                                }
                            }
                            break;
                        default:
                            throw new Exception("Price update type is invalid. ");
                    }
                }
            }
            else
            {
                using (SqlCommand cmd = DbLogon.SqlCommand)
                {
                    switch (updateType)
                    {
                        case UpdatePricesUpdateTypeFlag.None:
                            throw new Exception("Price update type not set. ");
                        case UpdatePricesUpdateTypeFlag.CostHasGoneUp:
                            // Without a find there is no earlier clause, so the condition starts
                            // with WHERE. All adds no condition and selects every row.
                            sql += " WHERE ((PriceList.LastCostUsed < PriceList.Cut_Price) OR (PriceList.LastRollCostUsed < PriceList.Roll_Price)) ";
                            goto case UpdatePricesUpdateTypeFlag.All;
                        case UpdatePricesUpdateTypeFlag.CostHasGoneDown:
                            sql += " WHERE ((PriceList.LastCostUsed > PriceList.Cut_Price) OR (PriceList.LastRollCostUsed > PriceList.Roll_Price)) ";
                            goto case UpdatePricesUpdateTypeFlag.All;
                        case UpdatePricesUpdateTypeFlag.All:
                            cmd.CommandText = sql;
                            using (SqlDataReader reader = cmd.ExecuteReader())
                            {
                                while (reader.Read())
                                {
                                    PriceCalculationParameters ret = new PriceCalculationParameters(reader);
                                    businessObjects.Add(ret);
                                }
                            }
                            break;
                        default:
                            throw new Exception("Price update type is invalid. ");
                    }
                }
            }
            return businessObjects;
        }

        /// <summary>
        /// Updates the pricelist in the database using a temp table.
        /// </summary>
        /// <param name="tableName">The name of the table to update the pricelist from, should always be PriceUpdateTable.</param>
        /// <returns>An operation response list of any errors that occured.</returns>
        private static OperationResponseList UpdatePricesIfChanged(string tableName, Dictionary<ProductFormulaFlag, Double> newComissions = null)
        {
            // Used by UpdatePrices. It writes prices, change dates, costs and MeasureProduct from
            // the temp table and leaves formulas untouched, so products keep the formulas that
            // produced their new prices.
            OperationResponseList ret = new OperationResponseList(ModelOperation.Update, false, "PriceChange");
            string sql;
            // The dictionary only picks which statement runs; the commission values come from the
            // Com columns.
            if (newComissions == null)
            {
                // Every joined row gets all thirteen prices. For unchanged levels the temp table
                // holds the read price, so those values stay the same and their change dates are
                // left as they were.
                sql = "Update dbo.PriceList Set Price1 = P1,Price2 = P2,Price3 = P3,Price4 = P4,Price5 = P5,Price6 = P6,"
                                       + "Price7 = P7,Price8 = P8, Price9 = P9, Price10 = P10,Price11 = P11,Price12 = P12,MSRP = SRP, " +
                                       "LastPriceChangePrice1 = CASE WHEN B.P1C = 1 THEN GetDate() ELSE A.LastPriceChangePrice1 END, " +
                                       "LastPriceChangePrice2 = CASE WHEN B.P2C = 1 THEN GetDate() ELSE A.LastPriceChangePrice2 END, " +
                                       "LastPriceChangePrice3 = CASE WHEN B.P3C = 1 THEN GetDate() ELSE A.LastPriceChangePrice3 END, " +
                                       "LastPriceChangePrice4 = CASE WHEN B.P4C = 1 THEN GetDate() ELSE A.LastPriceChangePrice4 END, " +
                                       "LastPriceChangePrice5 = CASE WHEN B.P5C = 1 THEN GetDate() ELSE A.LastPriceChangePrice5 END, " +
                                       "LastPriceChangePrice6 = CASE WHEN B.P6C = 1 THEN GetDate() ELSE A.LastPriceChangePrice6 END, " +
                                       "LastPriceChangePrice7 = CASE WHEN B.P7C = 1 THEN GetDate() ELSE A.LastPriceChangePrice7 END, " +
                                       "LastPriceChangePrice8 = CASE WHEN B.P8C = 1 THEN GetDate() ELSE A.LastPriceChangePrice8 END, " +
                                       "LastPriceChangePrice9 = CASE WHEN B.P9C = 1 THEN GetDate() ELSE A.LastPriceChangePrice9 END, " +
                                       "LastPriceChangePrice10 = CASE WHEN B.P10C = 1 THEN GetDate() ELSE A.LastPriceChangePrice10 END, " +
                                       "LastPriceChangePrice11 = CASE WHEN B.P11C = 1 THEN GetDate() ELSE A.LastPriceChangePrice11 END, " +
                                       "LastPriceChangePrice12 = CASE WHEN B.P12C = 1 THEN GetDate() ELSE A.LastPriceChangePrice12 END, " +
                                       "LastPriceChangeSRP = CASE WHEN B.PSRPC = 1 THEN GetDate() ELSE A.LastPriceChangeSRP END, " +
                                       "LastCostUsed = B.CostUsed, " +
                                       "LastCostDate = CONVERT(varchar(8), GETDATE(), 112), " +
                                       "LastPricingDate = CONVERT(varchar(8), GETDATE(), 112), " +
                                       "LastRollCostUsed = B.RollCostUsed , " +
                                       "MeasureProduct = B.MeasureProduct " +
                                       "From PriceList A " +
                                       "Join " + tableName + " B " +
                                       "With (NoLock) On A.SeqNum = B.PriceListSeqNum ";
            }
            else
            {
                sql = "Update dbo.PriceList Set Price1 = P1,Price2 = P2,Price3 = P3,Price4 = P4,Price5 = P5,Price6 = P6,"
                                       + "Price7 = P7,Price8 = P8, Price9 = P9, Price10 = P10,Price11 = P11,Price12 = P12,MSRP = SRP, " +
                                       "LastPriceChangePrice1 = CASE WHEN B.P1C = 1 THEN GetDate() ELSE A.LastPriceChangePrice1 END, " +
                                       "LastPriceChangePrice2 = CASE WHEN B.P2C = 1 THEN GetDate() ELSE A.LastPriceChangePrice2 END, " +
                                       "LastPriceChangePrice3 = CASE WHEN B.P3C = 1 THEN GetDate() ELSE A.LastPriceChangePrice3 END, " +
                                       "LastPriceChangePrice4 = CASE WHEN B.P4C = 1 THEN GetDate() ELSE A.LastPriceChangePrice4 END, " +
                                       "LastPriceChangePrice5 = CASE WHEN B.P5C = 1 THEN GetDate() ELSE A.LastPriceChangePrice5 END, " +
                                       "LastPriceChangePrice6 = CASE WHEN B.P6C = 1 THEN GetDate() ELSE A.LastPriceChangePrice6 END, " +
                                       "LastPriceChangePrice7 = CASE WHEN B.P7C = 1 THEN GetDate() ELSE A.LastPriceChangePrice7 END, " +
                                       "LastPriceChangePrice8 = CASE WHEN B.P8C = 1 THEN GetDate() ELSE A.LastPriceChangePrice8 END, " +
                                       "LastPriceChangePrice9 = CASE WHEN B.P9C = 1 THEN GetDate() ELSE A.LastPriceChangePrice9 END, " +
                                       "LastPriceChangePrice10 = CASE WHEN B.P10C = 1 THEN GetDate() ELSE A.LastPriceChangePrice10 END, " +
                                       "LastPriceChangePrice11 = CASE WHEN B.P11C = 1 THEN GetDate() ELSE A.LastPriceChangePrice11 END, " +
                                       "LastPriceChangePrice12 = CASE WHEN B.P12C = 1 THEN GetDate() ELSE A.LastPriceChangePrice12 END, " +
                                       "LastPriceChangeSRP = CASE WHEN B.PSRPC = 1 THEN GetDate() ELSE A.LastPriceChangeSRP END, " +
                                       "LastCostUsed = B.CostUsed, " +
                                       "LastCostDate = CONVERT(varchar(8), GETDATE(), 112), " +
                                       "LastPricingDate = CONVERT(varchar(8), GETDATE(), 112), " +
                                       "LastRollCostUsed = B.RollCostUsed , " +
                                       "MeasureProduct = B.MeasureProduct , " +
                                       "Commission1 = Com1, " +
                                       "Commission2 = Com2, " +
                                       "Commission3 = Com3, " +
                                       "Commission4 = Com4, " +
                                       "Commission5 = Com5, " +
                                       "Commission6 = Com6, " +
                                       "Commission7 = Com7, " +
                                       "Commission8 = Com8, " +
                                       "Commission9 = Com9, " +
                                       "Commission10 = Com10, " +
                                       "Commission11 = Com11, " +
                                       "Commission12 = Com12 " +
                                       "From PriceList A " +
                                       "Join " + tableName + " B " +
                                       "With (NoLock) On A.SeqNum = B.PriceListSeqNum ";
            }
            // A failure becomes an error result and a log entry, and nothing is thrown to the
            // caller.
            using (SqlCommand command = DbLogon.SqlCommand)
            {
                command.CommandText = sql;
                try
                {
                    command.ExecuteNonQuery();
                }
                catch (Exception e)
                {
                    ret.AddResult("UpdatePricesIfChanged", "Unable to update PriceList from the temp table.");
                    LOG.Error(e, "Unable to update PriceList from the temp table.");
                }
            }

            return ret;
        }

        /// <summary>
        /// Creates a data table from PriceCalculationParameters using new calculated prices, this table will then be used to insert back into the pricelist.
        /// </summary>
        /// <param name="priceCalculations">The collection of Price change parameter data</param>
        /// <param name="skipPriceCalculation">A flag to let the method know the prices were already calculated, and not do so again.</param>
        /// <returns>A data table filled with pricelist records and their calculated or assigned values.</returns>
        private static (DataTable, OperationResponseList) PopulatePriceChangeDataTable(List<PriceCalculationParameters> priceCalculations,
            bool skipPriceCalculation, DataTable dt, Dictionary<ProductFormulaFlag, Double> inNewPrices = null, Dictionary<ProductFormulaFlag, Double> newComissions = null)
        {
            OperationResponseList ret = new OperationResponseList(ModelOperation.CalculatePrices, false, "PriceChange");
            // Collects one message per failed product. All of them go into a single log entry at
            // the end.
            StringBuilder problemCodes = new StringBuilder();
            bool anyErrorsOccured = false;
            // The two branches differ in which rows they add. With commissions, a row is added for
            // every product, even one with no changed level. Without them, only products with a
            // change get a row.
            if (newComissions != null)
            {
                foreach (PriceCalculationParameters par in priceCalculations)
                {
                    try
                    {
                        // With skipPriceCalculation set, the supplied inNewPrices are used as they
                        // are and GetNewPrices is not called.
                        if (!skipPriceCalculation)
                        {
                            // par.Prices is left as read by GetNewPrices, so each level below is
                            // flagged by whether its formula result differs from the stored price.
                            var answer = GetNewPrices(par);
                            if (!answer.Item1.IsError)
                            {
                                PriceCalculationResponse priceResponse = answer.Item2;
                                DataRow row = dt.NewRow();
                                row["PriceListSeqNum"] = par.PriceListSeqNum;
                                // For example, a stored Price1 of 12.00 and a calculated 12.40
                                // give P1 12.40 with P1Changed true. Equal values copy 12.00 with
                                // P1Changed false.
                                if (par.Prices[PriceType.Price1].Price != priceResponse.UpdatedPrices[PriceType.Price1])
                                {
                                    row["P1Changed"] = true;
                                    row["P1"] = priceResponse.UpdatedPrices[PriceType.Price1];
                                }
                                else
                                {
                                    row["P1Changed"] = false;
                                    row["P1"] = par.Prices[PriceType.Price1].Price;
                                }
                                if (par.Prices[PriceType.Price2].Price != priceResponse.UpdatedPrices[PriceType.Price2])
                                {
                                    row["P2Changed"] = true;
                                    row["P2"] = priceResponse.UpdatedPrices[PriceType.Price2];
                                }
                                else
                                {
                                    row["P2Changed"] = false;
                                    row["P2"] = par.Prices[PriceType.Price2].Price;
                                }
                                if (par.Prices[PriceType.Price3].Price != priceResponse.UpdatedPrices[PriceType.Price3])
                                {
                                    row["P3Changed"] = true;
                                    row["P3"] = priceResponse.UpdatedPrices[PriceType.Price3];
                                }
                                else
                                {
                                    row["P3Changed"] = false;
                                    row["P3"] = par.Prices[PriceType.Price3].Price;
                                }
                                if (par.Prices[PriceType.Price4].Price != priceResponse.UpdatedPrices[PriceType.Price4])
                                {
                                    row["P4Changed"] = true;
                                    row["P4"] = priceResponse.UpdatedPrices[PriceType.Price4];
                                }
                                else
                                {
                                    row["P4Changed"] = false;
                                    row["P4"] = par.Prices[PriceType.Price4].Price;
                                }
                                if (par.Prices[PriceType.Price5].Price != priceResponse.UpdatedPrices[PriceType.Price5])
                                {
                                    row["P5Changed"] = true;
                                    row["P5"] = priceResponse.UpdatedPrices[PriceType.Price5];
                                }
                                else
                                {
                                    row["P5Changed"] = false;
                                    row["P5"] = par.Prices[PriceType.Price5].Price;
                                }
                                if (par.Prices[PriceType.Price6].Price != priceResponse.UpdatedPrices[PriceType.Price6])
                                {
                                    row["P6Changed"] = true;
                                    row["P6"] = priceResponse.UpdatedPrices[PriceType.Price6];
                                }
                                else
                                {
                                    row["P6Changed"] = false;
                                    row["P6"] = par.Prices[PriceType.Price6].Price;
                                }
                                if (par.Prices[PriceType.Price7].Price != priceResponse.UpdatedPrices[PriceType.Price7])
                                {
                                    row["P7Changed"] = true;
                                    row["P7"] = priceResponse.UpdatedPrices[PriceType.Price7];
                                }
                                else
                                {
                                    row["P7Changed"] = false;
                                    row["P7"] = par.Prices[PriceType.Price7].Price;
                                }
                                if (par.Prices[PriceType.Price8].Price != priceResponse.UpdatedPrices[PriceType.Price8])
                                {
                                    row["P8Changed"] = true;
                                    row["P8"] = priceResponse.UpdatedPrices[PriceType.Price8];
                                }
                                else
                                {
                                    row["P8Changed"] = false;
                                    row["P8"] = par.Prices[PriceType.Price8].Price;
                                }
                                if (par.Prices[PriceType.Price9].Price != priceResponse.UpdatedPrices[PriceType.Price9])
                                {
                                    row["P9Changed"] = true;
                                    row["P9"] = priceResponse.UpdatedPrices[PriceType.Price9];
                                }
                                else
                                {
                                    row["P9Changed"] = false;
                                    row["P9"] = par.Prices[PriceType.Price9].Price;
                                }
                                if (par.Prices[PriceType.Price10].Price != priceResponse.UpdatedPrices[PriceType.Price10])
                                {
                                    row["P10Changed"] = true;
                                    row["P10"] = priceResponse.UpdatedPrices[PriceType.Price10];
                                }
                                else
                                {
                                    row["P10Changed"] = false;
                                    row["P10"] = par.Prices[PriceType.Price10].Price;
                                }
                                if (par.Prices[PriceType.Price11].Price != priceResponse.UpdatedPrices[PriceType.Price11])
                                {
                                    row["P11Changed"] = true;
                                    row["P11"] = priceResponse.UpdatedPrices[PriceType.Price11];
                                }
                                else
                                {
                                    row["P11Changed"] = false;
                                    row["P11"] = par.Prices[PriceType.Price11].Price;
                                }
                                if (par.Prices[PriceType.Price12].Price != priceResponse.UpdatedPrices[PriceType.Price12])
                                {
                                    row["P12Changed"] = true;
                                    row["P12"] = priceResponse.UpdatedPrices[PriceType.Price12];
                                }
                                else
                                {
                                    row["P12Changed"] = false;
                                    row["P12"] = par.Prices[PriceType.Price12].Price;
                                }
                                if (par.Prices[PriceType.SRP].Price != priceResponse.UpdatedPrices[PriceType.SRP])
                                {
                                    row["SRPChanged"] = true;
                                    row["SRP"] = priceResponse.UpdatedPrices[PriceType.SRP];
                                }
                                else
                                {
                                    row["SRPChanged"] = false;
                                    row["SRP"] = par.Prices[PriceType.SRP].Price;
                                }
                                if (par.ChangeMeasureProduct == 1)
                                    row["ChangeMeasureProduct"] = 3;
                                else
                                    row["ChangeMeasureProduct"] = par.ChangeMeasureProduct;
                                row["CostUsed"] = par.CutCost;
                                row["RollCostUsed"] = par.RollCost;
                                // Every row gets the same twelve commissions. A missing key
                                // throws, and the catch records this product as failed.
                                row["Com1"] = newComissions[ProductFormulaFlag.One]; row["Com2"] = newComissions[ProductFormulaFlag.Two];
                                row["Com3"] = newComissions[ProductFormulaFlag.Three]; row["Com4"] = newComissions[ProductFormulaFlag.Four];
                                row["Com5"] = newComissions[ProductFormulaFlag.Five]; row["Com6"] = newComissions[ProductFormulaFlag.Six];
                                row["Com7"] = newComissions[ProductFormulaFlag.Seven]; row["Com8"] = newComissions[ProductFormulaFlag.Eight];
                                row["Com9"] = newComissions[ProductFormulaFlag.Nine]; row["Com10"] = newComissions[ProductFormulaFlag.Ten];
                                row["Com11"] = newComissions[ProductFormulaFlag.Eleven]; row["Com12"] = newComissions[ProductFormulaFlag.Twelve];
                                dt.Rows.Add(row);
                            }
                            else
                            {
                                // A calculation error is raised as an exception so that the catch
                                // below records this product and moves on to the next one.
                                throw new Exception("Error getting new prices");
                            }
                        }
                        else
                        {
                            // Manual prices flag every level as changed, so every LastPriceChange
                            // date is set, even where the new price equals the old one.
                            DataRow row = dt.NewRow();
                            row["PriceListSeqNum"] = par.PriceListSeqNum;
                            row["P1Changed"] = true;
                            row["P1"] = inNewPrices[ProductFormulaFlag.One];
                            row["P2Changed"] = true;
                            row["P2"] = inNewPrices[ProductFormulaFlag.Two];
                            row["P3Changed"] = true;
                            row["P3"] = inNewPrices[ProductFormulaFlag.Three];
                            row["P4Changed"] = true;
                            row["P4"] = inNewPrices[ProductFormulaFlag.Four];
                            row["P5Changed"] = true;
                            row["P5"] = inNewPrices[ProductFormulaFlag.Five];
                            row["P6Changed"] = true;
                            row["P6"] = inNewPrices[ProductFormulaFlag.Six];
                            row["P7Changed"] = true;
                            row["P7"] = inNewPrices[ProductFormulaFlag.Seven];
                            row["P8Changed"] = true;
                            row["P8"] = inNewPrices[ProductFormulaFlag.Eight];
                            row["P9Changed"] = true;
                            row["P9"] = inNewPrices[ProductFormulaFlag.Nine];
                            row["P10Changed"] = true;
                            row["P10"] = inNewPrices[ProductFormulaFlag.Ten];
                            row["P11Changed"] = true;
                            row["P11"] = inNewPrices[ProductFormulaFlag.Eleven];
                            row["P12Changed"] = true;
                            row["P12"] = inNewPrices[ProductFormulaFlag.Twelve];
                            row["SRPChanged"] = true;
                            row["SRP"] = inNewPrices[ProductFormulaFlag.SRP];
                            if (par.ChangeMeasureProduct == 1)
                                row["ChangeMeasureProduct"] = 3;
                            else
                                row["ChangeMeasureProduct"] = par.ChangeMeasureProduct;
                            // No cost was used for manual prices, so 0 goes into CostUsed and
                            // RollCostUsed and from there into LastCostUsed and LastRollCostUsed.
                            row["CostUsed"] = 0;
                            row["RollCostUsed"] = 0;
                            row["Com1"] = newComissions[ProductFormulaFlag.One]; row["Com2"] = newComissions[ProductFormulaFlag.Two];
                            row["Com3"] = newComissions[ProductFormulaFlag.Three]; row["Com4"] = newComissions[ProductFormulaFlag.Four];
                            row["Com5"] = newComissions[ProductFormulaFlag.Five]; row["Com6"] = newComissions[ProductFormulaFlag.Six];
                            row["Com7"] = newComissions[ProductFormulaFlag.Seven]; row["Com8"] = newComissions[ProductFormulaFlag.Eight];
                            row["Com9"] = newComissions[ProductFormulaFlag.Nine]; row["Com10"] = newComissions[ProductFormulaFlag.Ten];
                            row["Com11"] = newComissions[ProductFormulaFlag.Eleven]; row["Com12"] = newComissions[ProductFormulaFlag.Twelve];
                            dt.Rows.Add(row);
                        }
                    }
                    catch (Exception e)
                    {
                        // The exception text is kept with the sequence number, and continue moves
                        // to the next product. The error result itself is added once, after the
                        // loop.
                        problemCodes.Append($"Error inserting to data table: {par.PriceListSeqNum} : {e}");
                        anyErrorsOccured = true;
                        continue;
                    }
                }
            }
            else
            {
                foreach (PriceCalculationParameters par in priceCalculations)
                {
                    // Reset for each product. It decides whether this product's row is added at
                    // all.
                    bool changedSomething = false;
                    try
                    {
                        if (!skipPriceCalculation)
                        {
                            var answer = GetNewPrices(par);
                            if (!answer.Item1.IsError)
                            {
                                PriceCalculationResponse priceResponse = answer.Item2;
                                DataRow row = dt.NewRow();
                                row["PriceListSeqNum"] = par.PriceListSeqNum;
                                if (par.Prices[PriceType.Price1].Price != priceResponse.UpdatedPrices[PriceType.Price1])
                                {
                                    changedSomething = true;
                                    row["P1Changed"] = true;
                                    row["P1"] = priceResponse.UpdatedPrices[PriceType.Price1];
                                }
                                else
                                {
                                    row["P1Changed"] = false;
                                    row["P1"] = par.Prices[PriceType.Price1].Price;
                                }
                                if (par.Prices[PriceType.Price2].Price != priceResponse.UpdatedPrices[PriceType.Price2])
                                {
                                    changedSomething = true;
                                    row["P2Changed"] = true;
                                    row["P2"] = priceResponse.UpdatedPrices[PriceType.Price2];
                                }
                                else
                                {
                                    row["P2Changed"] = false;
                                    row["P2"] = par.Prices[PriceType.Price2].Price;
                                }
                                if (par.Prices[PriceType.Price3].Price != priceResponse.UpdatedPrices[PriceType.Price3])
                                {
                                    changedSomething = true;
                                    row["P3Changed"] = true;
                                    row["P3"] = priceResponse.UpdatedPrices[PriceType.Price3];
                                }
                                else
                                {
                                    row["P3Changed"] = false;
                                    row["P3"] = par.Prices[PriceType.Price3].Price;
                                }
                                if (par.Prices[PriceType.Price4].Price != priceResponse.UpdatedPrices[PriceType.Price4])
                                {
                                    changedSomething = true;
                                    row["P4Changed"] = true;
                                    row["P4"] = priceResponse.UpdatedPrices[PriceType.Price4];
                                }
                                else
                                {
                                    row["P4Changed"] = false;
                                    row["P4"] = par.Prices[PriceType.Price4].Price;
                                }
                                if (par.Prices[PriceType.Price5].Price != priceResponse.UpdatedPrices[PriceType.Price5])
                                {
                                    changedSomething = true;
                                    row["P5Changed"] = true;
                                    row["P5"] = priceResponse.UpdatedPrices[PriceType.Price5];
                                }
                                else
                                {
                                    row["P5Changed"] = false;
                                    row["P5"] = par.Prices[PriceType.Price5].Price;
                                }
                                if (par.Prices[PriceType.Price6].Price != priceResponse.UpdatedPrices[PriceType.Price6])
                                {
                                    changedSomething = true;
                                    row["P6Changed"] = true;
                                    row["P6"] = priceResponse.UpdatedPrices[PriceType.Price6];
                                }
                                else
                                {
                                    row["P6Changed"] = false;
                                    row["P6"] = par.Prices[PriceType.Price6].Price;
                                }
                                if (par.Prices[PriceType.Price7].Price != priceResponse.UpdatedPrices[PriceType.Price7])
                                {
                                    changedSomething = true;
                                    row["P7Changed"] = true;
                                    row["P7"] = priceResponse.UpdatedPrices[PriceType.Price7];
                                }
                                else
                                {
                                    row["P7Changed"] = false;
                                    row["P7"] = par.Prices[PriceType.Price7].Price;
                                }
                                if (par.Prices[PriceType.Price8].Price != priceResponse.UpdatedPrices[PriceType.Price8])
                                {
                                    changedSomething = true;
                                    row["P8Changed"] = true;
                                    row["P8"] = priceResponse.UpdatedPrices[PriceType.Price8];
                                }
                                else
                                {
                                    row["P8Changed"] = false;
                                    row["P8"] = par.Prices[PriceType.Price8].Price;
                                }
                                if (par.Prices[PriceType.Price9].Price != priceResponse.UpdatedPrices[PriceType.Price9])
                                {
                                    changedSomething = true;
                                    row["P9Changed"] = true;
                                    row["P9"] = priceResponse.UpdatedPrices[PriceType.Price9];
                                }
                                else
                                {
                                    row["P9Changed"] = false;
                                    row["P9"] = par.Prices[PriceType.Price9].Price;
                                }
                                if (par.Prices[PriceType.Price10].Price != priceResponse.UpdatedPrices[PriceType.Price10])
                                {
                                    changedSomething = true;
                                    row["P10Changed"] = true;
                                    row["P10"] = priceResponse.UpdatedPrices[PriceType.Price10];
                                }
                                else
                                {
                                    row["P10Changed"] = false;
                                    row["P10"] = par.Prices[PriceType.Price10].Price;
                                }
                                if (par.Prices[PriceType.Price11].Price != priceResponse.UpdatedPrices[PriceType.Price11])
                                {
                                    changedSomething = true;
                                    row["P11Changed"] = true;
                                    row["P11"] = priceResponse.UpdatedPrices[PriceType.Price11];
                                }
                                else
                                {
                                    row["P11Changed"] = false;
                                    row["P11"] = par.Prices[PriceType.Price11].Price;
                                }
                                if (par.Prices[PriceType.Price12].Price != priceResponse.UpdatedPrices[PriceType.Price12])
                                {
                                    changedSomething = true;
                                    row["P12Changed"] = true;
                                    row["P12"] = priceResponse.UpdatedPrices[PriceType.Price12];
                                }
                                else
                                {
                                    row["P12Changed"] = false;
                                    row["P12"] = par.Prices[PriceType.Price12].Price;
                                }
                                if (par.Prices[PriceType.SRP].Price != priceResponse.UpdatedPrices[PriceType.SRP])
                                {
                                    changedSomething = true;
                                    row["SRPChanged"] = true;
                                    row["SRP"] = priceResponse.UpdatedPrices[PriceType.SRP];
                                }
                                else
                                {
                                    row["SRPChanged"] = false;
                                    row["SRP"] = par.Prices[PriceType.SRP].Price;
                                }
                                if (par.ChangeMeasureProduct == 1)
                                    row["ChangeMeasureProduct"] = 3;
                                else
                                    row["ChangeMeasureProduct"] = par.ChangeMeasureProduct;
                                // A product whose levels all calculate to their stored prices gets
                                // no row, so its costs, dates and MeasureProduct in PriceList stay
                                // as they were. For example, if one level differs, a full row is
                                // added with only that level flagged.
                                if (changedSomething)
                                {
                                    row["CostUsed"] = par.CutCost;
                                    row["RollCostUsed"] = par.RollCost;
                                    dt.Rows.Add(row);
                                }
                            }
                            else
                            {
                                throw new Exception("Error getting new prices");
                            }

                        }
                        else
                        {
                            DataRow row = dt.NewRow();
                            row["PriceListSeqNum"] = par.PriceListSeqNum;
                            row["P1Changed"] = true;
                            row["P1"] = inNewPrices[ProductFormulaFlag.One];
                            row["P2Changed"] = true;
                            row["P2"] = inNewPrices[ProductFormulaFlag.Two];
                            row["P3Changed"] = true;
                            row["P3"] = inNewPrices[ProductFormulaFlag.Three];
                            row["P4Changed"] = true;
                            row["P4"] = inNewPrices[ProductFormulaFlag.Four];
                            row["P5Changed"] = true;
                            row["P5"] = inNewPrices[ProductFormulaFlag.Five];
                            row["P6Changed"] = true;
                            row["P6"] = inNewPrices[ProductFormulaFlag.Six];
                            row["P7Changed"] = true;
                            row["P7"] = inNewPrices[ProductFormulaFlag.Seven];
                            row["P8Changed"] = true;
                            row["P8"] = inNewPrices[ProductFormulaFlag.Eight];
                            row["P9Changed"] = true;
                            row["P9"] = inNewPrices[ProductFormulaFlag.Nine];
                            row["P10Changed"] = true;
                            row["P10"] = inNewPrices[ProductFormulaFlag.Ten];
                            row["P11Changed"] = true;
                            row["P11"] = inNewPrices[ProductFormulaFlag.Eleven];
                            row["P12Changed"] = true;
                            row["P12"] = inNewPrices[ProductFormulaFlag.Twelve];
                            row["SRPChanged"] = true;
                            row["SRP"] = inNewPrices[ProductFormulaFlag.SRP];
                            if (par.ChangeMeasureProduct == 1)
                                row["ChangeMeasureProduct"] = 3;
                            else
                                row["ChangeMeasureProduct"] = par.ChangeMeasureProduct;
                            row["CostUsed"] = 0;
                            row["RollCostUsed"] = 0;
                            dt.Rows.Add(row);
                        }

                    }
                    catch (Exception e)
                    {
                        problemCodes.Append($"Error inserting to data table: {par.PriceListSeqNum} : {e}");
                        anyErrorsOccured = true;
                        continue;
                    }
                }
            }
            // Any product failure adds one error result, and both callers then skip the copy and
            // the update. The per-product details go only to the log.
            if (anyErrorsOccured)
            {
                ret.AddResult("PopulatePriceChangeDataTable", " An error occured during price calculation and insertion to data table" );
                LOG.Error("An error occured during price calculation and insertion to data table: {0}", problemCodes.ToString());
            }
            return (dt, ret);
        }

        /// <summary>
        /// Data table will be inserted to temp table. From here, the temp table will be used to update the PriceList.
        /// </summary>
        /// <param name="dt">Data that will be inserted into the temp table.</param>
        private static OperationResponseList BulkInsertToTempTable(DataTable dt, bool editCommissions = false, bool editFormulas = false)
        {
            OperationResponseList ret = new OperationResponseList(ModelOperation.Insert, false, "PriceChange");

            // The command from DbLogon is used only for its connection and transaction; its text
            // is never set.
            using (SqlCommand cmd = DbLogon.SqlCommand)
            {
                SqlBulkCopyOptions options;
                SqlTransaction transaction;

                // When the command from DbLogon carries a transaction, the copy joins it and
                // commits or rolls back together with that transaction.
                if (cmd.Transaction != null)
                {
                    options = SqlBulkCopyOptions.Default;
                    transaction = cmd.Transaction;
                }
                else
                {
                    // Otherwise the copy runs in its own transaction. With the default batch size
                    // all rows go as one batch, so a failure leaves none of them in the table.
                    options = SqlBulkCopyOptions.UseInternalTransaction;
                    transaction = null;
                }

                using (SqlBulkCopy bulkCopy = new SqlBulkCopy(cmd.Connection, options, transaction))
                {
                    // The destination name is fixed and does not depend on the tableName the
                    // callers use elsewhere, so both must stay PriceUpdateTable.
                    bulkCopy.DestinationTableName = "PriceUpdateTable";


                    // With explicit mappings only the mapped columns are copied, and destination
                    // columns left unmapped get NULL. Source names must match the DataTable's
                    // columns, or WriteToServer fails.
                    bulkCopy.ColumnMappings.Add(new SqlBulkCopyColumnMapping("PriceListSeqNum", "PricelistSeqNum"));
                    bulkCopy.ColumnMappings.Add(new SqlBulkCopyColumnMapping("P1Changed", "P1C"));
                    bulkCopy.ColumnMappings.Add(new SqlBulkCopyColumnMapping("P2Changed", "P2C"));
                    bulkCopy.ColumnMappings.Add(new SqlBulkCopyColumnMapping("P3Changed", "P3C"));
                    bulkCopy.ColumnMappings.Add(new SqlBulkCopyColumnMapping("P4Changed", "P4C"));
                    bulkCopy.ColumnMappings.Add(new SqlBulkCopyColumnMapping("P5Changed", "P5C"));
                    bulkCopy.ColumnMappings.Add(new SqlBulkCopyColumnMapping("P6Changed", "P6C"));
                    bulkCopy.ColumnMappings.Add(new SqlBulkCopyColumnMapping("P7Changed", "P7C"));
                    bulkCopy.ColumnMappings.Add(new SqlBulkCopyColumnMapping("P8Changed", "P8C"));
                    bulkCopy.ColumnMappings.Add(new SqlBulkCopyColumnMapping("P9Changed", "P9C"));
                    bulkCopy.ColumnMappings.Add(new SqlBulkCopyColumnMapping("P10Changed", "P10C"));
                    bulkCopy.ColumnMappings.Add(new SqlBulkCopyColumnMapping("P11Changed", "P11C"));
                    bulkCopy.ColumnMappings.Add(new SqlBulkCopyColumnMapping("P12Changed", "P12C"));
                    bulkCopy.ColumnMappings.Add(new SqlBulkCopyColumnMapping("SRPChanged", "PSRPC"));
                    bulkCopy.ColumnMappings.Add(new SqlBulkCopyColumnMapping("P1", "P1"));
                    bulkCopy.ColumnMappings.Add(new SqlBulkCopyColumnMapping("P2", "P2"));
                    bulkCopy.ColumnMappings.Add(new SqlBulkCopyColumnMapping("P3", "P3"));
                    bulkCopy.ColumnMappings.Add(new SqlBulkCopyColumnMapping("P4", "P4"));
                    bulkCopy.ColumnMappings.Add(new SqlBulkCopyColumnMapping("P5", "P5"));
                    bulkCopy.ColumnMappings.Add(new SqlBulkCopyColumnMapping("P6", "P6"));
                    bulkCopy.ColumnMappings.Add(new SqlBulkCopyColumnMapping("P7", "P7"));
                    bulkCopy.ColumnMappings.Add(new SqlBulkCopyColumnMapping("P8", "P8"));
                    bulkCopy.ColumnMappings.Add(new SqlBulkCopyColumnMapping("P9", "P9"));
                    bulkCopy.ColumnMappings.Add(new SqlBulkCopyColumnMapping("P10", "P10"));
                    bulkCopy.ColumnMappings.Add(new SqlBulkCopyColumnMapping("P11", "P11"));
                    bulkCopy.ColumnMappings.Add(new SqlBulkCopyColumnMapping("P12", "P12"));
                    bulkCopy.ColumnMappings.Add(new SqlBulkCopyColumnMapping("SRP", "SRP"));
                    bulkCopy.ColumnMappings.Add(new SqlBulkCopyColumnMapping("CostUsed", "CostUsed"));
                    bulkCopy.ColumnMappings.Add(new SqlBulkCopyColumnMapping("RollCostUsed", "RollCostUsed"));
                    // The DataTable's ChangeMeasureProduct goes into MeasureProduct, which the
                    // update statements copy into PriceList.MeasureProduct.
                    bulkCopy.ColumnMappings.Add(new SqlBulkCopyColumnMapping("ChangeMeasureProduct", "MeasureProduct"));
                    // editCommissions requires Com1 to Com12 in the DataTable, which
                    // AddComColsToDataTable provides.
                    if (editCommissions)
                    {
                        bulkCopy.ColumnMappings.Add(new SqlBulkCopyColumnMapping("Com1", "Com1"));
                        bulkCopy.ColumnMappings.Add(new SqlBulkCopyColumnMapping("Com2", "Com2"));
                        bulkCopy.ColumnMappings.Add(new SqlBulkCopyColumnMapping("Com3", "Com3"));
                        bulkCopy.ColumnMappings.Add(new SqlBulkCopyColumnMapping("Com4", "Com4"));
                        bulkCopy.ColumnMappings.Add(new SqlBulkCopyColumnMapping("Com5", "Com5"));
                        bulkCopy.ColumnMappings.Add(new SqlBulkCopyColumnMapping("Com6", "Com6"));
                        bulkCopy.ColumnMappings.Add(new SqlBulkCopyColumnMapping("Com7", "Com7"));
                        bulkCopy.ColumnMappings.Add(new SqlBulkCopyColumnMapping("Com8", "Com8"));
                        bulkCopy.ColumnMappings.Add(new SqlBulkCopyColumnMapping("Com9", "Com9"));
                        bulkCopy.ColumnMappings.Add(new SqlBulkCopyColumnMapping("Com10", "Com10"));
                        bulkCopy.ColumnMappings.Add(new SqlBulkCopyColumnMapping("Com11", "Com11"));
                        bulkCopy.ColumnMappings.Add(new SqlBulkCopyColumnMapping("Com12", "Com12"));
                    }
                    // editFormulas requires the Form columns added by AddFormulaColsToDataTable.
                    // Formulas longer than 50 characters do not fit the temp table's varchar(50)
                    // columns.
                    if (editFormulas)
                    {
                        bulkCopy.ColumnMappings.Add(new SqlBulkCopyColumnMapping("Form1", "Form1"));
                        bulkCopy.ColumnMappings.Add(new SqlBulkCopyColumnMapping("Form2", "Form2"));
                        bulkCopy.ColumnMappings.Add(new SqlBulkCopyColumnMapping("Form3", "Form3"));
                        bulkCopy.ColumnMappings.Add(new SqlBulkCopyColumnMapping("Form4", "Form4"));
                        bulkCopy.ColumnMappings.Add(new SqlBulkCopyColumnMapping("Form5", "Form5"));
                        bulkCopy.ColumnMappings.Add(new SqlBulkCopyColumnMapping("Form6", "Form6"));
                        bulkCopy.ColumnMappings.Add(new SqlBulkCopyColumnMapping("Form7", "Form7"));
                        bulkCopy.ColumnMappings.Add(new SqlBulkCopyColumnMapping("Form8", "Form8"));
                        bulkCopy.ColumnMappings.Add(new SqlBulkCopyColumnMapping("Form9", "Form9"));
                        bulkCopy.ColumnMappings.Add(new SqlBulkCopyColumnMapping("Form10", "Form10"));
                        bulkCopy.ColumnMappings.Add(new SqlBulkCopyColumnMapping("Form11", "Form11"));
                        bulkCopy.ColumnMappings.Add(new SqlBulkCopyColumnMapping("Form12", "Form12"));
                        bulkCopy.ColumnMappings.Add(new SqlBulkCopyColumnMapping("FormSRP", "FormSRP"));
                    }
                    try
                    {
                        // A copy failure becomes an error result, which the callers check before
                        // running their update.
                        bulkCopy.WriteToServer(dt);
                    }
                    catch (Exception ex)
                    {
                        ret.AddResult("BulkInsertToTempTable", "Error writing from DataTable to Temp Table.");
                        LOG.Error(ex, "Error writing from DataTable to Temp Table");
                    }
                }
            }
            return ret;
        }

        /// <summary>
        /// Iterates through the price levels of a product and calculates those that have a formula using the CalculatePrice class.
        /// </summary>
        /// <param name="priceCalcParams">These are the parameters of each product we are changing the prices of.</param>
        /// <returns>Error list if we accumulated any errors, as well as the new list of prices.</returns>
        private static (OperationResponseList, PriceCalculationResponse) GetNewPrices(PriceCalculationParameters priceCalcParams)
        {
            bool needsToKillReponse = false;
            OperationResponseList orlAll = new OperationResponseList(ModelOperation.Get, false, "PriceChange");
            PriceCalculationResponse response = new PriceCalculationResponse();
            response.PLSeqNum = priceCalcParams.PriceListSeqNum;

            // Every level in Prices is visited. Levels with a blank or whitespace-only formula
            // keep the price that was read.
            foreach (var price in priceCalcParams.Prices.Values)
            {
                double newPrice = price.Price;
                if (!string.IsNullOrWhiteSpace(price.Formula))
                {
                    // Calculate receives the whole parameter set together with the level type and
                    // returns its own error list alongside the price.
                    var orlAndResult = CalculatePrice.Calculate(priceCalcParams, price.PriceType);
                    if (!orlAndResult.Item1.IsError)
                    {
                        newPrice = orlAndResult.Item2;
                    }
                    else
                    {
                        // A failed level does not stop the loop. The remaining levels are still
                        // calculated, so all of their errors are collected.
                        needsToKillReponse = true;
                        orlAll.AddResults(orlAndResult.Item1);
                    }
                }
                // Every level is added to UpdatedPrices, including those without a formula, so
                // callers can index any PriceType. The level itself keeps the price read, which
                // callers compare the new one with.
                response.UpdatedPrices.Add(price.PriceType, newPrice);
            }
            // If any level failed, the response is discarded and null is returned together with
            // the errors. Callers test Item1.IsError before using Item2.
            if (needsToKillReponse)
            {
                response = null;
            }
            return (orlAll, response);
        }

        /// <summary>
        /// Stores the price history of the products when the store price history setting is turned on.
        /// </summary>
        private static OperationResponseList StorePriceHistory()
        {
            OperationResponseList ret = new OperationResponseList(ModelOperation.Save, false, "PriceChange");
            bool storeProdPrcHist = false;

            using (SqlCommand command = DbLogon.SqlCommand)
            {
                // Reads the StorePriceHist setting from the PRODUCTS configuration. Only the first
                // row returned is used.
                command.CommandText = "Select ParameterValue From [dbo].[UserPrivateSetting] WHERE ConfigStore = 'PRODUCTS' AND ParameterType = 'Configuration' AND Parameter = 'StorePriceHist'";

                try
                {
                    using (SqlDataReader reader = command.ExecuteReader())
                    {
                        // No row, or any value other than the text "1", leaves history off. A NULL
                        // or non-string value makes GetString throw, and that is reported as a
                        // read error.
                        if (reader.Read())
                        {
                            if (reader.GetString(0) == "1")
                            {
                                storeProdPrcHist = true;
                            }
                        }
                    }
                }
                catch (Exception e)
                {
                    ret.AddResult("StorePriceHistory", "Error reading store price history setting value. ");
                    LOG.Error(e, "Error reading store price history setting value");
                }

                // The same command is reused after the reader has been disposed, with its type
                // switched to stored procedure.
                if (storeProdPrcHist)
                {
                    command.CommandType = CommandType.StoredProcedure;
                    command.CommandText = "EDC_StoreProdPriceHistory";
                    // 0 is passed as @inSeqNum, and the procedure runs once for the whole update,
                    // not once per product.
                    SqlHelper.AddWithValue(command, "@inSeqNum", 0);
                    try
                    {
                        command.ExecuteNonQuery();
                    }
                    catch (Exception e)
                    {
                        ret.AddResult("StorePriceHistory", "Error storing price history. ");
                        LOG.Error(e, "Error storing price history");
                    }
                }

            }
            return ret;
        }

        /// <summary>
        /// helper function, adds new formula columns to the PriceUpdateTable for edit formula/commissions.
        /// </summary>
        private static DataTable AddFormulaColsToDataTable(DataTable ret)
        {
            // Adds the Form columns to the given table and returns that same instance, so the
            // caller's reassignment still refers to the same table.
            ret.Columns.Add(new DataColumn("Form1", typeof(string)));
            ret.Columns.Add(new DataColumn("Form2", typeof(string)));
            ret.Columns.Add(new DataColumn("Form3", typeof(string)));
            ret.Columns.Add(new DataColumn("Form4", typeof(string)));
            ret.Columns.Add(new DataColumn("Form5", typeof(string)));
            ret.Columns.Add(new DataColumn("Form6", typeof(string)));
            ret.Columns.Add(new DataColumn("Form7", typeof(string)));
            ret.Columns.Add(new DataColumn("Form8", typeof(string)));
            ret.Columns.Add(new DataColumn("Form9", typeof(string)));
            ret.Columns.Add(new DataColumn("Form10", typeof(string)));
            ret.Columns.Add(new DataColumn("Form11", typeof(string)));
            ret.Columns.Add(new DataColumn("Form12", typeof(string)));
            ret.Columns.Add(new DataColumn("FormSRP", typeof(string)));
            return ret;
        }

        /// <summary>
        /// helper function, adds new commissions columns to the PriceUpdateTable for edit formula/commissions.
        /// </summary>
        private static DataTable AddComColsToDataTable(DataTable ret)
        {
            // Same pattern for commissions: Double columns are added to the passed table, which is
            // then returned.
            ret.Columns.Add(new DataColumn("Com1", typeof(Double)));
            ret.Columns.Add(new DataColumn("Com2", typeof(Double)));
            ret.Columns.Add(new DataColumn("Com3", typeof(Double)));
            ret.Columns.Add(new DataColumn("Com4", typeof(Double)));
            ret.Columns.Add(new DataColumn("Com5", typeof(Double)));
            ret.Columns.Add(new DataColumn("Com6", typeof(Double)));
            ret.Columns.Add(new DataColumn("Com7", typeof(Double)));
            ret.Columns.Add(new DataColumn("Com8", typeof(Double)));
            ret.Columns.Add(new DataColumn("Com9", typeof(Double)));
            ret.Columns.Add(new DataColumn("Com10", typeof(Double)));
            ret.Columns.Add(new DataColumn("Com11", typeof(Double)));
            ret.Columns.Add(new DataColumn("Com12", typeof(Double)));
            return ret;
        }

        /// <summary>
        /// helper function, creates a data table that includes all necessary fields for a pricelist change
        /// </summary>
        private static DataTable CreateDataTable()
        {
            // Each row holds the prices, change flags, costs and MeasureProduct for one product.
            // The column order differs from the temp table, but the bulk copy maps columns by
            // name. Form and Com columns are added separately when needed.
            DataTable ret = new DataTable
            {
                Columns = {new DataColumn("PriceListSeqNum", typeof(int)), new DataColumn("P1Changed", typeof(bool)),
                                   new DataColumn("P1", typeof(double)), new DataColumn("P2Changed", typeof(bool)), new DataColumn("P2", typeof(double)),
                                   new DataColumn("P3Changed", typeof(bool)), new DataColumn("P3", typeof(double)), new DataColumn("P4Changed", typeof(bool)),
                                   new DataColumn("P4", typeof(double)), new DataColumn("P5Changed", typeof(bool)), new DataColumn("P5", typeof(double)),
                                   new DataColumn("P6Changed", typeof(bool)), new DataColumn("P6", typeof(double)), new DataColumn("P7Changed", typeof(bool)),
                                   new DataColumn("P7", typeof(double)), new DataColumn("P8Changed", typeof(bool)), new DataColumn("P8", typeof(double)),
                                   new DataColumn("P9Changed", typeof(bool)), new DataColumn("P9", typeof(double)), new DataColumn("P10Changed", typeof(bool)),
                                   new DataColumn("P10", typeof(double)), new DataColumn("P11Changed", typeof(bool)), new DataColumn("P11", typeof(double)),
                                   new DataColumn("P12Changed", typeof(bool)), new DataColumn("P12", typeof(double)), new DataColumn("SRPChanged", typeof(bool)),
                                   new DataColumn("SRP", typeof(double)), new DataColumn("RollCostUsed", typeof(double)), new DataColumn("CostUsed", typeof(double)),
                                   new DataColumn("ChangeMeasureProduct", typeof(int))}
            };
            return ret;
        }
    }
}
