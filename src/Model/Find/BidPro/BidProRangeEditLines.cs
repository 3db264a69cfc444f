/*
 * Applies one bulk edit to estimate detail rows in JeDtlWin that match a search filter, or returns
 * the SQL text such an edit would use. A caller fills the edit settings, either property by
 * property or from a RangeEditFromClarion, and then calls one of the Process methods; IsPreview
 * routes to PreviewSQL, otherwise the update runs through ExecuteRangeEditUpdate. Each
 * SQL-producing method takes a fresh command from DbLogon, gives it to FindFilter, adds parameters
 * for the extra conditions and the new values, sets a head clause on the shared FROM/join text,
 * lets FindFilter.BuildFilter extend it, and appends the extra conditions through
 * CombineWhereClause. FieldToChange selects the column set, and each Assign method must add
 * exactly the parameter names that its Build partner writes into the text. EditLines assembles
 * similar statements with the values written inline instead of as parameters.
 */
using Zenlavo.BusinessLogic.BidPro;
using Zenlavo.Database;
using Zenlavo.Model.Common;
using Zenlavo.Model.Composite;
using Zenlavo.Model.Flags;
using Zenlavo.Utility;
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Threading.Tasks;

namespace Zenlavo.Model.Find.BidPro
{
    /// <summary>
    /// Holds the settings of one range edit (which column, old and new values, the
    /// match-only-originals switch and the filter) and turns them into SQL. Every SQL method
    /// replaces FindFilter.SqlCommand with its own command, so two calls running at once on one
    /// instance would share that property and its parameters.
    /// </summary>
    public class BidProRangeEditLines
    {
        /// <summary>
        /// Named after the class's full name; ExecuteRangeEditUpdate writes the finished update
        /// text here before it runs.
        /// </summary>
        private static readonly NLog.Logger LOG = NLog.LogManager.GetLogger(typeof(BidProRangeEditLines).FullName);

        /// <summary>
        /// Head clause for the estimate lookup. Distinct makes each header SeqNum appear once even
        /// when several of its detail lines match; for example, five matching lines spread over two
        /// estimates yield two numbers.
        /// </summary>
        private static string SqlSelectSeqnum = "Select Distinct([JeHdrWin].[SeqNum]) ";
        /// <summary>
        /// Joins each detail line to its header on both estnum and subnum, so header columns can be
        /// tested by the filter while the update still changes only JeDtlWin rows. The leading and
        /// trailing spaces keep tokens apart when this text is glued between a head clause and
        /// FindFilter's text.
        /// </summary>
        private static string SQLFromClause = " FROM JeDtlWin join JeHdrWin on [JeDtlWin].[estnum] = [JeHdrWin].[estnum] and [JeDtlWin].[subnum] = [JeHdrWin].[subnum] ";

        private int _divideByNine;

        /// <summary>
        /// Starts every string at empty and every number at zero, so a default instance hands no
        /// null to SqlEscape or the parameter helpers. FieldToChange starts at Unknown, for which
        /// BuildUpdateStatement and BuildAdditionalWhereStatement both return empty text.
        /// </summary>
        public BidProRangeEditLines()
        {
            FindFilter = new BidProRangeEditFind();
            FieldToChange = BidProRangeEditLine.Unknown;
            OriginalNumeric = 0;
            NewNumeric = 0;
            OriginalString = "";
            NewString = "";
            OriginalProductCode = "";
            NewProductCode = "";
            OriginalStyle = "";
            NewStyle = "";
            OriginalItemNumber = "";
            NewItemNumber = "";
            OriginalColor = "";
            NewColor = "";
            OriginalSupplier = "";
            NewSupplier = "";
            OriginalSerialNumber = "";
            NewSerialNumber = "";
            OriginalUnits = "";
            NewUnits = "";
            OriginalStore = 0;
            NewStore = 0;
            RollValueOriginal = 0;
            RollValueNew = 0;
            ItemValueOriginal = 0;
            ItemValueNew = 0;
            OriginalPriceListSeqNum = 0;
            OriginalColorSeqNum = 0;
            NewPriceListSeqNum = 0;
            NewColorSeqNum = 0;
            OnlyFor = false;
            IsPreview = false;
            ShouldRetotal = false;
            _divideByNine = 9;
        }

        /// <summary>
        /// Chains to the default constructor first, so the divisor and FindFilter exist before the
        /// input is copied. The numbered string slots map by position: slot 1 feeds both the
        /// generic string and the product code, slots 2 to 7 feed style, item number, color,
        /// supplier, serial number and units, and slot 8 is converted to a store number with 0
        /// passed as the fallback argument.
        /// </summary>
        public BidProRangeEditLines(RangeEditFromClarion inParams) : this()
        {
            FieldToChange = inParams.EditLineType;
            OriginalNumeric = inParams.ORIGINALNUMBERIC;
            NewNumeric = inParams.NEWNUMBERIC;
            OriginalString = inParams.ORIGINALSTRING1;
            NewString = inParams.NEWSTRING1;
            RollValueOriginal = inParams.RollValueOrginal;
            RollValueNew = inParams.RollValueNew;
            ItemValueOriginal = inParams.ItemValueOriginal;
            ItemValueNew = inParams.ItemValueNew;
            OriginalProductCode = inParams.ORIGINALSTRING1;
            OriginalStyle = inParams.ORIGINALSTRING2;
            OriginalItemNumber = inParams.ORIGINALSTRING3;
            OriginalColor = inParams.ORIGINALSTRING4;
            OriginalSupplier = inParams.ORIGINALSTRING5;
            OriginalSerialNumber = inParams.ORIGINALSTRING6;
            OriginalUnits = inParams.ORIGINALSTRING7;
            OriginalStore = Utilities.ConvertType(inParams.ORIGINALSTRING8, 0);
            OriginalPriceListSeqNum = inParams.ORIGINALPRICELISTSEQNUM;
            OriginalColorSeqNum = inParams.ORIGINALCOLORSEQNUM;
            NewProductCode = inParams.NEWSTRING1;
            NewStyle = inParams.NEWSTRING2;
            NewItemNumber = inParams.NEWSTRING3;
            NewColor = inParams.NEWSTRING4;
            NewSupplier = inParams.NEWSTRING5;
            NewSerialNumber = inParams.NEWSTRING6;
            NewUnits = inParams.NEWSTRING7;
            NewStore = Utilities.ConvertType(inParams.NEWSTRING8, 0);
            NewPriceListSeqNum = inParams.NEWPRICELISTSEQNUM;
            NewColorSeqNum = inParams.NEWCOLORSEQNUM;
            OnlyFor = inParams.ONLYFOR;
            IsPreview = inParams.ISPREVIEW;
            ShouldRetotal = inParams.SHOULDRETOTAL;

            // The filter half of the input becomes FindFilter criteria; the begin and end dates
            // are combined into one ValueRange for the estimate date.
            FindFilter.EstimateNumbers = inParams.ESTIMATENUMBER;
            FindFilter.Customers = inParams.CUSTOMERNAME;
            FindFilter.Project = inParams.PROJECTNAME;
            FindFilter.Model = inParams.MODEL;
            FindFilter.Stores = inParams.STORES;
            FindFilter.ProductCodes = inParams.PRODUCTCODES;
            FindFilter.Styles = inParams.STYLE;
            FindFilter.ItemNumbers = inParams.ITEMNUMBER;
            FindFilter.Colors = inParams.COLOR;
            FindFilter.Areas = inParams.AREA;
            FindFilter.Suppliers = inParams.SUPPLIER;
            FindFilter.SerialNumbers = inParams.SERIALNUMBER;
            FindFilter.ExcludeContractPricing = inParams.EXCLUDEDCONTRACT;
            FindFilter.EstimateDate = new ValueRange<Zenlavo.Model.Types.Date>(inParams.EstimateBeginDate, inParams.EstimateEndDate);
        }

