/*
 * Loads the rows of a job cost analysis report from a SQL query, can split each two-salesperson
 * invoice into two rows, and writes rows out as CSV records. Get hands a find object a database
 * command, lets it build the query, and then reads the result set. Each result row becomes an
 * object through the reader constructor, which reads columns by fixed position. Get then adds the
 * profit-after-commission figures. When the find asks for it, Split copies a row through the copy
 * constructor and divides the money amounts between the original and the copy. GetCsvOutput then
 * feeds every row through WriteRecord into one CSV output.
 */
using Zenlavo.Database;
using Zenlavo.Model.Find;
using Zenlavo.Model.Flags;
using Zenlavo.Model.GridDataSources;
using Zenlavo.Model.Types;
using Zenlavo.Resolvers;
using Zenlavo.Utility;
using System.Collections.Generic;
using System.Data.SqlClient;

namespace Zenlavo.Model.GridDataSources
{

    /// <summary>
    /// One row of the report; it also writes itself as a CSV record through WriteRecord.
    /// </summary>
    public class JobCostAnalysisDetailExtendedAndAbbreviatedDataRow: ICSVWriter
    {
        /// <summary>
        /// Not a database column; the reader constructor resolves it from StoreCode and the store
        /// dictionary.
        /// </summary>
        public string StoreCaptionLong { get; set; }
        public int StoreCode { get; set; }
        public Date OrderDate { get; set; }
        public string InvoiceNumber { get; set; }
        public string SalesPerson1 { get; set; }
        public string SalesPerson2 { get; set; }
        public string Customer { get; set; }
        public string ShipToName { get; set; }
        public string CustomerType { get; set; }
        public Date DeliveryDate { get; set; }
        public double InvoiceTotal { get; set; }
        public double MaterialSales { get; set; }
        public double NetSales { get; set; }
        public double GrossMaterialCost { get; set; }
        public double OverHead { get; set; }
        public double Freight { get; set; }
        public double TaxCost { get; set; }
        public double RegularLabor { get; set; }
        public double ExtraLabor { get; set; }
        public double Profit { get; set; }
        public double GrossProfitPrecentGrossSales { get; set; }
        public double GrossProfitPrecentMaterialSales { get; set; }
        public double GrossProfitPercent { get; set; }
        public string JobID { get; set; }
        public string BillingGroupName { get; set; }
        /// <summary>
        /// Parsed from the string in column 24 by MemberTypeExtension.FromDatabaseString.
        /// </summary>
        public MemberType MemberType { get; set; }
        public int MemberNumber { get; set; }
        public string RefferingMemberName { get; set; }
        public string ShipAddress1 { get; set; }
        public string Phase { get; set; }
        public string Tract { get; set; }
        public string Block { get; set; }
        public string Lot { get; set; }
        public string AdSource { get; set; }
        public string OrderType { get; set; }
        public string ServiceType { get; set; }
        public string ContractType { get; set; }
        public string PrimaryInvoiceNumber { get; set; }
        public string ProjectNumber { get; set; }
        public double InstallationServiceCharge { get; set; }
        public string ShipCity { get; set; }
        public string ShipState { get; set; }
        public string ShipZip { get; set; }
        public double TotalCommBySalesPerson1 { get; set; }
        public double TotalCommBySalesPerson2 { get; set; }
        public double CommissionDollars { get; set; }
        /// <summary>
        /// Both flags come from single-byte columns converted by Utilities.ConvertType, which is
        /// given false as its fallback.
        /// </summary>
        public bool PartialBillGroup { get; set; }
        public bool Voided { get; set; }
        /// <summary>
        /// Parsed from the string in column 47 by OrderTypeFlagHelper.GetOrderType; the separate
        /// OrderType property keeps the raw string from column 33.
        /// </summary>
        public OrderTypeFlag InvoiceType { get; set; }
        /// <summary>
        /// Left false by both constructors' reads. Split sets it to true on both the original row
        /// and its copy.
        /// </summary>
        public bool AmountSplit { get; set; }
        /// <summary>
        /// These two values are not read from the database; Get computes them from Profit,
        /// CommissionDollars and NetSales after each row is built.
        /// </summary>
        public double ProfitAfterCommissionDollars { get; set; }
        public double ProfitAfterCommissionPercent { get; set; }
        /// <summary>
        /// Read from column 48. Split passes it to every amount adjustment for both halves of a
        /// split row.
        /// </summary>
        public double CommissionPercent { get; set; }
        public double MiscCostAbbr { get; set; }
        public double InstallationCostAbbr { get; set; }

