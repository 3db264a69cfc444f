/*
 * Loads paid payables detail lines for the selected account codes into report rows, and writes
 * each row out as a CSV record. List runs the detail query and builds one row per reader record
 * through the reader constructor. It then optionally merges the rows by store, supplier, invoice
 * and codes. Last, it reruns the same command with a per-check grouped query and stamps each row
 * with its check's discount and net totals. The store, account and sub-account dictionaries are
 * loaded once in List and shared by every row, and WriteRecord is called per row afterwards to
 * emit the columns in a fixed order.
 */
using NLog;
using Zenlavo.Database;
using Zenlavo.Model.Common;
using Zenlavo.Model.Find;
using Zenlavo.Model.Flags;
using Zenlavo.Model.Types;
using Zenlavo.Resolvers;
using Zenlavo.Utility;
using System;
using System.Collections.Generic;
using System.Data.SqlClient;

namespace Zenlavo.Model.GridDataSources {
    public class PayablesPaidByAccountCodeDataRow : ICSVWriter {

        /// <summary>
        /// Sets every string to empty, the dates to null and the amounts to zero, so rows built
        /// with object initializers during store combining start with no null strings.
        /// </summary>
        public PayablesPaidByAccountCodeDataRow() {
            Supplier = "";
            InvoiceNumber = "";
            InvoiceDate = null;
            TransactionDate = null;
            DatePaid = null;
            CheckNumber = "";
            CheckingAccount = "";
            GrossAmount = 0;
            Store = "";
            AccountCode = "";
            SubAccountCode = "";
            PayTo = "";
            PayToAddress1 = "";
            PayToAddress2 = "";
            PayToCityState = "";
            SupplierAddress1 = "";
            SupplierAddress2 = "";
            CityState = "";
            AccountNumber = "";
            DiscountAmount = 0;
            NetAmount = 0;
        }

        /// <summary>
        /// Reads one BASE_QUERY record by column position, so the SELECT order there must stay in
        /// step with the indexes used here. Columns 0 to 10 are not wrapped in IsNull, and
        /// GetString or GetInt32 throws on a database null; columns 11 to 18 always come back as
        /// strings. DiscountAmount and NetAmount stay zero here and are filled in later by List.
        /// </summary>
        public PayablesPaidByAccountCodeDataRow(SqlDataReader rs, bool inCombineStores, Dictionary<int, StoreDisplay> inStoresDct, Dictionary<string, string> inAccountCodesDct, Dictionary<string, string> inSubAccountCodesDct) {
            Supplier = rs.GetString(0);
            InvoiceNumber = rs.GetString(1);
            InvoiceDate = Date.DateFromString(rs.GetString(2));
            TransactionDate = Date.DateFromString(rs.GetString(3));
            DatePaid = Date.DateFromString(rs.GetString(4));
            CheckNumber = rs.GetString(5);
            CheckingAccount = rs.GetString(6);
            GrossAmount = rs.GetDouble(7);
            // A null dictionary is fetched here for this row alone; List passes dictionaries built
            // once, so the lookup is not repeated for each record.
            if (inStoresDct == null) {
                inStoresDct = StoreResolver.GetStoresDct();
            }

            // Store holds the resolved long caption, not the raw store number, and the combining
            // key and the CSV store column are both built from it.
            Store = StoreResolver.ResolveDisplayStore(rs.GetInt32(8), inStoresDct, inCombineStores).StoreCaptionLong;

            if (inAccountCodesDct == null) {
                inAccountCodesDct = AccountCodeResolver.GetAccountCodesDct(null);
            }
            AccountCode = AccountCodeResolver.ResolveDisplayAccountCode(rs.GetString(9)
                                                                                , inAccountCodesDct
                                                                                , false);//Don't clip
            if (inSubAccountCodesDct == null) {
                inSubAccountCodesDct = AccountCodeResolver.GetSubAccountCodesDct(null);
            }
            // The sub-account is resolved from the account code (column 9 again) together with the
            // integer Sub column turned into text, so a Sub of 3 is passed as "3".
            SubAccountCode = AccountCodeResolver.ResolveSubAccountCode(rs.GetString(9)
                                                                                , rs.GetInt32(10).ToString()
                                                                                , inSubAccountCodesDct);
            // Pay_To goes to PayTo, the Supl_ columns go to the supplier address fields and
            // CityState, the plain Address1, Address2 and City_State columns go to the PayTo
            // fields, and SS_Number goes to AccountNumber.
            PayTo = rs.GetString(11);
            SupplierAddress1 = rs.GetString(12);
            SupplierAddress2 = rs.GetString(13);
            CityState = rs.GetString(14);
            PayToAddress1 = rs.GetString(15);
            PayToAddress2 = rs.GetString(16);
            PayToCityState = rs.GetString(17);
            AccountNumber = rs.GetString(18);
        }