        /// <summary>
        /// Selects the column set that every builder and every Assign method switches on; with
        /// Unknown no update clause or extra condition is produced.
        /// </summary>
        public BidProRangeEditLine FieldToChange { get; set; }
        /// <summary>
        /// Supplies the base search; each SQL method sets its SqlCommand before calling BuildFilter
        /// on it.
        /// </summary>
        public BidProRangeEditFind FindFilter { get; set; }
        /// <summary>
        /// Old value compared when OnlyFor is set for width, length and gross-profit edits; the
        /// gross-profit comparison rounds the stored value to two places first.
        /// </summary>
        public double OriginalNumeric { get; set; }
        /// <summary>
        /// Value written directly for width, length and gross-profit edits; for quantity edits it
        /// is divided by the row's width to derive a new length.
        /// </summary>
        public double NewNumeric { get; set; }
        /// <summary>
        /// Old and new text for the Area, Supplier, User1 and User2 edits; the old text is compared
        /// only when OnlyFor is set.
        /// </summary>
        public string OriginalString { get; set; }
        public string NewString { get; set; }
        /// <summary>
        /// The product fields below are used only by FullProductInformation: the Original values
        /// always form match conditions, and the New values are written together in one SET clause.
        /// </summary>
        public string OriginalProductCode { get; set; }
        public string NewProductCode { get; set; }
        public string OriginalStyle { get; set; }
        public string NewStyle { get; set; }
        public string OriginalItemNumber { get; set; }
        public string NewItemNumber { get; set; }
        public string OriginalColor { get; set; }
        public string NewColor { get; set; }
        public string OriginalSupplier { get; set; }
        public string NewSupplier { get; set; }
        public string OriginalSerialNumber { get; set; }
        public string NewSerialNumber { get; set; }
        public string OriginalUnits { get; set; }
        public string NewUnits { get; set; }
        public int OriginalStore { get; set; }
        public int NewStore { get; set; }
        /// <summary>
        /// Each pair splits a value by row kind: rows whose Pr_Code compares at or below '02' get
        /// the Roll value and all other rows get the Item value, inside one CASE in the SQL.
        /// </summary>
        public double RollValueOriginal { get; set; }
        public double RollValueNew { get; set; }
        public double ItemValueOriginal { get; set; }
        public double ItemValueNew { get; set; }
        /// <summary>
        /// Map to ColorSequenceNumber and HeaSeqNum; the original pair is compared only when
        /// OriginalColorSeqNum is above zero, so zero matches rows with any sequence numbers.
        /// </summary>
        public int OriginalPriceListSeqNum { get; set; }
        public int OriginalColorSeqNum { get; set; }
        public int NewPriceListSeqNum { get; set; }
        public int NewColorSeqNum { get; set; }
        /// <summary>
        /// When true, rows are further restricted to those whose edited column still holds the
        /// original value, so one edit can change only a chosen old value instead of every filtered
        /// row.
        /// </summary>
        public bool OnlyFor { get; set; }
        /// <summary>
        /// When true, the Process methods return SQL text and change no data.
        /// </summary>
        public bool IsPreview { get; set; }
        /// <summary>
        /// When true, the affected estimates are looked up before the update so they can be
        /// retotaled afterwards.
        /// </summary>
        public bool ShouldRetotal { get; set; }



        /// <summary>
        /// Returns the lookup SQL text in preview. Otherwise it runs the estimate lookup when
        /// ShouldRetotal is set and then the update, and reports one of two fixed messages based on
        /// the update's row count; unlike ProcessRangeEditClarion, no estimate is retotaled here
        /// and no audit entry is written.
        /// </summary>
        public string ProcessRangeEdit()
        {
            string result = "";
            int rowsUpdated = 0;
            List<int> retotalList = new List<int>();
            if (IsPreview)
            {
                result = PreviewSQL();
            }
            else
            {
                if (ShouldRetotal)
                {
                    EstimatesToRetotal();
                }
                rowsUpdated = ExecuteRangeEditUpdate();
                // The count is detail rows changed, not estimates: three lines in two estimates
                // give three.
                if (rowsUpdated > 0)
                {
                    result = "Edits were successfully applied.";
                }
                else
                {
                    result = "No records were updated";
                }
            }
            return result;
        }

        /// <summary>
        /// Full sequence for a non-preview edit: look up affected estimates if asked, run the
        /// update, retotal those estimates if rows changed, choose the message, and write the audit
        /// entry.
        /// </summary>
        public string ProcessRangeEditClarion()
        {
            string result = "";
            List<int> retotalList = new List<int>();
            if (IsPreview)
            {
                result = PreviewSQL();
            }
            else
            {
                // The lookup must run before the update because the update can change the columns
                // its conditions test: with OnlyFor set, or for FullProductInformation, rows are
                // matched on their original values, so a lookup run afterwards would no longer
                // find them.
                if (ShouldRetotal)
                {
                    retotalList = EstimatesToRetotal();
                }

                int rowsUpdated = ExecuteRangeEditUpdate();

                // Retotaling needs all three conditions; for example, a lookup that found
                // estimates 4 and 7 followed by an update that changed no row skips it, since
                // nothing was edited.
                if (ShouldRetotal && retotalList.Count > 0 && rowsUpdated > 0)
                {
                    RetotalUpdatedEstimates(retotalList);
                }

                if (rowsUpdated > 0)
                {
                    result = "Edits were successfully applied.";
                }
                else
                {
                    result = "No records were updated";
                }
                // Written after every non-preview run, whether or not any row changed, and
                // receives the whole instance with all its settings.
                PostToAuditLog(this);
            }
            return result;
        }

        /// <summary>
        /// Returns text only: in preview the estimate lookup, otherwise the update statement that
        /// ExecuteRangeEditUpdate would run; nothing is executed or logged.
        /// </summary>
        public string ProcessRangeEditClarionReturnUpdateString()
        {
            if (IsPreview)
            {
                return PreviewSQL();
            }
            return ExecuteRangeEditTestShowSQL();
        }

        /// <summary>
        /// Runs the same filter and extra conditions as the update but with the Distinct SeqNum
        /// head, and returns the header SeqNum of each estimate that has at least one matching
        /// line; an empty list means no line matched.
        /// </summary>
        private List<int> EstimatesToRetotal()
        {
            List<int> list = new List<int>();

            using (SqlCommand sqlCommand = DbLogon.SqlCommand)
            {
                // Parameters for the extra conditions are added before the text is built, and the
                // head clause is set before BuildFilter, the same order the update uses, so the
                // lookup and the update are restricted by the same conditions.
                FindFilter.SqlCommand = sqlCommand;
                AssignAdditionalWhereVariables();
                string additionalWhereClause = BuildAdditionalWhereStatement(FieldToChange);
                FindFilter.SqlCommand.CommandText = SqlSelectSeqnum + SQLFromClause + " ";
                FindFilter.BuildFilter(false);
                FindFilter.SqlCommand.CommandText = CombineWhereClause(FindFilter.SqlCommand.CommandText, additionalWhereClause);
                using (SqlDataReader reader = FindFilter.SqlCommand.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        // GetInt32 requires SeqNum to come back as a 32-bit integer; any other
                        // column type makes the reader throw InvalidCastException.
                        list.Add(reader.GetInt32(0));
                    }
                }
            }

            return list;
        }

        /// <summary>
        /// Builds exactly the lookup that EstimatesToRetotal executes, but returns its dumped text
        /// instead of running it, so a preview shows which estimates a real run would touch.
        /// </summary>
        public string PreviewSQL()
        {
            string result = "";
            using (SqlCommand sqlCommand = DbLogon.SqlCommand)
            {
                FindFilter.SqlCommand = sqlCommand;
                AssignAdditionalWhereVariables();
                string additionalWhereClause = BuildAdditionalWhereStatement(FieldToChange);
                FindFilter.SqlCommand.CommandText = SqlSelectSeqnum + SQLFromClause + " ";
                FindFilter.BuildFilter(false);
                FindFilter.SqlCommand.CommandText = CombineWhereClause(FindFilter.SqlCommand.CommandText, additionalWhereClause);
                result = SqlHelper.DumpSqlCommand(FindFilter.SqlCommand, true);
            }
            return result;
        }