        /// <summary>
        /// Member-by-member copy used by Split so the second row starts with every value of the
        /// first. A null original throws NullReferenceException at the first read.
        /// </summary>
        public JobCostAnalysisDetailExtendedAndAbbreviatedDataRow(JobCostAnalysisDetailExtendedAndAbbreviatedDataRow original)
        {
            StoreCaptionLong = original.StoreCaptionLong;
            StoreCode = original.StoreCode;
            OrderDate = original.OrderDate;
            InvoiceNumber = original.InvoiceNumber;
            SalesPerson1 = original.SalesPerson1;
            SalesPerson2 = original.SalesPerson2;
            Customer = original.Customer;
            ShipToName = original.ShipToName;
            CustomerType = original.CustomerType;
            DeliveryDate = original.DeliveryDate;
            InvoiceTotal = original.InvoiceTotal;
            MaterialSales = original.MaterialSales;
            NetSales = original.NetSales;
            GrossMaterialCost = original.GrossMaterialCost;
            OverHead = original.OverHead;
            Freight = original.Freight;
            TaxCost = original.TaxCost;
            RegularLabor = original.RegularLabor;
            ExtraLabor = original.ExtraLabor;
            Profit = original.Profit;
            GrossProfitPrecentGrossSales = original.GrossProfitPrecentGrossSales;
            GrossProfitPrecentMaterialSales = original.GrossProfitPrecentMaterialSales;
            GrossProfitPercent = original.GrossProfitPercent;
            JobID = original.JobID;
            BillingGroupName = original.BillingGroupName;
            MemberType = original.MemberType;
            MemberNumber = original.MemberNumber;
            RefferingMemberName = original.RefferingMemberName;
            ShipAddress1 = original.ShipAddress1;
            Phase = original.Phase;
            Tract = original.Tract;
            Block = original.Block;
            Lot = original.Lot;
            AdSource = original.AdSource;
            OrderType = original.OrderType;
            ServiceType = original.ServiceType;
            ContractType = original.ContractType;
            PrimaryInvoiceNumber = original.PrimaryInvoiceNumber;
            ProjectNumber = original.ProjectNumber;
            InstallationServiceCharge = original.InstallationServiceCharge;
            ShipCity = original.ShipCity;
            ShipState = original.ShipState;
            ShipZip = original.ShipZip;
            TotalCommBySalesPerson1 = original.TotalCommBySalesPerson1;
            TotalCommBySalesPerson2 = original.TotalCommBySalesPerson2;
            CommissionDollars = original.CommissionDollars;
            PartialBillGroup = original.PartialBillGroup;
            Voided = original.Voided;
            InvoiceType = original.InvoiceType;
            AmountSplit = original.AmountSplit;
            ProfitAfterCommissionDollars = original.ProfitAfterCommissionDollars;
            ProfitAfterCommissionPercent = original.ProfitAfterCommissionPercent;
            CommissionPercent = original.CommissionPercent;
            MiscCostAbbr = original.MiscCostAbbr;
            InstallationCostAbbr = original.InstallationCostAbbr;
        }