        /// <summary>
        /// Any exception in the two queries or in row building yields an empty list instead of
        /// propagating, so a caller sees a failure the same way as a search with no matches.
        /// </summary>
        public static List<PayablesPaidByAccountCodeDataRow> List(PayablesPaidByAccountCodeFind inPBACFind) {
            List<PayablesPaidByAccountCodeDataRow> retVal = new List<PayablesPaidByAccountCodeDataRow>();
            Dictionary<int, StoreDisplay> storesDct = StoreResolver.GetStoresDct();
            Dictionary<string, string> acctCodesDct = AccountCodeResolver.GetAccountCodesDct(null);
            Dictionary<string, string> subAcctCodesDct = AccountCodeResolver.GetSubAccountCodesDct(null);

            Dictionary<string, PayablesPaidByAccountCodeDataRow> combinedRows = new Dictionary<string, PayablesPaidByAccountCodeDataRow>();

            try {
                using (SqlCommand cmd = DbLogon.SqlCommand) {
                    // The find object keeps this command, and the query text, the IN clause on
                    // [APDetail].[Act] and BuildFilter are all applied through
                    // inPBACFind.SqlCommand.
                    inPBACFind.SqlCommand = cmd;

                    inPBACFind.SqlCommand.CommandText = BASE_QUERY;
                    SqlHelper.AddSqlInClause(inPBACFind.SqlCommand, "", "[APDetail].[Act]", inPBACFind.AccountCodes, true, false);

                    inPBACFind.BuildFilter(false);
                    using (var rs = inPBACFind.SqlCommand.ExecuteReader()) {
                        while (rs.Read()) {
                            PayablesPaidByAccountCodeDataRow adr = new PayablesPaidByAccountCodeDataRow(rs, inPBACFind.CombineStores, storesDct, acctCodesDct, subAcctCodesDct);
                            retVal.Add(adr);
                        }

                        // Rows share a key of
                        // Store|Supplier|InvoiceNumber|AccountCode|SubAccountCode. The first row
                        // for a key is copied whole, and each later match only adds its
                        // GrossAmount, so that match's dates, check number and addresses are
                        // dropped. Example: two lines for the same invoice and codes, with gross
                        // 40 and 60 and stores that resolve to the same caption, become one row of
                        // 100 that carries the first line's check.
                        if (inPBACFind.CombineStores) {
                            foreach (PayablesPaidByAccountCodeDataRow pbacdr in retVal) {
                                string uniqueKey = pbacdr.Store + "|" + pbacdr.Supplier + "|" + pbacdr.InvoiceNumber + "|" + pbacdr.AccountCode + "|" + pbacdr.SubAccountCode;
                                if (!combinedRows.ContainsKey(uniqueKey)) {
                                    combinedRows[uniqueKey] = new PayablesPaidByAccountCodeDataRow { 
                                        Store = pbacdr.Store, Supplier = pbacdr.Supplier, InvoiceNumber = pbacdr.InvoiceNumber 
                                        , InvoiceDate = pbacdr.InvoiceDate, TransactionDate = pbacdr.TransactionDate, DatePaid = pbacdr.DatePaid
                                        , CheckNumber = pbacdr.CheckNumber, CheckingAccount = pbacdr.CheckingAccount, GrossAmount = pbacdr.GrossAmount, AccountCode = pbacdr.AccountCode, SubAccountCode = pbacdr.SubAccountCode
                                        , PayTo = pbacdr.PayTo, PayToAddress1 = pbacdr.PayToAddress1
                                        , PayToAddress2 = pbacdr.PayToAddress2, PayToCityState = pbacdr.PayToCityState
                                        , SupplierAddress1 = pbacdr.SupplierAddress1, SupplierAddress2 = pbacdr.SupplierAddress2
                                        , CityState = pbacdr.CityState, AccountNumber = pbacdr.AccountNumber};
                                } else {
                                    combinedRows[uniqueKey].GrossAmount += pbacdr.GrossAmount;
                                }
                            }

                            // retVal is replaced by the merged rows. With CombineStores off, every
                            // detail line stays a separate row.
                            retVal.Clear();
                            foreach (KeyValuePair<string, PayablesPaidByAccountCodeDataRow> combo in combinedRows) {
                                retVal.Add(combo.Value);
                            }
                        }
                    }

                    //Discount $ Should really be a distribution adjustment seeing as we have no place to put it.
                    inPBACFind.SqlCommand.CommandText = BASE_QUERYGROUP;
                    // Maps "checking account|check number" to a (discount, net) pair summed over
                    // all detail lines of that check. Example: a Disc_Rate of 0.02 on a
                    // Discountable of 100 with a Non_Disc of 10 gives a discount of 2 and a net of
                    // 10 + 100 - 2 = 108. The grouped text replaces the detail text on the same
                    // command, and any parameters added earlier stay attached.
                    Dictionary<string, Tuple<double, double>> DiscTotals = new Dictionary<string, Tuple<double, double>>();
                    using (var rs = inPBACFind.SqlCommand.ExecuteReader()) {
                        while (rs.Read()) {
                            string chkNum = rs.GetString(0);
                            // GROUP BY already returns one record per key, so this only guards
                            // against a repeated key, and the first value is kept.
                            if (!DiscTotals.ContainsKey(chkNum)) {
                                Tuple<double, double> totals = new Tuple<double, double>(rs.GetDouble(1), rs.GetDouble(2));
                                DiscTotals.Add(chkNum, totals);
                            }
                        }
                    }

                    // The totals are per check, not per line, so every row paid by the same check
                    // gets the same discount and net, each rounded to two places. The key must
                    // equal the SQL expression: the account part taken from CheckingAccount, then
                    // "|", then CheckNumber. A row with no match keeps zero for both amounts.
                    foreach (PayablesPaidByAccountCodeDataRow pbacdr in retVal) {
                        string chkNum = AccountCodeResolver.GetAccountCodeFromResolvedString(pbacdr.CheckingAccount) + "|" + pbacdr.CheckNumber;
                        if (DiscTotals.ContainsKey(chkNum)) {
                            pbacdr.DiscountAmount = MathHelper.Round(DiscTotals[chkNum].Item1, 2);
                            pbacdr.NetAmount = MathHelper.Round(DiscTotals[chkNum].Item2, 2);
                        }
                    }
                }
            } catch (Exception) {
                retVal = new List<PayablesPaidByAccountCodeDataRow>();
            }

            return retVal;
        }