        /// <summary>
        /// Calls SQL that updates the JEDTLWIN field 
        /// </summary>
        /// <returns></returns>
        private int ExecuteRangeEditUpdate()
        {
            // Adds the where parameters first, then the new-value parameters and SET clause, then
            // the shared FROM/join, the filter and the extra conditions. The result has the form
            // UPDATE JeDtlWin SET ... FROM JeDtlWin join JeHdrWin ..., which lets header columns
            // appear in the conditions while only detail rows are written.
            int rowCount = 0;
            using (SqlCommand sqlCommand = DbLogon.SqlCommand)
            {
                FindFilter.SqlCommand = sqlCommand;
                AssignAdditionalWhereVariables();
                string additionalWhereClause = BuildAdditionalWhereStatement(FieldToChange);
                AssignUpdateVariables();
                string updateStatement = BuildUpdateStatement(FieldToChange);
                FindFilter.SqlCommand.CommandText = updateStatement + SQLFromClause + " ";
                FindFilter.BuildFilter(false);
                FindFilter.SqlCommand.CommandText = CombineWhereClause(FindFilter.SqlCommand.CommandText, additionalWhereClause);
                string dumpCommand = SqlHelper.DumpSqlCommand(FindFilter.SqlCommand, true);
                // Logged before execution, so the statement and the RollGoodUnits setting are on
                // record even if ExecuteNonQuery throws.
                LOG.Info(string.Format("RangeEdit SQL: {0} / RollUnits: {1}", dumpCommand, DbLogon.SystemConfiguration.CommonSettings.RollGoodUnits));
                // ExecuteNonQuery returns the number of rows the statement affected, which the
                // callers turn into their message.
                rowCount = FindFilter.SqlCommand.ExecuteNonQuery();
            }
            return rowCount;
        }

        /// <summary>
        /// Same build steps and order as ExecuteRangeEditUpdate, stopping before execution: it
        /// returns the dumped statement, writes nothing and logs nothing.
        /// </summary>
        private string ExecuteRangeEditTestShowSQL()
        {
            string sql = "";
            using (SqlCommand sqlCommand = DbLogon.SqlCommand)
            {
                FindFilter.SqlCommand = sqlCommand;
                AssignAdditionalWhereVariables();
                string additionalWhereClause = BuildAdditionalWhereStatement(FieldToChange);
                AssignUpdateVariables();
                string updateStatement = BuildUpdateStatement(FieldToChange);
                FindFilter.SqlCommand.CommandText = updateStatement + SQLFromClause + " ";
                FindFilter.BuildFilter(false);
                FindFilter.SqlCommand.CommandText = CombineWhereClause(FindFilter.SqlCommand.CommandText, additionalWhereClause);
                sql = SqlHelper.DumpSqlCommand(FindFilter.SqlCommand, true);
            }
            return sql;
        }

        /// <summary>
        /// Retotals the estimates in parallel, one task per SeqNum, so they finish in no set order;
        /// an exception in any task surfaces from Parallel.ForEach as an AggregateException once
        /// the loop ends.
        /// </summary>
        private void RetotalUpdatedEstimates(List<int> retotalList)
        {
            bool loadNotes = false;
            bool loadAttachments = false;
            Parallel.ForEach(retotalList, retotal =>
            {
                // Each estimate is loaded from its header without attachments or notes, totaled,
                // and saved; each iteration works on its own estimate object, so the tasks share
                // only the two flags, which are never changed.
                BidProEstimate bidProEstimate = BidProEstimate.Get(JeHdrWin.Get(retotal), loadAttachments, loadNotes);
                bidProEstimate.TotalEstimate();
                bidProEstimate.Save(false);
            });
        }