        /// <summary>
        /// Reads one result row by column position, so the query's SELECT list must keep exactly
        /// this order, columns 0 through 50. The typed SqlDataReader getters do not convert, so
        /// each column must already have the matching SQL type. A NULL in any column read with
        /// these getters throws SqlNullValueException.
        /// </summary>
        public JobCostAnalysisDetailExtendedAndAbbreviatedDataRow(SqlDataReader rs, Dictionary<int, StoreDisplay> storeDct, bool combine)
        {
            // StoreCode has to be read first because the next line resolves the caption from it.
            StoreCode = rs.GetInt32(0);
            // combine is passed to the resolver unchanged. Whatever display store the resolver
            // returns supplies only its long caption here.
            StoreCaptionLong = StoreResolver.ResolveDisplayStore(StoreCode, storeDct, combine).StoreCaptionLong;
            // Both dates arrive as strings and are parsed by the Date type's constructor.
            OrderDate = new Date(rs.GetString(1));
            InvoiceNumber = rs.GetString(2);
            SalesPerson1 = rs.GetString(3);
            SalesPerson2 = rs.GetString(4);
            Customer = rs.GetString(5);
            ShipToName = rs.GetString(6);
            CustomerType = rs.GetString(7);
            DeliveryDate = new Date(rs.GetString(8));
            InvoiceTotal = rs.GetDouble(9);
            MaterialSales = rs.GetDouble(10);
            NetSales = rs.GetDouble(11);
            GrossMaterialCost = rs.GetDouble(12);
            OverHead = rs.GetDouble(13);
            Freight = rs.GetDouble(14);
            TaxCost = rs.GetDouble(15);
            RegularLabor = rs.GetDouble(16);
            ExtraLabor = rs.GetDouble(17);
            Profit = rs.GetDouble(18);
            GrossProfitPrecentGrossSales = rs.GetDouble(19);
            GrossProfitPrecentMaterialSales = rs.GetDouble(20);
            GrossProfitPercent = rs.GetDouble(21);
            JobID = rs.GetString(22);
            BillingGroupName = rs.GetString(23);
            MemberType = MemberTypeExtension.FromDatabaseString(rs.GetString(24));
            MemberNumber = rs.GetInt32(25);
            RefferingMemberName = rs.GetString(26);
            ShipAddress1 = rs.GetString(27);
            Phase = rs.GetString(28);
            Tract = rs.GetString(29);
            Block = rs.GetString(30);
            Lot = rs.GetString(31);
            AdSource = rs.GetString(32);
            OrderType = rs.GetString(33);
            ServiceType = rs.GetString(34);
            ContractType = rs.GetString(35);
            PrimaryInvoiceNumber = rs.GetString(36);
            ProjectNumber = rs.GetString(37);
            InstallationServiceCharge = rs.GetDouble(38);
            ShipCity = rs.GetString(39);
            ShipState = rs.GetString(40);
            ShipZip = rs.GetString(41);
            TotalCommBySalesPerson1 = rs.GetDouble(42);
            TotalCommBySalesPerson2 = rs.GetDouble(43);
            CommissionDollars = rs.GetDouble(44);
            // Reading a byte means these two columns must be tinyint in the result set.
            PartialBillGroup = Utilities.ConvertType<bool>(rs.GetByte(45), false);
            Voided = Utilities.ConvertType<bool>(rs.GetByte(46), false);
            InvoiceType = OrderTypeFlagHelper.GetOrderType(rs.GetString(47));
            // Columns 48 to 50 fill CommissionPercent and the two abbreviated cost fields.
            // ProfitAfterCommission and AmountSplit are not read here and keep their defaults
            // until Get or Split sets them.
            CommissionPercent = rs.GetDouble(48);
            MiscCostAbbr = rs.GetDouble(49);
            InstallationCostAbbr = rs.GetDouble(50);
        }