        public void GetTotals(PayablesPaidByAccountCodeFind inPRFind) {
            //Placeholder in case we wish to do totals later.
        }

        /// <summary>
        /// Headers do not always follow property names. "Act Code" is the code taken from
        /// CheckingAccount, "Payment Type" is the resolved AccountCode, "GLCode" is the code taken
        /// back out of that resolved AccountCode, and "TaxID" is AccountNumber.
        /// </summary>
        public void WriteRecord(CSVOutputClass CSVOutput, ICSVWriter inWriter) {
            //Supplier|InvoiceNumber|InvoiceDate|TransactionDate|DatePaid|CheckNumber|CheckingAccount|GrossAmount|Store|AccountCode|SubAccountCode|PayTo|PayToAddress1|PayToAddress2|PayToCityState|SupplierAddress1|SupplierAddress2|CityState|AccountNumber
            CSVOutput.AddColumn("Store", StoreResolver.GetCSVStoreCodeFromResolvedString(Store));
            CSVOutput.AddColumn("Act Code", AccountCodeResolver.GetAccountCodeFromResolvedString(CheckingAccount));
            CSVOutput.AddColumn("Payment Type", AccountCode);
            CSVOutput.AddColumn("Sub Code", AccountCodeResolver.GetSubAccountCodeFromResolvedString(SubAccountCode));
            CSVOutput.AddColumn("Supplier", Supplier);
            CSVOutput.AddColumn("Inv Number", InvoiceNumber);
            CSVOutput.AddColumn("Inv Date", InvoiceDate);
            CSVOutput.AddColumn("Trans Date", TransactionDate);
            CSVOutput.AddColumn("Date Paid", DatePaid);
            CSVOutput.AddColumn("Check Num", CheckNumber);
            CSVOutput.AddColumn("Gross Amount", GrossAmount);
            CSVOutput.AddColumn("GLCode", AccountCodeResolver.GetAccountCodeFromResolvedString(AccountCode));
            CSVOutput.AddColumn("Disc Amt", DiscountAmount);
            CSVOutput.AddColumn("Net Amt", NetAmount);

            CSVOutput.AddColumn("Checking Account", CheckingAccount);
            CSVOutput.AddColumn("SupplierAddress1", SupplierAddress1);
            CSVOutput.AddColumn("SupplierAddress2", SupplierAddress2);
            CSVOutput.AddColumn("SupplierCityState", CityState);
            CSVOutput.AddColumn("PayTo", PayTo);
            CSVOutput.AddColumn("PayToAddress1", PayToAddress1);
            CSVOutput.AddColumn("PayToAddress2", PayToAddress2);
            CSVOutput.AddColumn("PayToCityState", PayToCityState);
            CSVOutput.AddColumn("TaxID", AccountNumber);

            CSVOutput.WriteRec();
        }

