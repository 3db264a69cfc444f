/*
 * Loads month-end accrued installer labor. Query hands a MonthEndAccruedLaborFind a fresh
 * SqlCommand and lets it build the SQL and parameters. The command runs only when the find reports
 * FilterActive, and each reader row becomes one record whose Amount is the installer earnings
 * computed from that row's rates and hours. The store dictionary is fetched once per query and
 * shared by every row, and GetCSVOutput writes each record as one CSV row through WriteRecord.
 */
using System.Collections.Generic;
using System.Data.SqlClient;
using Zenlavo.Database;
using Zenlavo.Resolvers;
using Zenlavo.Model.Types;
using Zenlavo.Utility;
using Zenlavo.Model.Common;
using Zenlavo.Model.Composite;
using Newtonsoft.Json;
using Zenlavo.JsonModel.Converters;

namespace Zenlavo.BusinessLogic.Accounting.MonthEnd
{
    /// <summary>
    /// Dates are serialized through ZenlavoDateConverter. Style is left out of JSON but is still
    /// written to the CSV Service column, while StyleNumber appears in JSON only.
    /// </summary>
    [JsonObject]
    public class MonthEndAccruedLabor : ICSVWriter
    {
        #region --- JRPoperties -------------------------------------------------
        [JsonProperty]
        public string Store { get; private set; }
        [JsonProperty]
        public string OrderNumber { get; private set; }
        [JsonProperty]
        public string SoldTo { get; private set; }
        [JsonProperty]
        public string BillingGroupDescription { get; private set; }
        [JsonProperty]
        public string JobNumber { get; private set; }
        [JsonProperty]
        public string Provider { get; private set; }
        [JsonProperty]
        public string ProductCode { get; private set; }
        [JsonIgnore]
        public string Style { get; private set; }
        [JsonProperty]
        public string StyleNumber { get; private set; }
        [JsonProperty]
        [JsonConverter(typeof(ZenlavoDateConverter))]
        public Date OrderDate { get; private set; }
        [JsonProperty]
        [JsonConverter(typeof(ZenlavoDateConverter))]
        public Date EstimatedDeliveryDate { get; private set; }
        [JsonProperty]
        [JsonConverter(typeof(ZenlavoDateConverter))]
        public Date InstallDate { get; private set; }
        [JsonProperty]
        public double Amount { get; private set; }
        #endregion

