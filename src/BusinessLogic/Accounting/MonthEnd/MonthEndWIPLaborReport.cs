/*
 * Lists installer labor that counts as work in progress at month end. It selects installer rows
 * installed on or before the report date on orders not yet delivered by then, skipping orders
 * whose customer name ends in the void marker and rows marked DoNotAccrue. Query puts BASE_QUERY
 * on a new command, lets MonthEndWIPReportFind append the store filter and bind @Date, and reads
 * rows only when that filter reports itself active. Each row becomes one record whose Amount is
 * computed from the installer's rates, hours and quantity. WriteRecord then emits the record as
 * one CSV line.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using Newtonsoft.Json;
using Zenlavo.Database;
using Zenlavo.JsonModel.Converters;
using Zenlavo.Model.Common;
using Zenlavo.Model.Composite;
using Zenlavo.Model.Find;
using Zenlavo.Model.Types;
using Zenlavo.Resolvers;
using Zenlavo.Utility;

namespace Zenlavo.BusinessLogic.Accounting.MonthEnd {
    public class MonthEndWIPLaborReport : ICSVWriter {

        [JsonProperty]
        public string Store  { get; private set; }
        [JsonProperty]
        public string OrderNumber  { get; private set; }
        [JsonProperty]
        public string SoldTo  { get; private set; }
        [JsonProperty]
        public string BillingGroupDescription  { get; private set; }
        [JsonProperty]
        public string JobNumber  { get; private set; }
        [JsonProperty]
        public string Installer  { get; private set; }
        [JsonProperty]
        public string ProductCode  { get; private set; }
        [JsonProperty]
        public string Style  { get; private set; }
        [JsonProperty]
        [JsonConverter(typeof(ZenlavoDateConverter))]
        public Date OrderDate  { get; private set; }
        [JsonProperty]
        [JsonConverter(typeof(ZenlavoDateConverter))]
        public Date EstimatedDeliveryDate  { get; private set; }
        [JsonProperty]
        [JsonConverter(typeof(ZenlavoDateConverter))]
        public Date InstallDate  { get; private set; }
        [JsonProperty]
        public double Amount  { get; private set; }
        /// <summary>
        /// Kept out of JSON but still written to the CSV under Salesman1.
        /// </summary>
        [JsonIgnore]
        public string Salesperson1  { get; private set; }

        /// <summary>
        /// Raw pay inputs read from the row, used only to compute Amount in the reader constructor.
        /// </summary>
        private int _installerProvRateSeqNum;
        private double _installerOTRate;
        private double _installerRate;
        private double _installerDTRate;
        private string _installerPay_Type;
        private double _installerMiscEarn;
        private double _installerRegHours;
        private double _installerOvrHours;
        private double _installerDoubHours;
        private double _installerQtyInstalled;

        /// <summary>
        /// Used by JSON deserialization and chained from the reader constructor, so text fields
        /// start empty, dates null and Amount zero.
        /// </summary>
        [JsonConstructor]
        private MonthEndWIPLaborReport() {
            Store = "";
            OrderNumber = "";
            SoldTo = "";
            BillingGroupDescription = "";
            JobNumber = "";
            Installer = "";
            ProductCode = "";
            Style = "";
            OrderDate = null;
            EstimatedDeliveryDate = null;
            InstallDate = null;
            Salesperson1 = "";
            Amount = 0.0;
        }

        /// <summary>
        /// Reads columns by position, so every index must match the select order in BASE_QUERY,
        /// where FirstName is column 22, after the pay fields. Reordering that select list without
        /// updating these indexes shifts every value.
        /// </summary>
        private MonthEndWIPLaborReport(SqlDataReader rs, Dictionary<int, StoreDisplay> storeDct, bool combineStores) : this() {
            // Resolves the display store from the dictionary, merged according to combineStores,
            // and keeps its long caption; WriteRecord converts that caption back to a store code.
            Store = StoreResolver.ResolveDisplayStore(rs.GetInt32(0), storeDct, combineStores).StoreCaptionLong;
            OrderNumber = rs.GetString(1).EvalStringIgnoreTab();
            SoldTo = rs.GetString(2).EvalStringIgnoreTab();
            BillingGroupDescription = rs.GetString(3).EvalStringIgnoreTab();
            JobNumber = rs.GetString(4).EvalStringIgnoreTab();
            // The installer name is built from FirstName (column 22) and LastName (column 5),
            // passed in that order.
            Installer = Customer.Format(rs.GetString(22).EvalStringIgnoreTab(), rs.GetString(5).EvalStringIgnoreTab());
            ProductCode = rs.GetString(6).EvalStringIgnoreTab();
            Style = rs.GetString(7).EvalStringIgnoreTab();
            OrderDate = Date.DateFromString(rs.GetString(8));
            EstimatedDeliveryDate = Date.DateFromString(rs.GetString(9));
            InstallDate = Date.DateFromString(rs.GetString(10));
            Salesperson1 = rs.GetString(11).EvalStringIgnoreTab();
            _installerProvRateSeqNum = rs.GetInt32(12);
            _installerOTRate = rs.GetDouble(13);
            _installerRate = rs.GetDouble(14);
            _installerDTRate = rs.GetDouble(15);
            _installerPay_Type = rs.GetString(16);
            _installerMiscEarn = rs.GetDouble(17);
            _installerRegHours = rs.GetDouble(18);
            _installerOvrHours = rs.GetDouble(19);
            _installerDoubHours = rs.GetDouble(20);
            _installerQtyInstalled = rs.GetDouble(21);
            // Amount is computed here from rates, hours, misc earnings, quantity, rate sequence
            // and pay type; it is not read as a stored total.
            Amount = Provider.CalculateInstallerEarnings(_installerOTRate, _installerRate, _installerDTRate,
                                                         _installerMiscEarn, _installerRegHours, _installerOvrHours,
                                                         _installerDoubHours, _installerQtyInstalled,
                                                         _installerProvRateSeqNum, _installerPay_Type);
            Zenlavo.Model.Common.Installer.CalcInstallerEarnings();
        }

        private static string BASE_QUERY = "Select A.[Store],A.[Inv_Num],A.[Cust_Name],COALESCE(C.[Description],''),A.[JobNumber],D.[LastName],D.[Pr_Code],D.[Style],  A.[Inv_Date],A.[Prom_Date],D.[Install_Date],A.[Salesman1],  D.[ProvRateSeqNum],D.[OTRate],D.[Rate],D.[DTRate],D.[Pay_Type],D.[MiscEarn],D.[RegHours],D.[OvrHours],D.[DoubHours],D.[QtyInstalled], D.[FirstName]  From dbo.[Header] A With (NOLOCK)  Left Outer Join dbo.[GroupDetail] B With (NOLOCK) On A.[SeqNum] = B.[HeaderSeqNum]  Left Outer Join dbo.[GroupHead] C With (NOLOCK) On B.[GroupHeadSeqNum] = C.[SeqNum]  Join dbo.[Installer] D With (NOLOCK) On A.[Inv_Num] = D.[Inv_Num]  Where A.[ERRM] = 1 AND A.[Inv_Type] In (' ','L')  AND  A.[Cust_Name] Not Like '%**VOID**' AND D.[DoNotAccrue] = 0  AND (A.[Del_Date] = '' OR A.[Del_Date] > @Date) AND D.[Install_Date] <= @Date ";

        /// <summary>
        /// Returns null both when the filter is inactive (no Date, or a type the filter rejects)
        /// and when any exception is thrown. An empty list means the query ran and matched nothing.
        /// </summary>
        public static List<MonthEndWIPLaborReport> Query(MonthEndWIPReportFind inFind) {
            List<MonthEndWIPLaborReport> results = null;

            try {
                using( SqlCommand sqlCommand = DbLogon.SqlCommand ) {
                    // The command must be attached and given its text before BuildFilter, because
                    // the filter appends to CommandText and adds its parameters to this same
                    // command.
                    inFind.SqlCommand = sqlCommand;
                    inFind.SqlCommand.CommandText = BASE_QUERY;
                    inFind.BuildFilter();
                    if( inFind.FilterActive ) {
                        results = new List<MonthEndWIPLaborReport>();
                        using( SqlDataReader rs = inFind.SqlCommand.ExecuteReader() ) {
                            // Fetched once per query, not per row.
                            Dictionary<int, StoreDisplay> storeDct = StoreResolver.GetStoresDct();
                            while( rs.Read() ) {
                                results.Add(new MonthEndWIPLaborReport(rs, storeDct, inFind.CombineStores));
                            }
                        }
                    }
                }
            } catch( Exception ) {
                results = null;
            }
            return results;
        }

        /// <summary>
        /// Write line-value record for CSV output
        /// </summary>
        /// <param name="CSVOutput">CSV file</param>
        /// <param name="row">Future use [null for now]</param>
        public void WriteRecord(CSVOutputClass CSVOutput, ICSVWriter row) {
            // The order of these calls fixes the CSV column layout, and WriteRec closes the record
            // after the last column.
            CSVOutput.AddColumn("Store", StoreResolver.GetCSVStoreCodeFromResolvedString(Store));
            CSVOutput.AddColumn("Invoice Num", OrderNumber);
            CSVOutput.AddColumn("Sold To", SoldTo);
            CSVOutput.AddColumn("Bill Group", BillingGroupDescription);
            CSVOutput.AddColumn("(User Defined)", JobNumber);
            CSVOutput.AddColumn("Installer", Installer);
            CSVOutput.AddDateColumn("Order Date", OrderDate);
            CSVOutput.AddDateColumn("Est Del Date", EstimatedDeliveryDate);
            CSVOutput.AddDateColumn("Install Date", InstallDate);
            CSVOutput.AddColumn("PC", ProductCode);
            CSVOutput.AddColumn("Service", Style);
            CSVOutput.AddColumn("Amount", Amount);
            CSVOutput.AddColumn("Salesman1", Salesperson1);
            CSVOutput.WriteRec();
        }
    }
}