        private static readonly Logger LOG = LogManager.GetLogger(typeof(PayablesPaidByAccountCodeDataRow).FullName);

        #region Properties

        public string Supplier {
            get;
            set;
        }
        public string InvoiceNumber {
            get;
            set;
        }
        public Date InvoiceDate {
            get;
            set;
        }
        public Date TransactionDate {
            get;
            set;
        }
        public Date DatePaid {
            get;
            set;
        }
        public string CheckNumber {
            get;
            set;
        }
        public string CheckingAccount {
            get;
            set;
        }
        public double GrossAmount {
            get;
            set;
        }
        public string Store {
            get;
            set;
        }
        public string AccountCode {
            get;
            set;
        }
        public string SubAccountCode {
            get;
            set;
        }
        public string SupplierAddress1 {
            get;
            set;
        }
        public string SupplierAddress2 {
            get;
            set;
        }
        public string CityState {
            get;
            set;
        }
        public string PayTo {
            get;
            set;
        }
        public string PayToAddress1 {
            get;
            set;
        }
        public string PayToAddress2 {
            get;
            set;
        }
        public string PayToCityState {
            get;
            set;
        }
        public string AccountNumber {
            get;
            set;
        }
        public double DiscountAmount {
            get;
            set;
        }
        public double NetAmount {
            get;
            set;
        }
        #endregion

        /// <summary>
        /// The column order here fixes the indexes used by the reader constructor. The left outer
        /// join keeps payables that have no Supplier row, and IsNull turns the missing supplier
        /// columns into empty strings.
        /// </summary>
        private static string BASE_QUERY = "Select [ActsPay].[Supplier], [ActsPay].[Inv_Num], [ActsPay].[Inv_Date], [ActsPay].[Trans_Date], [ActsPay].[Date_Paid], " +
                                                " [ActsPay].[Chk_Num], [ActsPay].[Chk_Act], [APDetail].[Amt] As 'Gross Amount', " +
                                                " [APDetail].[Store_Loc], [APDetail].[Act], [APDetail].[Sub]," +
                                                "Isnull([Supplier].[Pay_To],'')," +
                                                " IsNull([Supplier].[Supl_Address1],''),IsNull([Supplier].[Supl_Address2],''), " +
                                                " IsNull([Supplier].[Supl_City_State],''),IsNull([Supplier].[Address1],''),IsNull([Supplier].[Address2],''), " +
                                                "IsNull([Supplier].[City_State],''),IsNull([Supplier].[SS_Number],'') " +
                                        " From [ActsPay] " +
                                        " Join APDetail On [APDetail].[APSeqNum] = [ActsPay].[SeqNum] " +
                                        " Left Outer Join [Supplier] On [ActsPay].[Supplier] = [Supplier].[Supplier]";


        /// <summary>
        /// Groups by [Chk_Act] + '|' + [Chk_Num]. The discount sum uses the unrounded rate product,
        /// while the net sum subtracts that product rounded to cents line by line. The text carries
        /// no filter of its own, and List only reads the entries whose keys match returned rows.
        /// </summary>
        private static string BASE_QUERYGROUP = "Select [Chk_Act] + '|' + [Chk_Num], Sum([Disc_Rate] * [Discountable]),Sum([Non_Disc] + [Discountable] - Round([Disc_Rate] * [Discountable],2)) " +
                                                "From[ActsPay] Join[APDetail] On[APDetail].[APSeqNum] = [ActsPay].[SeqNum] Group By[Chk_Act] + '|' + [Chk_Num]";
    }
}