        #region --- Constructors -------------------------------------------------
        /// <summary>
        /// Gives JSON deserialization empty strings, null dates and a zero Amount as defaults; the
        /// reader constructor chains here first.
        /// </summary>
        [JsonConstructor]
        private MonthEndAccruedLabor()
        {
            Store = "";
            OrderNumber = "";
            SoldTo = "";
            BillingGroupDescription = "";
            JobNumber = "";
            Provider = "";
            ProductCode = "";
            Style = "";
            StyleNumber = "";
            OrderDate = null;
            EstimatedDeliveryDate = null;
            InstallDate = null;
            Amount = 0.00;
        }
        /// <summary>
        /// Maps one row of the find's SELECT by ordinal, so the select list in
        /// MonthEndAccruedLaborFind.ApplyFilters must keep these indexes in step. Every read uses a
        /// non-null getter (GetString, GetDouble, GetInt32), so a NULL in any read column throws.
        /// Through Query's catch, that makes the whole result null.
        /// </summary>
        private MonthEndAccruedLabor(SqlDataReader rs, Dictionary<int, StoreDisplay> storeDct, bool combineStores)
            : this()
        {
            // The displayed store is resolved from the store number in column 0 against the shared
            // dictionary, using the find's CombineStores flag.
            Store = StoreResolver.ResolveDisplayStore(rs.GetInt32(0), storeDct, combineStores).StoreCaptionLong;
            BillingGroupDescription = Utilities.EvalStringIgnoreTab(rs.GetString(1));
            SoldTo = Utilities.EvalStringIgnoreTab(rs.GetString(2));
            JobNumber = Utilities.EvalStringIgnoreTab(rs.GetString(3));
            OrderNumber = Utilities.EvalStringIgnoreTab(rs.GetString(4));
            OrderDate = Date.DateFromString(rs.GetString(5));
            EstimatedDeliveryDate = Date.DateFromString(rs.GetString(6));
            InstallDate = Date.DateFromString(rs.GetString(7));
            // Provider is built from the installer's first and last name columns, 8 and 9.
            Provider = Customer.Format(Utilities.EvalStringIgnoreTab(rs.GetString(8)), Utilities.EvalStringIgnoreTab(rs.GetString(9)));
            ProductCode = Utilities.EvalStringIgnoreTab(rs.GetString(10));
            Style = Utilities.EvalStringIgnoreTab(rs.GetString(11));
            StyleNumber = Utilities.EvalStringIgnoreTab(rs.GetString(12));
            int pRateSeqNum = rs.GetInt32(14);
            double otRate = rs.GetDouble(15);
            double rate = rs.GetDouble(16);
            double dtRate = rs.GetDouble(17);
            string payType = rs.GetString(18);
            double miscEarn = rs.GetDouble(19);
            double regHours = rs.GetDouble(20);
            double otHours = rs.GetDouble(21);
            double dtHours = rs.GetDouble(22);
            double qty = rs.GetDouble(23);
            // Amount is not read from the row. It is computed from the rate sequence, the three
            // rates, pay type, misc earnings, the three kinds of hours and the installed quantity
            // in columns 14 to 23.
            Amount = Zenlavo.Model.Composite.Provider.CalculateInstallerEarnings(otRate, rate, dtRate, miscEarn, regHours, otHours, dtHours, qty, pRateSeqNum, payType);
        }
        /// <summary>
        /// Returns null, not an empty list, in three cases: the ERRM setting is off, the find has
        /// no active filter (no Date), or anything throws. An empty list means the filter ran and
        /// matched no rows.
        /// </summary>
        public static List<MonthEndAccruedLabor> Query(MonthEndAccruedLaborFind find)
        {
            List<MonthEndAccruedLabor> list = null;

            try
            {
                // With the setting off, the find is marked inactive and nothing is queried.
                if (DbLogon.SystemConfiguration.CommonSettings.ERRM)
                {
                    // The command is stored on the find so that its filter-building code writes
                    // the SQL and parameters into it. The using block disposes it when Query ends.
                    using (SqlCommand cmd = find.SqlCommand = DbLogon.SqlCommand)
                    {
                        find.BuildFilter(false);
                        // ApplyFilters binds @Date and reports the filter active only when Date is
                        // set, so without a date the query text is never executed.
                        if (find.FilterActive)
                        {
                            Dictionary<int, StoreDisplay> storeDct = StoreResolver.GetStoresDct();
                            list = new List<MonthEndAccruedLabor>();
                            using (SqlDataReader rs = find.SqlCommand.ExecuteReader())
                            {
                                while (rs.Read())
                                {
                                    list.Add(new MonthEndAccruedLabor(rs, storeDct, find.CombineStores));
                                }
                            }
                        }
                    }
                }
                else
                {
                    find.FilterActive = false;
                }
            }
            catch (System.Exception)
            {
                // Any failure, including one part-way through reading, discards the rows already
                // read.
                list = null;
            }

            return list;
        }
        #endregion

        /// <summary>
        /// Writes one CSV row with columns in this fixed order. StyleNumber is not written, and
        /// Style goes under the Service heading.
        /// </summary>
        public void WriteRecord(CSVOutputClass CSVOutput, ICSVWriter inWriter)
        {
            CSVOutput.AddColumn("Store", Store);
            CSVOutput.AddColumn("Invoice Num", OrderNumber);
            CSVOutput.AddColumn("Sold To", SoldTo);
            CSVOutput.AddColumn("Bill Group", BillingGroupDescription);
            CSVOutput.AddColumn("(User Defined)", JobNumber);
            CSVOutput.AddColumn("Installer", Provider);
            CSVOutput.AddDateColumn("Order Date", OrderDate);
            CSVOutput.AddDateColumn("Est Del Date", EstimatedDeliveryDate);
            CSVOutput.AddDateColumn("Install Date", InstallDate);
            CSVOutput.AddColumn("PC", ProductCode);
            CSVOutput.AddColumn("Service ", Style);
            CSVOutput.AddColumn("Amount", Amount);
            CSVOutput.WriteRec();
        }

        /// <summary>
        /// Each record writes itself as one row, in list order, into a new CSVOutputClass; a null
        /// list throws.
        /// </summary>
        public static CSVOutputClass GetCSVOutput(List<MonthEndAccruedLabor> data)
        {
            CSVOutputClass CSVOutput = new CSVOutputClass();

            foreach (ICSVWriter thisrec in data)
            {
                thisrec.WriteRecord(CSVOutput, thisrec);
            }

            return CSVOutput;
        }
    }
}