        /// <summary>
        /// Returns an empty list, never null, when find is null. Otherwise it returns one entry per
        /// result row, plus one extra entry for each row that Split divides. Exceptions from the
        /// query or the reader propagate, and the command and the reader are still disposed.
        /// </summary>
        public static List<JobCostAnalysisDetailExtendedAndAbbreviatedDataRow> Get(JobCostAnalysisDetailExtendedAndAbbreviatedFind find)
        {
            List<JobCostAnalysisDetailExtendedAndAbbreviatedDataRow> data = new List<JobCostAnalysisDetailExtendedAndAbbreviatedDataRow>();

            if (find != null)
            {
                using (var cmd = DbLogon.SqlCommand)
                {
                    // The command is attached to find before SetBaseQuery and BuildFilter run, and
                    // the reader below executes find.SqlCommand. The text and parameters those two
                    // calls leave on the command are therefore what runs.
                    find.SqlCommand = cmd;
                    find.SetBaseQuery();
                    find.BuildFilter(false);
                    List<JobCostAnalysisDetailExtendedAndAbbreviatedDataRow> records = new List<JobCostAnalysisDetailExtendedAndAbbreviatedDataRow>();
                    using (var rs = find.SqlCommand.ExecuteReader())
                    {
                        // The store dictionary is fetched once and shared by every row built from
                        // this reader.
                        var storeDct = StoreResolver.GetStoresDct();
                        while (rs.Read())
                        {
                            JobCostAnalysisDetailExtendedAndAbbreviatedDataRow record = new JobCostAnalysisDetailExtendedAndAbbreviatedDataRow(rs, storeDct, find.CombineStores);
                            // Example: Profit 1250.456 and CommissionDollars 300.10 give 950.356,
                            // which rounds to 950.36.
                            record.ProfitAfterCommissionDollars = MathHelper.Round(record.Profit - record.CommissionDollars, 2);
                            // Continuing the example, with NetSales of 4000 the result is 950.36 /
                            // 4000 * 100 = 23.759, kept to three places. These are doubles, so a
                            // NetSales of zero does not throw; the division gives Infinity or NaN
                            // before rounding.
                            record.ProfitAfterCommissionPercent = MathHelper.Round((record.ProfitAfterCommissionDollars / record.NetSales) * 100, 3);
                            // The row is added before Split runs. Split changes this same object,
                            // so the list ends up holding the adjusted amounts, and the copy
                            // follows directly after it.
                            records.Add(record);
                            // Split runs after the profit-after-commission figures are set, so the
                            // copy inherits those two values as they stand and Split does not
                            // recompute them.
                            if (find.SplitSalesPerson)
                            {
                                JobCostAnalysisDetailExtendedAndAbbreviatedDataRow split = record.Split();
                                if (split != null) records.Add(split);
                            }
                        }
                    }
                    // data is replaced only after the reader has been read to the end, so a
                    // failure part way through never returns a partial list.
                    data = records;
                }
            }
            return data;
        }

