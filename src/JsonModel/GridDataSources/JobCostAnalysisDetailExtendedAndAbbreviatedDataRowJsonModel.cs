/*
 * Flattens a job cost analysis detail row into a plain object for JSON output. The constructor
 * copies each field from the model row one to one and changes only DeliveryDate, turning it into a
 * DateTime through ToDateTime. GetJsonModels maps a whole list through that constructor in order.
 * No JSON attributes are applied, so Json.NET's defaults decide how the public properties are
 * written.
 */
using Newtonsoft.Json;
using Zenlavo.Model.Flags;
using Zenlavo.Model.GridDataSources;
using Zenlavo.Model.Types;
using System;
using System.Collections.Generic;

namespace Zenlavo.JsonModel.GridDataSources
{
    public class JobCostAnalysisDetailExtendedAndAbbreviatedDataRowJsonModel
    {
        public string StoreCaptionLong { get; set; }
        public int StoreCode { get; set; }
        /// <summary>
        /// OrderDate keeps the Date type from the model, whereas DeliveryDate below is turned into
        /// a DateTime by the constructor.
        /// </summary>
        public Date OrderDate { get; set; }
        public string InvoiceNumber { get; set; }
        public string SalesPerson1 { get; set; }
        public string SalesPerson2 { get; set; }
        public string Customer { get; set; }
        public string ShipToName { get; set; }
        public string CustomerType { get; set; }
        public DateTime DeliveryDate { get; set; }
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
        /// <summary>
        /// The percentage fields are copied as given and are not recomputed here from Profit and
        /// the sales totals.
        /// </summary>
        public double GrossProfitPrecentGrossSales { get; set; }
        public double GrossProfitPrecentMaterialSales { get; set; }
        public double GrossProfitPercent { get; set; }
        public string JobID { get; set; }
        public string BillingGroupName { get; set; }
        /// <summary>
        /// MemberType and InvoiceType are enums with no converter attribute, so Json.NET writes
        /// them as integers unless its settings say otherwise.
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
        public bool PartialBillGroup { get; set; }
        public bool Voided { get; set; }
        public OrderTypeFlag InvoiceType { get; set; }
        public bool AmountSplit { get; set; }
        public double ProfitAfterCommissionDollars { get; set; }
        public double ProfitAfterCommissionPercent { get; set; }
        public double CommissionPercent { get; set; }
        public double MiscCostAbbr { get; set; }
        public double InstallationCostAbbr { get; set; }

        /// <summary>
        /// other must not be null: the first line reads other.StoreCaptionLong and would throw
        /// NullReferenceException before any object is returned.
        /// </summary>
        public JobCostAnalysisDetailExtendedAndAbbreviatedDataRowJsonModel(JobCostAnalysisDetailExtendedAndAbbreviatedDataRow other)
        {
            StoreCaptionLong = other.StoreCaptionLong;
            StoreCode = other.StoreCode;
            OrderDate = other.OrderDate;
            InvoiceNumber = other.InvoiceNumber;
            SalesPerson1 = other.SalesPerson1;
            SalesPerson2 = other.SalesPerson2;
            Customer = other.Customer;
            ShipToName = other.ShipToName;
            CustomerType = other.CustomerType;
            // This is the only converted field. The rest are straight copies, so the enums, bool
            // flags and commission figures keep their model values.
            DeliveryDate = other.DeliveryDate.ToDateTime();
            InvoiceTotal = other.InvoiceTotal;
            MaterialSales = other.MaterialSales;
            NetSales = other.NetSales;
            GrossMaterialCost = other.GrossMaterialCost;
            OverHead = other.OverHead;
            Freight = other.Freight;
            TaxCost = other.TaxCost;
            RegularLabor = other.RegularLabor;
            ExtraLabor = other.ExtraLabor;
            Profit = other.Profit;
            GrossProfitPrecentGrossSales = other.GrossProfitPrecentGrossSales;
            GrossProfitPrecentMaterialSales = other.GrossProfitPrecentMaterialSales;
            GrossProfitPercent = other.GrossProfitPercent;
            JobID = other.JobID;
            BillingGroupName = other.BillingGroupName;
            MemberType = other.MemberType;
            MemberNumber = other.MemberNumber;
            RefferingMemberName = other.RefferingMemberName;
            ShipAddress1 = other.ShipAddress1;
            Phase = other.Phase;
            Tract = other.Tract;
            Block = other.Block;
            Lot = other.Lot;
            AdSource = other.AdSource;
            OrderType = other.OrderType;
            ServiceType = other.ServiceType;
            ContractType = other.ContractType;
            PrimaryInvoiceNumber = other.PrimaryInvoiceNumber;
            ProjectNumber = other.ProjectNumber;
            InstallationServiceCharge = other.InstallationServiceCharge;
            ShipCity = other.ShipCity;
            ShipState = other.ShipState;
            ShipZip = other.ShipZip;
            TotalCommBySalesPerson1 = other.TotalCommBySalesPerson1;
            TotalCommBySalesPerson2 = other.TotalCommBySalesPerson2;
            // CommissionDollars and the two per-salesperson totals are taken from the model as
            // they are; nothing here checks that they add up.
            CommissionDollars = other.CommissionDollars;
            PartialBillGroup = other.PartialBillGroup;
            Voided = other.Voided;
            InvoiceType = other.InvoiceType;
            AmountSplit = other.AmountSplit;
            ProfitAfterCommissionDollars = other.ProfitAfterCommissionDollars;
            ProfitAfterCommissionPercent = other.ProfitAfterCommissionPercent;
            CommissionPercent = other.CommissionPercent;
            MiscCostAbbr = other.MiscCostAbbr;
            InstallationCostAbbr = other.InstallationCostAbbr;
        }

        /// <summary>
        /// Builds one JSON model per row in list order, so index i of the result matches index i of
        /// the input. An empty list gives an empty list, a null list throws at the foreach, and a
        /// null element throws inside the constructor.
        /// </summary>
        public static List<JobCostAnalysisDetailExtendedAndAbbreviatedDataRowJsonModel> GetJsonModels(List<JobCostAnalysisDetailExtendedAndAbbreviatedDataRow> list)
        {
            var resultList = new List<JobCostAnalysisDetailExtendedAndAbbreviatedDataRowJsonModel>();
            foreach (var dr in list)
            {
                resultList.Add(new JobCostAnalysisDetailExtendedAndAbbreviatedDataRowJsonModel(dr));
            }
            return resultList;
        }
    }


}