        /// <summary>
        /// Builds the same kinds of statements as BuildUpdateStatement and
        /// BuildAdditionalWhereStatement, but writes the values into the text, escaping strings
        /// with SqlEscape and turning numbers to text with ToString, instead of adding parameters.
        /// It returns the dumped text of the lookup in preview and of the update otherwise.
        /// </summary>
        public string EditLines()
        {
            string result = "";
            string updateSql = "";
            string additionalWhereClause = "";
            int rowCount = 0;
            using (SqlCommand command = DbLogon.SqlCommand)
            {
                FindFilter.SqlCommand = command;
                // Here BuildFilter runs before any head clause is set, so the command holds only
                // the filter text; the method later prefixes it with the FROM/join and then with
                // either the lookup head or updateSql.
                FindFilter.BuildFilter(false);

                switch (FieldToChange)
                {
                    // Replaces all product columns at once. Item_Num is written only when the new
                    // code is not the Roll inventory type, and compared only when the original
                    // code is not Roll; for example, going from a Roll code to another kind writes
                    // an item number while matching none.
                    case BidProRangeEditLine.FullProductInformation:
                        updateSql = "Update dbo.JeDtlWin Set " +
                            "[Pr_Code] = '" + SqlEscape(this.NewProductCode) + "', " +
                            "[Style] = '" + SqlEscape(this.NewStyle) + "', " +
                            "[Color] = '" + SqlEscape(this.NewColor) + "', " +
                            "[Supplier] = '" + SqlEscape(this.NewSupplier) + "', " +
                            "[SerialNo] = '" + SqlEscape(this.NewSerialNumber) + "', " +
                            "[Units] = '" + SqlEscape(this.NewUnits) + "', " +
                            "[ColorSequenceNumber] = " + this.NewColorSeqNum.ToString() + ", " +
                            "[HeaSeqNum] = " + this.NewPriceListSeqNum.ToString() + " ";
                        if (ProdCode.InvType(this.NewProductCode) != InventoryType.Roll)
                        {
                            updateSql += ", [Item_Num] = '" + SqlEscape(this.NewItemNumber) + "'";
                        }

                        // All six original product values must match together; a row that differs
                        // in any one of them, such as units, is left alone.
                        additionalWhereClause = AdditionalWhereClause(additionalWhereClause,
                            " [JeDtlWin].[Pr_Code] = '" + SqlEscape(this.OriginalProductCode) +
                            "' AND [JeDtlWin].[Style] = '" + SqlEscape(this.OriginalStyle) +
                            "' AND [JeDtlWin].[Color] = '" + SqlEscape(this.OriginalColor) +
                            "' AND [JeDtlWin].[Supplier] = '" + SqlEscape(this.OriginalSupplier) +
                            "' AND [JeDtlWin].[Units] = '" + SqlEscape(this.OriginalUnits) +
                            "' AND [JeDtlWin].[SerialNo] = '" + SqlEscape(this.OriginalSerialNumber)
                            + "'");

                        if (ProdCode.InvType(this.OriginalProductCode) != InventoryType.Roll)
                        {
                            additionalWhereClause = AdditionalWhereClause(additionalWhereClause,
                            " [JeDtlWin].[Item_Num] = '" + SqlEscape(this.OriginalItemNumber) + "' ");
                        }
                        // Sequence numbers are compared only when the original color sequence is
                        // above zero, and then both must match.
                        if (OriginalColorSeqNum > 0)
                        {
                            additionalWhereClause = AdditionalWhereClause(additionalWhereClause,
                            " [JeDtlWin].[ColorSequenceNumber] = " + this.OriginalColorSeqNum.ToString() +
                            " and  [JeDtlWin].[HeaSeqNum] = " + this.OriginalPriceListSeqNum.ToString() + " ");
                        }
                        break;

                    // Rows above '02' keep their width, quantity and total through the ELSE
                    // branches. Unlike BuildUpdateStatement, the quantity here is RollValueNew
                    // times length with no division, and the width itself comes from NewNumeric.
                    case BidProRangeEditLine.AllowedWidth:
                        updateSql = "Update dbo.JeDtlWin Set " +
                        " [AWidth] = CASE WHEN Pr_Code <= '02' THEN " + this.NewNumeric.ToString() + " ELSE [AWidth] END, " +
                        " [AQty] = CASE WHEN Pr_Code <=  '02' THEN Round((" + this.RollValueNew.ToString() + " * [ALength]),4) ELSE [AQty] END, " +
                        " [ATotal] = CASE WHEN Pr_Code <= '02' THEN [APrice] * Round((" + this.RollValueNew.ToString() + " * [ALength]),4) ELSE [ATotal] END ";
                        if (this.OnlyFor == true)
                        {
                            additionalWhereClause = AdditionalWhereClause(additionalWhereClause, " [JeDtlWin].[AWidth] = " + this.OriginalNumeric.ToString());
                        }
                        break;

                    // Same shape as the allowed width case, on the O columns: OWidth, OQty and
                    // OTotal, with the quantity taken from OLength.
                    case BidProRangeEditLine.ActualWidth:
                        updateSql = "Update dbo.JeDtlWin Set " +
                          " [OWidth] = CASE WHEN Pr_Code <= '02' THEN " + this.NewNumeric.ToString() + " ELSE [OWidth] END, " +
                          " [OQty] = CASE WHEN Pr_Code <= '02' THEN Round((" + this.RollValueNew.ToString() + " * [OLength]),4) ELSE [OQty] END, " +
                          " [OTotal] = CASE WHEN Pr_Code <= '02' THEN [OPrice] * Round((" + this.RollValueNew.ToString() + " * [OLength]) ,4) ELSE [OTotal] END ";
                        if (this.OnlyFor == true)
                        {
                            additionalWhereClause = AdditionalWhereClause(additionalWhereClause, " [JeDtlWin].[OWidth] = " + this.OriginalNumeric.ToString());
                        }
                        break;

                    // Width and length swap roles from the width case: the new length is written
                    // and the quantity is RollValueNew times the stored width.
                    case BidProRangeEditLine.AllowedLength:
                        updateSql = "Update dbo.JeDtlWin Set " +
                          " [ALength] = CASE WHEN Pr_Code <= '02' THEN " + this.NewNumeric.ToString() + " ELSE [ALength] END, " +
                          " [AQty] = CASE WHEN Pr_Code <=  '02' THEN Round((" + this.RollValueNew.ToString() + " * [AWidth]),4) ELSE [AQty] END, " +
                          " [ATotal] = CASE WHEN Pr_Code <= '02' THEN [APrice] * Round((" + this.RollValueNew.ToString() + " * [AWidth]),4) ELSE [ATotal] END ";
                        if (this.OnlyFor == true)
                        {
                            additionalWhereClause = AdditionalWhereClause(additionalWhereClause, " [JeDtlWin].[ALength] = " + this.OriginalNumeric.ToString());
                        }
                        break;

                    // Same shape as the allowed length case, on OLength, OQty and OTotal, with the
                    // quantity taken from OWidth.
                    case BidProRangeEditLine.ActualLength:
                        updateSql = "Update dbo.JeDtlWin Set " +
                          " [OLength] = CASE WHEN Pr_Code <= '02' THEN " + this.NewNumeric.ToString() + " ELSE [OLength] END, " +
                          " [OQty] = CASE WHEN Pr_Code <= '02' THEN Round((" + this.RollValueNew.ToString() + " * [OWidth]),4) ELSE [OQty] END, " +
                          " [OTotal] = CASE WHEN Pr_Code <= '02' THEN [OPrice] * Round((" + this.RollValueNew.ToString() + " * [OWidth]),4) ELSE [OTotal] END ";
                        if (this.OnlyFor == true)
                        {
                            additionalWhereClause = AdditionalWhereClause(additionalWhereClause, " [JeDtlWin].[OLength] = " + this.OriginalNumeric.ToString());
                        }
                        break;

                    // For Roll rows the length is derived from the new value over the width,
                    // rounded to two places: 120 over a width of 12 gives 10.00. A zero width
                    // makes the divisor zero. Quantity and total take the Roll or Item value by
                    // row kind.
                    case BidProRangeEditLine.AllowedQuantity:
                        updateSql = "Update dbo.JeDtlWin Set " +
                          " [ALength] = CASE WHEN Pr_Code <= '02' THEN Round(" + this.NewNumeric.ToString() + " /[AWidth], 2) ELSE [ALength] END, " +
                          " [AQty] = CASE WHEN Pr_Code <=  '02' THEN " + this.RollValueNew.ToString() + " ELSE " + this.ItemValueNew.ToString() + " END, " +
                          " [ATotal] = [APrice] * CASE WHEN Pr_Code <= '02' THEN " + this.RollValueNew.ToString() + " ELSE " + this.ItemValueNew.ToString() + " END ";
                        if (this.OnlyFor == true)
                        {
                            additionalWhereClause = AdditionalWhereClause(additionalWhereClause, " Round([JeDtlWin].[AQty], 4) = CASE WHEN Pr_Code <= '02' THEN Round(" + this.RollValueOriginal.ToString() + ",4) ELSE " + this.ItemValueOriginal.ToString() + " END");
                        }
                        break;

                    // Same shape as the allowed quantity case, on the O columns; OLength is
                    // derived from NewNumeric over OWidth.
                    case BidProRangeEditLine.ActualQuantity:
                        updateSql = "Update dbo.JeDtlWin Set " +
                          " [OLength] = CASE WHEN Pr_Code <= '02' THEN Round(" + this.NewNumeric.ToString() + "/[OWidth],2) ELSE [OLength] END, " +
                          " [OQty] = CASE WHEN Pr_Code <= '02' THEN " + this.RollValueNew.ToString() + " ELSE " + this.ItemValueNew.ToString() + " END, " +
                          " [OTotal] = [OPrice] * CASE WHEN Pr_Code <= '02' THEN " + this.RollValueNew.ToString() + " ELSE " + this.ItemValueNew.ToString() + " END ";
                        if (OnlyFor == true)
                        {
                            additionalWhereClause = AdditionalWhereClause(additionalWhereClause, " Round([JeDtlWin].[OQty],4) = CASE WHEN Pr_Code <= '02' THEN Round(" + this.RollValueOriginal.ToString() + ",4) ELSE " + this.ItemValueOriginal.ToString() + " END");
                        }
                        break;

                    // Sets ABiasLock to 1 along with the price, and the total is the stored
                    // quantity times the new price: 20 units at a new 3.50 gives 70.00.
                    case BidProRangeEditLine.AllowedPrice:
                        updateSql = "Update dbo.JeDtlWin Set " +
                          " [ABiasLock] = 1 , " +
                          " [APrice] = CASE WHEN Pr_Code <= '02' THEN " + this.RollValueNew.ToString() + " ELSE " + this.ItemValueNew.ToString() + " END, " +
                          " [ATotal] = [AQty] * CASE WHEN Pr_Code <= '02' THEN " + this.RollValueNew.ToString() + " ELSE " + this.ItemValueNew.ToString() + " END ";
                        if (this.OnlyFor == true)
                        {
                            additionalWhereClause = AdditionalWhereClause(additionalWhereClause, " Round([JeDtlWin].[APrice], 2) = CASE WHEN Pr_Code <= '02' THEN Round(" + this.RollValueOriginal.ToString() + ",2) ELSE " + this.ItemValueOriginal.ToString() + " END");
                        }
                        break;

                    // Same shape as the allowed price case, on the O columns, setting OBiasLock to
                    // 1.
                    case BidProRangeEditLine.ActualPrice:
                        updateSql = "Update dbo.JeDtlWin Set " +
                          " [OBiasLock] = 1 , " +
                          " [OPrice] = CASE WHEN Pr_Code <= '02' THEN " + this.RollValueNew.ToString() + " ELSE " + this.ItemValueNew.ToString() + " END, " +
                          " [OTotal] = [OQty] * CASE WHEN Pr_Code <= '02' THEN " + this.RollValueNew.ToString() + " ELSE " + this.ItemValueNew.ToString() + " END ";
                        if (this.OnlyFor == true)
                        {
                            additionalWhereClause = AdditionalWhereClause(additionalWhereClause, " Round([JeDtlWin].[OPrice],2) = CASE WHEN Pr_Code <= '02' THEN Round(" + this.RollValueOriginal.ToString() + ",2) ELSE Round(" + this.ItemValueOriginal.ToString() + ",2)  END");
                        }
                        break;

                    // Only the cost column changes; price and total are left as stored.
                    case BidProRangeEditLine.AllowedCost:

                        updateSql = "Update dbo.JeDtlWin Set " +
                          " [ACost] = CASE WHEN Pr_Code <= '02' THEN " + this.RollValueNew.ToString() + " ELSE " + this.ItemValueNew.ToString() + " END ";
                        if (this.OnlyFor == true)
                        {
                            additionalWhereClause = AdditionalWhereClause(additionalWhereClause, " Round([JeDtlWin].[Acost], 2) = CASE WHEN Pr_Code <= '02' THEN Round(" + this.RollValueOriginal.ToString() + ",2) ELSE Round(" + this.ItemValueOriginal.ToString() + ",2)  END");
                        }
                        break;

                    // Same as the allowed cost case, writing OCost instead of ACost.
                    case BidProRangeEditLine.ActualCost:

                        updateSql = "Update dbo.JeDtlWin Set " +
                          " [OCost] = CASE WHEN Pr_Code <= '02' THEN " + this.RollValueNew.ToString() + " ELSE " + this.ItemValueNew.ToString() + " END ";
                        if (this.OnlyFor == true)
                        {
                            additionalWhereClause = AdditionalWhereClause(additionalWhereClause, " Round([JeDtlWin].[OCost], 2) = CASE WHEN Pr_Code <= '02' THEN Round(" + this.RollValueOriginal.ToString() + ",2) ELSE Round(" + this.ItemValueOriginal.ToString() + ",2)  END");
                        }
                        break;

                    // Price is the sum of cost, freight, overhead, use tax and load divided by one
                    // minus the percent, rounded to cents: a sum of 60 at 40 gives 60 / 0.6 =
                    // 100.00. A percent of 100 makes the divisor zero. ABiasLock becomes 2 here,
                    // not 1.
                    case BidProRangeEditLine.AllowedGrossProfitPercent:
                        updateSql = "Update dbo.JeDtlWin Set " +
                          " [AGP] = " + this.NewNumeric.ToString() + " , " +
                          " [ABiasLock] = 2 , " +
                          " [APrice] = ROUND( ([ACost]+[AFrt]+[AOverHead]+[AUseTax]+[ALoad]) / (1 - (" + this.NewNumeric.ToString() + " / 100.0000)) ,2), " +
                          "[ATotal] = [AQty] * Round( ([ACost]+[AFrt]+[AOverHead]+[AUseTax]+[ALoad])  / (1 - (" + this.NewNumeric.ToString() + " / 100.0000)) ,2) ";
                        if (this.OnlyFor == true)
                        {
                            additionalWhereClause = AdditionalWhereClause(additionalWhereClause, " Round([JeDtlWin].[AGP],2) = " + this.OriginalNumeric.ToString());
                        }
                        break;

                    // Same shape as the allowed gross profit case, using the O cost columns and
                    // setting OGP and OBiasLock to 2.
                    case BidProRangeEditLine.AcutalGrossProfitPercent:
                        updateSql = "Update dbo.JeDtlWin Set " +
                          " [OGP] = " + this.NewNumeric.ToString() + ", " +
                          " [OBiasLock] = 2, " +
                          " [OPrice] = ROUND( ([OCost]+[OFrt]+[OOverHead]+[OUseTax]+[OLoad]) / (1 - (" + this.NewNumeric.ToString() + " / 100.0000)) ,2), " +
                          "[OTotal] = [OQty] * ROUND( ([OCost]+[OFrt]+[OOverHead]+[OUseTax]+[OLoad]) / (1 - (" + this.NewNumeric.ToString() + " / 100.0000)) ,2) ";
                        if (this.OnlyFor == true)
                        {
                            additionalWhereClause = AdditionalWhereClause(additionalWhereClause, "Round([JeDtlWin].[OGP],2) = " + this.OriginalNumeric.ToString());
                        }
                        break;

                    // The text edits set one column to NewString for every filtered row; with
                    // OnlyFor, only rows holding exactly OriginalString change.
                    case BidProRangeEditLine.Area:
                        updateSql = "Update dbo.JeDtlWin Set " +
                          "[Area] = '" + SqlEscape(this.NewString) +
                          "'";
                        if (this.OnlyFor == true)
                        {
                            additionalWhereClause = AdditionalWhereClause(additionalWhereClause, "[JeDtlWin].[Area] = '" + SqlEscape(this.OriginalString) + "'");
                        }
                        break;


                    case BidProRangeEditLine.Supplier:
                        updateSql = "Update dbo.JeDtlWin Set " +
                        "[Supplier] = '" + SqlEscape(this.NewString) +
                          "'";
                        if (this.OnlyFor == true)
                        {
                            additionalWhereClause = AdditionalWhereClause(additionalWhereClause, "[JeDtlWin].[Supplier] = '" + SqlEscape(this.OriginalString) + "'");
                        }
                        break;

                    case BidProRangeEditLine.UserDefindedLineLabel1:
                        updateSql = "Update dbo.JeDtlWin Set " +
                        "[User1] =  '" + SqlEscape(this.NewString) +
                          "'";
                        if (this.OnlyFor == true)
                        {
                            additionalWhereClause = AdditionalWhereClause(additionalWhereClause, "[JeDtlWin].[User1] = '" + SqlEscape(this.OriginalString) + "'");
                        }
                        break;

                    case BidProRangeEditLine.UserDefindedLineLabel2:
                        updateSql = "Update dbo.JeDtlWin Set " +
                        "[User2] =  '" + SqlEscape(this.NewString) +
                          "'";
                        if (this.OnlyFor == true)
                        {
                            additionalWhereClause = AdditionalWhereClause(additionalWhereClause, "[JeDtlWin].[User2] = '" + SqlEscape(this.OriginalString) + "'");
                        }
                        break;

                    // No column is chosen, so updateSql stays empty and no extra condition is
                    // added.
                    case BidProRangeEditLine.Unknown:
                        break;
                }

                // Appends the collected conditions to the filter text the command already holds.
                FindFilter.SqlCommand.CommandText = CombineWhereClause(FindFilter.SqlCommand.CommandText, additionalWhereClause);


                // this sql command is used to provide the user with a list of effected records
                FindFilter.SqlCommand.CommandText = " FROM JeDtlWin " +
                    "join JeHdrWin on " +
                    "[JeDtlWin].[estnum] = [JeHdrWin].[estnum] " +
                    "and [JeDtlWin].[subnum] = [JeHdrWin].[subnum] " +
                    command.CommandText;
                // The lookup lists header SeqNums over the same FROM/join and conditions the
                // update would use.
                string previewSql = "Select Distinct([JeHdrWin].[SeqNum]) " + FindFilter.SqlCommand.CommandText;

                // this will update the where clause into the sql command for it to update the effected
                // records.
                string runQueryString = updateSql + FindFilter.SqlCommand.CommandText;



                // The dumped text of either statement becomes the return value.
                if (this.IsPreview == true)
                {
                    FindFilter.SqlCommand.CommandText = previewSql;
                    result = SqlHelper.DumpSqlCommand(FindFilter.SqlCommand, true);
                }
                else
                {
                    FindFilter.SqlCommand.CommandText = runQueryString;
                    result = SqlHelper.DumpSqlCommand(FindFilter.SqlCommand, true);
                    if (rowCount > 0)
                    {
                        List<string> retotalList = new List<string>();
                        if (this.ShouldRetotal == true)
                        {
                            FindFilter.SqlCommand.CommandText = previewSql;
                            using (SqlDataReader reader = FindFilter.SqlCommand.ExecuteReader())
                            {
                                while (reader.Read())
                                {
                                    retotalList.Add(reader.GetString(0));
                                }
                            }

                        }
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Doubles every single quote so the value can sit inside a quoted SQL literal: a'b becomes
        /// a''b, which the server reads back as a'b. Null is returned unchanged, and concatenating
        /// it adds nothing to the text.
        /// </summary>
        private static string SqlEscape(string value)
        {
            return value == null ? value : value.Replace("'", "''");
        }

        /// <summary>
        /// Hands the whole instance to the audit log, so every setting, including the filter, is
        /// available to it.
        /// </summary>
        private void PostToAuditLog(BidProRangeEditLines rangeEditLines)
        {
            Zenlavo.Model.Common.JERangeEditAuditLog.SaveEstimateLineRangeEdit(rangeEditLines);
        }

        /// <summary>
        /// Joins conditions with " and ": empty plus "A" gives "A", then "A" plus "B" gives "A and
        /// B". Neither part gets a Where prefix here; CombineWhereClause adds that.
        /// </summary>
        private static string AdditionalWhereClause(string Current, string Additional)
        {
            if (Current.Length == 0)
                Current = Additional;
            else
                Current += " and " + Additional;
            return Current;
        }

        /// <summary>
        /// Empty Additional returns Current unchanged. Otherwise an empty Current, or one equal to
        /// exactly "Where 1=0", is replaced by "Where " plus Additional, and any other Current gets
        /// " and " plus Additional; for example "... Where x = 1" with "y = 2" gives "... Where x =
        /// 1 and y = 2".
        /// </summary>
        private static string CombineWhereClause(string Current, string Additional)
        {
            string result = "";

            if (Additional.Length == 0)
                result = Current;

            if (Additional.Length > 0)
            {
                if ((Current.Length == 0) || (Current == "Where 1=0"))
                    result = "Where " + Additional;
                else
                    result = Current + " and " + Additional;
            }
            return result;
        }

        /// <summary>
        /// Adds the new-value parameters that BuildUpdateStatement refers to for the same
        /// FieldToChange; a name written into the text but not added here leaves the server with an
        /// undeclared variable. Unknown matches no case and adds nothing.
        /// </summary>
        private void AssignUpdateVariables()
        {
            switch (this.FieldToChange)
            {
                case BidProRangeEditLine.FullProductInformation:
                    SqlHelper.AddWithValue(FindFilter.SqlCommand, "@NewPrCode", this.NewProductCode);
                    SqlHelper.AddWithValue(FindFilter.SqlCommand, "@NewStyle", this.NewStyle);
                    SqlHelper.AddWithValue(FindFilter.SqlCommand, "@NewColor", this.NewColor);
                    SqlHelper.AddWithValue(FindFilter.SqlCommand, "@NewSupplier", this.NewSupplier);
                    SqlHelper.AddWithValue(FindFilter.SqlCommand, "@NewSN", this.NewSerialNumber);
                    SqlHelper.AddWithValue(FindFilter.SqlCommand, "@NewUnits", this.NewUnits);
                    SqlHelper.AddWithValue(FindFilter.SqlCommand, "@NewCSN", this.NewColorSeqNum);
                    SqlHelper.AddWithValue(FindFilter.SqlCommand, "@NewPSN", this.NewPriceListSeqNum);

                    // Tested the same way as in BuildUpdateStatement, so @NewIN exists exactly
                    // when the SET clause writes Item_Num.
                    if (ProdCode.InvType(this.NewProductCode) != InventoryType.Roll)
                    {
                        SqlHelper.AddWithValue(FindFilter.SqlCommand, "@NewIN", this.NewItemNumber);
                    }
                    if (this.NewStore != 0)
                    {
                        SqlHelper.AddWithValue(FindFilter.SqlCommand, "@NewStore", this.NewStore);
                    }
                    break;

                // Width and length edits use the new number and the divisor.
                case BidProRangeEditLine.AllowedWidth:
                case BidProRangeEditLine.ActualWidth:
                case BidProRangeEditLine.AllowedLength:
                case BidProRangeEditLine.ActualLength:
                    SqlHelper.AddWithValue(FindFilter.SqlCommand, "@NewNumeric", this.NewNumeric);
                    SqlHelper.AddWithValue(FindFilter.SqlCommand, "@DivByNine", this._divideByNine);
                    break;

                // Quantity edits need the number for the derived length and both values for the
                // Roll and Item branches.
                case BidProRangeEditLine.AllowedQuantity:
                case BidProRangeEditLine.ActualQuantity:
                    SqlHelper.AddWithValue(FindFilter.SqlCommand, "@NewNumeric", this.NewNumeric);
                    SqlHelper.AddWithValue(FindFilter.SqlCommand, "@RollValueNew", this.RollValueNew);
                    SqlHelper.AddWithValue(FindFilter.SqlCommand, "@ItemValueNew", this.ItemValueNew);
                    break;

                // Price and cost edits read only the Roll and Item values.
                case BidProRangeEditLine.AllowedPrice:
                case BidProRangeEditLine.ActualPrice:
                case BidProRangeEditLine.AllowedCost:
                case BidProRangeEditLine.ActualCost:
                    SqlHelper.AddWithValue(FindFilter.SqlCommand, "@RollValueNew", this.RollValueNew);
                    SqlHelper.AddWithValue(FindFilter.SqlCommand, "@ItemValueNew", this.ItemValueNew);
                    break;

                // Gross-profit edits use the percent both as the stored value and in the price
                // formula.
                case BidProRangeEditLine.AllowedGrossProfitPercent:
                case BidProRangeEditLine.AcutalGrossProfitPercent:
                    SqlHelper.AddWithValue(FindFilter.SqlCommand, "@NewNumeric", this.NewNumeric);
                    break;

                // All four text edits share one parameter because only one column changes per run.
                case BidProRangeEditLine.Area:
                case BidProRangeEditLine.Supplier:
                case BidProRangeEditLine.UserDefindedLineLabel1:
                case BidProRangeEditLine.UserDefindedLineLabel2:
                    SqlHelper.AddWithValue(FindFilter.SqlCommand, "@NewString", this.NewString);
                    break;
            }
        }

        /// <summary>
        /// Returns the SET clause for the chosen column as parameterized text; the FROM/join and
        /// conditions are appended by the caller. Unknown leaves the result empty.
        /// </summary>
        private string BuildUpdateStatement(BidProRangeEditLine fieldToChange)
        {
            string result = "";
            switch (fieldToChange)
            {
                case BidProRangeEditLine.FullProductInformation:
                    result = "Update dbo.JeDtlWin Set " +
                        "[Pr_Code] = @NewPrCode, " +
                        "[Style] = @NewStyle, " +
                        "[Color] = @NewColor, " +
                        "[Supplier] = @NewSupplier, " +
                        "[SerialNo] = @NewSN, " +
                        "[Units] = @NewUnits, " +
                        "[ColorSequenceNumber] = @NewCSN, " +
                        "[HeaSeqNum] = @NewPSN";
                    if (ProdCode.InvType(this.NewProductCode) != InventoryType.Roll)
                    {
                        result = result + ", [Item_Num] = @NewIN";
                    }
                    break;

                // For Roll rows the quantity is width times length over @DivByNine, to four
                // places: width 12 and length 15 give 180 / 9 = 20.0000, and a price of 3 gives a
                // total of 60.0000. Here the rounding covers price times quantity together.
                case BidProRangeEditLine.AllowedWidth:
                    result = "Update dbo.JeDtlWin Set " +
                    " [AWidth] = CASE WHEN Pr_Code <= '02' THEN @NewNumeric ELSE [AWidth] END, " +
                    " [AQty] = CASE WHEN Pr_Code <=  '02' THEN Round((@NewNumeric * [ALength] / @DivByNine ),4) ELSE [AQty] END, " +
                    " [ATotal] = CASE WHEN Pr_Code <= '02' THEN Round([APrice] * (@NewNumeric * [ALength]) / @DivByNine ,4) ELSE [ATotal] END ";
                    break;

                // Same as the allowed width case, on OWidth, OQty and OTotal with OLength.
                case BidProRangeEditLine.ActualWidth:
                    result = "Update dbo.JeDtlWin Set " +
                      " [OWidth] = CASE WHEN Pr_Code <= '02' THEN @NewNumeric ELSE [OWidth] END, " +
                      " [OQty] = CASE WHEN Pr_Code <= '02' THEN Round((@NewNumeric * [OLength] / @DivByNine ),4) ELSE [OQty] END, " +
                      " [OTotal] = CASE WHEN Pr_Code <= '02' THEN Round([OPrice] * (@NewNumeric * [OLength] / @DivByNine ) ,4) ELSE [OTotal] END ";
                    break;

                // Here the quantity is rounded before it is multiplied by the price, unlike the
                // width case where rounding covers the product; the two can differ in the last
                // decimal places.
                case BidProRangeEditLine.AllowedLength:
                    result = "Update dbo.JeDtlWin Set " +
                      " [ALength] = CASE WHEN Pr_Code <= '02' THEN @NewNumeric ELSE [ALength] END, " +
                      " [AQty] = CASE WHEN Pr_Code <=  '02' THEN Round((@NewNumeric * [AWidth] / @DivByNine ),4) ELSE [AQty] END, " +
                      " [ATotal] = CASE WHEN Pr_Code <= '02' THEN [APrice] * Round((@NewNumeric * [AWidth] / @DivByNine ),4) ELSE [ATotal] END ";
                    break;

                // Same as the allowed length case, on OLength, OQty and OTotal with OWidth.
                case BidProRangeEditLine.ActualLength:
                    result = "Update dbo.JeDtlWin Set " +
                      " [OLength] = CASE WHEN Pr_Code <= '02' THEN @NewNumeric ELSE [OLength] END, " +
                      " [OQty] = CASE WHEN Pr_Code <= '02' THEN Round((@NewNumeric * [OWidth]) / @DivByNine ,4) ELSE [OQty] END, " +
                      " [OTotal] = CASE WHEN Pr_Code <= '02' THEN [OPrice] * Round((@NewNumeric * [OWidth]) / @DivByNine ,4) ELSE [OTotal] END ";
                    break;

                // The new length is the number over the width, to two places; a zero AWidth on a
                // Roll row makes the divisor zero.
                case BidProRangeEditLine.AllowedQuantity:
                    result = "Update dbo.JeDtlWin Set " +
                      " [ALength] = CASE WHEN Pr_Code <= '02' THEN Round(@NewNumeric /[AWidth], 2) ELSE [ALength] END, " +
                      " [AQty] = CASE WHEN Pr_Code <=  '02' THEN @RollValueNew ELSE @ItemValueNew END, " +
                      " [ATotal] = [APrice] * CASE WHEN Pr_Code <= '02' THEN @RollValueNew ELSE @ItemValueNew END ";
                    break;

                // Same as the allowed quantity case, on OLength, OQty and OTotal with OWidth.
                case BidProRangeEditLine.ActualQuantity:
                    result = "Update dbo.JeDtlWin Set " +
                      " [OLength] = CASE WHEN Pr_Code <= '02' THEN Round(@NewNumeric/[OWidth],2) ELSE [OLength] END, " +
                      " [OQty] = CASE WHEN Pr_Code <= '02' THEN @RollValueNew ELSE @ItemValueNew END, " +
                      " [OTotal] = [OPrice] * CASE WHEN Pr_Code <= '02' THEN @RollValueNew ELSE @ItemValueNew END ";
                    break;

                // Price edits mark ABiasLock as 1 and recompute the total from the stored
                // quantity.
                case BidProRangeEditLine.AllowedPrice:
                    result = "Update dbo.JeDtlWin Set " +
                      " [ABiasLock] = 1 , " +
                      " [APrice] = CASE WHEN Pr_Code <= '02' THEN @RollValueNew ELSE @ItemValueNew END, " +
                      " [ATotal] = [AQty] * CASE WHEN Pr_Code <= '02' THEN @RollValueNew ELSE @ItemValueNew END ";
                    break;

                // Same as the allowed price case, on OPrice and OTotal, setting OBiasLock to 1.
                case BidProRangeEditLine.ActualPrice:
                    result = "Update dbo.JeDtlWin Set " +
                      " [OBiasLock] = 1 , " +
                      " [OPrice] = CASE WHEN Pr_Code <= '02' THEN @RollValueNew ELSE @ItemValueNew END, " +
                      " [OTotal] = [OQty] * CASE WHEN Pr_Code <= '02' THEN @RollValueNew ELSE @ItemValueNew END ";
                    break;

                // Cost edits touch only the cost column.
                case BidProRangeEditLine.AllowedCost:

                    result = "Update dbo.JeDtlWin Set " +
                      " [ACost] = CASE WHEN Pr_Code <= '02' THEN @RollValueNew ELSE @ItemValueNew END ";
                    break;

                // Same as the allowed cost case, writing OCost instead of ACost.
                case BidProRangeEditLine.ActualCost:

                    result = "Update dbo.JeDtlWin Set " +
                      " [OCost] = CASE WHEN Pr_Code <= '02' THEN @RollValueNew ELSE @ItemValueNew END ";
                    break;

                // Same formula as in EditLines: a cost sum of 60 at 40 percent gives 100.00, and
                // the total is the quantity times that rounded price.
                case BidProRangeEditLine.AllowedGrossProfitPercent:
                    result = "Update dbo.JeDtlWin Set " +
                      " [AGP] = @NewNumeric, " +
                      " [ABiasLock] = 2 , " +
                      " [APrice] = ROUND( ([ACost]+[AFrt]+[AOverHead]+[AUseTax]+[ALoad]) / (1 - (@NewNumeric / 100.0000)) ,2), " +
                      "[ATotal] = [AQty] * Round( ([ACost]+[AFrt]+[AOverHead]+[AUseTax]+[ALoad])  / (1 - (@NewNumeric / 100.0000)) ,2) ";
                    break;

                // Same formula as the allowed gross profit case, on the O cost columns, setting
                // OGP and OBiasLock to 2.
                case BidProRangeEditLine.AcutalGrossProfitPercent:
                    result = "Update dbo.JeDtlWin Set " +
                      " [OGP] = @NewNumeric, " +
                      " [OBiasLock] = 2, " +
                      " [OPrice] = ROUND( ([OCost]+[OFrt]+[OOverHead]+[OUseTax]+[OLoad]) / (1 - (@NewNumeric / 100.0000)) ,2), " +
                      "[OTotal] = [OQty] * ROUND( ([OCost]+[OFrt]+[OOverHead]+[OUseTax]+[OLoad]) / (1 - (@NewNumeric / 100.0000)) ,2) ";
                    break;

                // Each text edit writes @NewString into one column.
                case BidProRangeEditLine.Area:
                    result = "Update dbo.JeDtlWin Set " +
                      "[Area] = @NewString";
                    break;

                case BidProRangeEditLine.Supplier:
                    result = "Update dbo.JeDtlWin Set " +
                    "[Supplier] = @NewString";
                    break;

                case BidProRangeEditLine.UserDefindedLineLabel1:
                    result = "Update dbo.JeDtlWin Set " +
                    "[User1] =  @NewString";
                    break;

                case BidProRangeEditLine.UserDefindedLineLabel2:
                    result = "Update dbo.JeDtlWin Set " +
                    "[User2] =  @NewString";
                    break;
            }

            return result;
        }

        /// <summary>
        /// Adds the parameters that BuildAdditionalWhereStatement refers to: the original product
        /// values for FullProductInformation, then the original value of the edited column when
        /// OnlyFor is set. The two methods test the same conditions, so each name added here
        /// appears in the text and the other way round.
        /// </summary>
        private void AssignAdditionalWhereVariables()
        {
            if (this.FieldToChange == BidProRangeEditLine.FullProductInformation)
            {
                SqlHelper.AddWithValue(FindFilter.SqlCommand, "@OPC", this.OriginalProductCode);
                SqlHelper.AddWithValue(FindFilter.SqlCommand, "@OStyle", this.OriginalStyle);
                SqlHelper.AddWithValue(FindFilter.SqlCommand, "@OColor", this.OriginalColor);
                SqlHelper.AddWithValue(FindFilter.SqlCommand, "@OSupplier", this.OriginalSupplier);
                SqlHelper.AddWithValue(FindFilter.SqlCommand, "@OUnits", this.OriginalUnits);
                SqlHelper.AddWithValue(FindFilter.SqlCommand, "@OSN", this.OriginalSerialNumber);
                // Same Roll test as the matching condition, so @OIN exists only when Item_Num is
                // compared.
                if (ProdCode.InvType(this.OriginalProductCode) != InventoryType.Roll)
                {
                    SqlHelper.AddWithValue(FindFilter.SqlCommand, "@OIN", this.OriginalItemNumber);
                }

                // Both sequence parameters are added together because the condition compares both.
                if (this.OriginalColorSeqNum > 0)
                {
                    SqlHelper.AddWithValue(FindFilter.SqlCommand, "@OCSN", this.OriginalColorSeqNum);
                    SqlHelper.AddWithValue(FindFilter.SqlCommand, "@OPSN", this.OriginalPriceListSeqNum);

                }

            }
            // FullProductInformation and Unknown add nothing here, since the product conditions
            // above already cover the first and the second has no column.
            if (this.OnlyFor == true)
            {
                switch (this.FieldToChange)
                {
                    case BidProRangeEditLine.FullProductInformation:
                    case BidProRangeEditLine.Unknown:
                        break;

                    case BidProRangeEditLine.AllowedWidth:
                    case BidProRangeEditLine.ActualWidth:
                    case BidProRangeEditLine.AllowedLength:
                    case BidProRangeEditLine.ActualLength:
                        SqlHelper.AddWithValue(FindFilter.SqlCommand, "@OriginalNumeric", this.OriginalNumeric);
                        break;

                    case BidProRangeEditLine.AllowedQuantity:
                    case BidProRangeEditLine.ActualQuantity:
                    case BidProRangeEditLine.AllowedPrice:
                    case BidProRangeEditLine.ActualPrice:
                    case BidProRangeEditLine.AllowedCost:
                    case BidProRangeEditLine.ActualCost:
                        SqlHelper.AddWithValue(FindFilter.SqlCommand, "@RollValueOriginal", this.RollValueOriginal);
                        SqlHelper.AddWithValue(FindFilter.SqlCommand, "@ItemValueOriginal", this.ItemValueOriginal);
                        break;

                    case BidProRangeEditLine.AllowedGrossProfitPercent:
                    case BidProRangeEditLine.AcutalGrossProfitPercent:
                        SqlHelper.AddWithValue(FindFilter.SqlCommand, "@OriginalNumeric", this.OriginalNumeric);
                        break;

                    case BidProRangeEditLine.Area:
                    case BidProRangeEditLine.Supplier:
                    case BidProRangeEditLine.UserDefindedLineLabel1:
                    case BidProRangeEditLine.UserDefindedLineLabel2:
                        SqlHelper.AddWithValue(FindFilter.SqlCommand, "@OriginalString", this.OriginalString);
                        break;
                }
            }
        }

        /// <summary>
        /// Returns only the extra conditions, without a Where prefix; CombineWhereClause adds that.
        /// The result is empty when FieldToChange is not FullProductInformation and OnlyFor is
        /// false, and then only the filter restricts the rows.
        /// </summary>
        private string BuildAdditionalWhereStatement(BidProRangeEditLine fieldToChange)
        {
            string result = "";

            if (fieldToChange == BidProRangeEditLine.FullProductInformation)
            {
                result = AdditionalWhereClause(result,
                        " [JeDtlWin].[Pr_Code] = @OPC AND [JeDtlWin].[Style] = @OStyle AND [JeDtlWin].[Color] = @OColor " +
                        "AND [JeDtlWin].[Supplier] = @OSupplier AND [JeDtlWin].[Units] = @OUnits AND [JeDtlWin].[SerialNo] = @OSN"
                );
                // Item_Num is compared only for originals that are not the Roll inventory type,
                // matching the parameter added in AssignAdditionalWhereVariables.
                if (ProdCode.InvType(this.OriginalProductCode) != InventoryType.Roll)
                {
                    result = AdditionalWhereClause(result,
                        " [JeDtlWin].[Item_Num] = @OIN ");
                }

                // Zero or a negative color sequence skips both sequence comparisons.
                if (this.OriginalColorSeqNum > 0)
                {
                    result = AdditionalWhereClause(result,
                        " [JeDtlWin].[ColorSequenceNumber] = @OCSN and  [JeDtlWin].[HeaSeqNum] = @OPSN ");
                }
            }
            // Each case compares the edited column's current value to its original before the
            // update changes it.
            if (this.OnlyFor == true)
            {
                switch (fieldToChange)
                {
                    case BidProRangeEditLine.FullProductInformation:
                    case BidProRangeEditLine.Unknown:
                        break;
                    // Width and length are compared exactly, without rounding, so a stored 12.0001
                    // does not match an original of 12.
                    case BidProRangeEditLine.AllowedWidth:
                        result = AdditionalWhereClause(result,
                            " [JeDtlWin].[AWidth] = @OriginalNumeric ");
                        break;
                    case BidProRangeEditLine.ActualWidth:
                        result = AdditionalWhereClause(result,
                             " [JeDtlWin].[OWidth] = @OriginalNumeric ");
                        break;

                    case BidProRangeEditLine.AllowedLength:
                        result = AdditionalWhereClause(result,
                              " [JeDtlWin].[ALength] = @OriginalNumeric ");
                        break;

                    case BidProRangeEditLine.ActualLength:
                        result = AdditionalWhereClause(result,
                              " [JeDtlWin].[OLength] = @OriginalNumeric ");
                        break;

                    // The stored quantity is rounded to four places before comparing; the Roll
                    // side rounds the original the same way while the Item side compares it as
                    // given, so a stored 20.00004 matches a Roll original of 20.
                    case BidProRangeEditLine.AllowedQuantity:
                        result = AdditionalWhereClause(result,
                              " Round([JeDtlWin].[AQty], 4) = CASE WHEN Pr_Code <= '02' THEN Round(@RollValueOriginal,4) ELSE @ItemValueOriginal END");
                        break;

                    case BidProRangeEditLine.ActualQuantity:
                        result = AdditionalWhereClause(result,
                              " Round([JeDtlWin].[OQty],4) = CASE WHEN Pr_Code <= '02' THEN Round(@RollValueOriginal,4) ELSE @ItemValueOriginal END");
                        break;

                    // Price and cost compare at two places; for allowed price the Item original is
                    // not rounded, while the actual price and both cost cases round both sides.
                    case BidProRangeEditLine.AllowedPrice:
                        result = AdditionalWhereClause(result,
                              " Round([JeDtlWin].[APrice], 2) = CASE WHEN Pr_Code <= '02' THEN Round(@RollValueOriginal,2) ELSE @ItemValueOriginal END");
                        break;

                    case BidProRangeEditLine.ActualPrice:
                        result = AdditionalWhereClause(result,
                              " Round([JeDtlWin].[OPrice],2) = CASE WHEN Pr_Code <= '02' THEN Round(@RollValueOriginal,2) ELSE Round( @ItemValueOriginal,2)  END");
                        break;

                    case BidProRangeEditLine.AllowedCost:
                       result = AdditionalWhereClause(result,
                              " Round([JeDtlWin].[Acost], 2) = CASE WHEN Pr_Code <= '02' THEN Round(@RollValueOriginal,2) ELSE Round( @ItemValueOriginal,2)  END");
                        break;

                    case BidProRangeEditLine.ActualCost:
                        result = AdditionalWhereClause(result,
                              " Round([JeDtlWin].[OCost], 2) = CASE WHEN Pr_Code <= '02' THEN Round(@RollValueOriginal,2) ELSE Round( @ItemValueOriginal,2)  END");
                        break;

                    // The stored percent is rounded to two places but the original is not, so a
                    // stored 35.4999 matches 35.5 while an original of 35.555 can never match.
                    case BidProRangeEditLine.AllowedGrossProfitPercent:
                        result = AdditionalWhereClause(result,
                              " Round([JeDtlWin].[AGP], 2) = @OriginalNumeric ");
                        break;

                    case BidProRangeEditLine.AcutalGrossProfitPercent:
                        result = AdditionalWhereClause(result,
                              "Round([JeDtlWin].[OGP], 2) = @OriginalNumeric ");
                        break;

                    // Text conditions compare the whole column value to the original string.
                    case BidProRangeEditLine.Area:
                        result = AdditionalWhereClause(result,
                              "[JeDtlWin].[Area] = @OriginalString");
                        break;

                    case BidProRangeEditLine.Supplier:
                        result = AdditionalWhereClause(result,
                              "[JeDtlWin].[Supplier] = @OriginalString");
                        break;

                    case BidProRangeEditLine.UserDefindedLineLabel1:
                        result = AdditionalWhereClause(result,
                              "[JeDtlWin].[User1] = @OriginalString");
                        break;

                    case BidProRangeEditLine.UserDefindedLineLabel2:
                        result = AdditionalWhereClause(result,
                              "[JeDtlWin].[User2] = @OriginalString");
                        break;
                }
            }
            return result;
        }
    }
}