        /// <summary>
        /// Returns null and changes nothing unless both salesperson names contain non-whitespace
        /// text. Otherwise it returns a copy credited to the second salesperson and rewrites the
        /// money amounts on both rows. Get calls it at most once per row. A second call would copy
        /// again and adjust amounts that have already been adjusted.
        /// </summary>
        JobCostAnalysisDetailExtendedAndAbbreviatedDataRow Split()
        {
            JobCostAnalysisDetailExtendedAndAbbreviatedDataRow split = null;
            if (!string.IsNullOrWhiteSpace(SalesPerson1) && !string.IsNullOrWhiteSpace(SalesPerson2))
            {
                // The copy gets the second salesperson as SalesPerson1 but still keeps
                // SalesPerson2, while this row keeps both names.
                split = new JobCostAnalysisDetailExtendedAndAbbreviatedDataRow(this);
                split.SalesPerson1 = SalesPerson2;

                // The original row's amounts pass through CalcPennyDiff with 1 as the third
                // argument, and the copy's amounts use 2. Each field's value is taken from the
                // copy constructor's snapshot, so both halves start from the same full amount.
                InvoiceTotal = MathHelper.CalcPennyDiff(InvoiceTotal, 2, 1, CommissionPercent);
                MaterialSales = MathHelper.CalcPennyDiff(MaterialSales, 2, 1, CommissionPercent);
                NetSales = MathHelper.CalcPennyDiff(NetSales, 2, 1, CommissionPercent);
                GrossMaterialCost = MathHelper.CalcPennyDiff(GrossMaterialCost, 2, 1, CommissionPercent);
                OverHead = MathHelper.CalcPennyDiff(OverHead, 2, 1, CommissionPercent);
                Freight = MathHelper.CalcPennyDiff(Freight, 2, 1, CommissionPercent);
                TaxCost = MathHelper.CalcPennyDiff(TaxCost, 2, 1, CommissionPercent);
                RegularLabor = MathHelper.CalcPennyDiff(RegularLabor, 2, 1, CommissionPercent);
                ExtraLabor = MathHelper.CalcPennyDiff(ExtraLabor, 2, 1, CommissionPercent);
                Profit = MathHelper.CalcPennyDiff(Profit, 2, 1, CommissionPercent);
                // Only these eleven amounts are divided. InstallationServiceCharge, the
                // per-salesperson commission totals, the gross-profit percentages and the two
                // abbreviated costs stay at their full values on both rows.
                CommissionDollars = MathHelper.CalcPennyDiff(CommissionDollars, 2, 1, CommissionPercent);

                split.InvoiceTotal = MathHelper.CalcPennyDiff(split.InvoiceTotal, 2, 2, split.CommissionPercent);
                split.MaterialSales = MathHelper.CalcPennyDiff(split.MaterialSales, 2, 2, split.CommissionPercent);
                split.NetSales = MathHelper.CalcPennyDiff(split.NetSales, 2, 2, split.CommissionPercent);
                split.GrossMaterialCost = MathHelper.CalcPennyDiff(split.GrossMaterialCost, 2, 2, split.CommissionPercent);
                split.OverHead = MathHelper.CalcPennyDiff(split.OverHead, 2, 2, split.CommissionPercent);
                split.Freight = MathHelper.CalcPennyDiff(split.Freight, 2, 2, split.CommissionPercent);
                split.TaxCost = MathHelper.CalcPennyDiff(split.TaxCost, 2, 2, split.CommissionPercent);
                split.RegularLabor = MathHelper.CalcPennyDiff(split.RegularLabor, 2, 2, split.CommissionPercent);
                split.ExtraLabor = MathHelper.CalcPennyDiff(split.ExtraLabor, 2, 2, split.CommissionPercent);
                split.Profit = MathHelper.CalcPennyDiff(split.Profit, 2, 2, split.CommissionPercent);
                // This line uses this row's CommissionPercent, but the copy holds the same value,
                // so the result matches split.CommissionPercent.
                split.CommissionDollars = MathHelper.CalcPennyDiff(split.CommissionDollars, 2, 2, CommissionPercent);

                // Both rows are marked, so the CSV output shows which records came from a divided
                // invoice.
                AmountSplit = true;
                split.AmountSplit = true;
            }

            return split;
        }

        /// <summary>
        /// Adds one named column per property in a fixed order and then commits the record with
        /// WriteRec. Every record therefore has the same 54 columns in the same sequence.
        /// </summary>
        public void WriteRecord(CSVOutputClass CSVOutput, ICSVWriter inWriter)
        {
            CSVOutput.AddColumn("StoreCaptionLong", StoreResolver.GetCSVStoreCodeFromResolvedString(StoreCode.ToString()));
            CSVOutput.AddColumn("StoreCode", StoreCode);
            CSVOutput.AddColumn("OrderDate", OrderDate);
            CSVOutput.AddColumn("InvoiceNumber", InvoiceNumber);
            CSVOutput.AddColumn("SalesPerson1", SalesPerson1);
            CSVOutput.AddColumn("SalesPerson2", SalesPerson2);
            CSVOutput.AddColumn("Customer", Customer);
            CSVOutput.AddColumn("ShipToName", ShipToName);
            CSVOutput.AddColumn("CustomerType", CustomerType);
            CSVOutput.AddColumn("DeliveryDate", DeliveryDate);
            CSVOutput.AddColumn("InvoiceTotal", InvoiceTotal);
            CSVOutput.AddColumn("MaterialSales", MaterialSales);
            CSVOutput.AddColumn("NetSales", NetSales);
            CSVOutput.AddColumn("GrossMaterialCost", GrossMaterialCost);
            CSVOutput.AddColumn("OverHead", OverHead);
            CSVOutput.AddColumn("Freight", Freight);
            CSVOutput.AddColumn("TaxCost", TaxCost);
            CSVOutput.AddColumn("RegularLabor", RegularLabor);
            CSVOutput.AddColumn("ExtraLabor", ExtraLabor);
            CSVOutput.AddColumn("Profit", Profit);
            CSVOutput.AddColumn("GrossProfitPrecentGrossSales", GrossProfitPrecentGrossSales);
            CSVOutput.AddColumn("GrossProfitPrecentMaterialSales", GrossProfitPrecentMaterialSales);
            CSVOutput.AddColumn("GrossProfitPercent", GrossProfitPercent);
            CSVOutput.AddColumn("JobID", JobID);
            CSVOutput.AddColumn("BillingGroupName", BillingGroupName);
            CSVOutput.AddColumn("MemberType", MemberType);
            CSVOutput.AddColumn("MemberNumber", MemberNumber);
            CSVOutput.AddColumn("RefferingMemberName", RefferingMemberName);
            CSVOutput.AddColumn("ShipAddress1", ShipAddress1);
            CSVOutput.AddColumn("Phase", Phase);
            CSVOutput.AddColumn("Tract", Tract);
            CSVOutput.AddColumn("Block", Block);
            CSVOutput.AddColumn("Lot", Lot);
            CSVOutput.AddColumn("AdSource", AdSource);
            CSVOutput.AddColumn("OrderType", OrderType);
            CSVOutput.AddColumn("ServiceType", ServiceType);
            CSVOutput.AddColumn("ContractType", ContractType);
            CSVOutput.AddColumn("PrimaryInvoiceNumber", PrimaryInvoiceNumber);
            CSVOutput.AddColumn("ProjectNumber", ProjectNumber);
            CSVOutput.AddColumn("InstallationServiceCharge", InstallationServiceCharge);
            CSVOutput.AddColumn("ShipCity", ShipCity);
            CSVOutput.AddColumn("ShipState", ShipState);
            CSVOutput.AddColumn("ShipZip", ShipZip);
            CSVOutput.AddColumn("TotalCommBySalesPerson1", TotalCommBySalesPerson1);
            CSVOutput.AddColumn("TotalCommBySalesPerson2", TotalCommBySalesPerson2);
            CSVOutput.AddColumn("CommissionDollars", CommissionDollars);
            CSVOutput.AddColumn("PartialBillGroup", PartialBillGroup);
            CSVOutput.AddColumn("Voided", Voided);
            CSVOutput.AddColumn("InvoiceType", InvoiceType);
            CSVOutput.AddColumn("AmountSplit", AmountSplit);
            CSVOutput.AddColumn("ProfitAfterCommissionDollars", ProfitAfterCommissionDollars);
            CSVOutput.AddColumn("ProfitAfterCommissionPercent", ProfitAfterCommissionPercent);
            CSVOutput.AddColumn("CommissionPercent", CommissionPercent);
            CSVOutput.AddColumn("MiscCostAbbr", MiscCostAbbr);
            CSVOutput.AddColumn("InstallationCostAbbr", InstallationCostAbbr);

            // Columns added before this call make up a single record, so WriteRec must follow the
            // last AddColumn for each row.
            CSVOutput.WriteRec();
        }

        /// <summary>
        /// Builds one CSVOutputClass and appends a record for each row in list order, including any
        /// split rows placed after their originals. An empty list returns an output with no
        /// records, and a null list throws.
        /// </summary>
        public static CSVOutputClass GetCsvOutput(List<JobCostAnalysisDetailExtendedAndAbbreviatedDataRow> data)
        {
            CSVOutputClass output = new CSVOutputClass();

            foreach (var each in data)
            {
                // Each row is passed both as the receiver and as the writer argument.
                each.WriteRecord(output, each);
            }

            return output;
        }
    }
}
