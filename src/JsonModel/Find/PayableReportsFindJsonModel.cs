/*
 * Holds the Payables By Supplier report filter in a JSON-bound shape and describes that report to
 * the UI. An instance comes from JSON through the parameterless constructor, from a
 * PayableReportsFind through the copying constructor, or with sample values through the
 * documentation constructor. GetModel turns any of them back into a PayableReportsFind, field for
 * field. PayablesBySupplierController builds the UIController that lists the report's parameters,
 * groupings and title, and registers an empty instance as the PayableReportsFind class definition.
 */
using Newtonsoft.Json;
using Zenlavo.Model.Common;
using Zenlavo.Model.Find;
using Zenlavo.Model.Types;
using System.Collections.Generic;
using static Zenlavo.Database.DbLogon;

namespace Zenlavo.JsonModel.Find
{
    [JsonObject]
    public class PayableReportsFindJsonModel : AbstractFindFilterJsonModel
    {
        /// <summary>
        /// Leaves every range, the store list and both flags null, but sets Supplier to an empty
        /// string, so a missing supplier does not appear as null.
        /// </summary>
        [JsonConstructor]
        internal PayableReportsFindJsonModel()
        {
            DueDate = null;
            TransactionDate = null;
            InvoiceDate = null;
            Stores = null;
            OpenOnly = null;
            IncludeHold = null;
            Supplier = "";
        }

        /// <summary>
        /// Unlike the JSON constructor, this one gives every member a concrete value, including a
        /// fixed store list. It sets OpenOnly true and IncludeHold false, the same booleans the
        /// controller uses as defaults.
        /// </summary>
        internal PayableReportsFindJsonModel(bool forDocumentation)
        {
            // Each date range spans the full MinZenlavoDate..MaxZenlavoDate span, matching the
            // report defaults in PayablesBySupplierController.
            DueDate = new ValueRange<Date>() { From = Date.MinZenlavoDate, To = Date.MaxZenlavoDate };
            TransactionDate = new ValueRange<Date>() { From = Date.MinZenlavoDate, To = Date.MaxZenlavoDate };
            InvoiceDate = new ValueRange<Date>() { From = Date.MinZenlavoDate, To = Date.MaxZenlavoDate };
            Stores = new List<int>() { 32, 50, 63 };
            OpenOnly = true;
            IncludeHold = false;
            Supplier = "";
        }

        /// <summary>
        /// Runs the parameterless constructor first, so a null argument yields the same defaults as
        /// deserialization. Otherwise all seven members are overwritten, including with any nulls
        /// in the source.
        /// </summary>
        public PayableReportsFindJsonModel
        (
            PayableReportsFind inPayableReportsFind
        )
            : this()
        {
            if (inPayableReportsFind != null)
            {
                DueDate = inPayableReportsFind.DueDate;
                TransactionDate = inPayableReportsFind.TransactionDate;
                InvoiceDate = inPayableReportsFind.InvoiceDate;
                Stores = inPayableReportsFind.Stores;
                OpenOnly = inPayableReportsFind.OpenOnly;
                IncludeHold = inPayableReportsFind.IncludeHold;
                Supplier = inPayableReportsFind.Supplier;
            }
        }

        [JsonProperty]
        public ValueRange<Date> DueDate { get; set; }

        [JsonProperty]
        public ValueRange<Date> TransactionDate { get; set; }

        [JsonProperty]
        public ValueRange<Date> InvoiceDate { get; set; }

        [JsonProperty]
        public List<int> Stores { get; set; }

        [JsonProperty]
        public bool? OpenOnly { get; set; }

        [JsonProperty]
        public bool? IncludeHold { get; set; }

        [JsonProperty]
        public string Supplier { get; set; }

        public PayableReportsFind GetModel()
        {
            return new PayableReportsFind()
            {
                DueDate = DueDate,
                TransactionDate = TransactionDate,
                InvoiceDate = InvoiceDate,
                Stores = Stores,
                OpenOnly = OpenOnly,
                IncludeHold = IncludeHold,
                Supplier = Supplier
            };
        }

        /// <summary>
        /// Builds a new controller on every call. Each parameter is registered with a label, the
        /// property name it binds to, a type name and a default value.
        /// </summary>
        public static UIController PayablesBySupplierController()
        {
            UIController lController = new UIController();

            lController.AddParameter("Due Date", "DueDate", "ValueRange<Date>", new ValueRange<Date>(Date.MinZenlavoDate, Date.MaxZenlavoDate));
            lController.AddParameter("Transaction Date", "TransactionDate", "ValueRange<Date>", new ValueRange<Date>(Date.MinZenlavoDate, Date.MaxZenlavoDate));
            lController.AddParameter("Invoice Date", "InvoiceDate", "ValueRange<Date>", new ValueRange<Date>(Date.MinZenlavoDate, Date.MaxZenlavoDate));
            // Stores has no default; its choices come from Store.GetActiveStoresDct when the
            // controller is built.
            lController.AddParameter("Stores", "Stores", "Dictionary<int,string>", null, null, Store.GetActiveStoresDct());
            lController.AddParameter("Open Only", "OpenOnly", "bool", true);
            lController.AddParameter("Include Hold", "IncludeHold", "bool", false);
            // Supplier's extra argument is Supplier.SUPPLIER_SIZE, which ties this input to that
            // constant.
            lController.AddParameter("Supplier", "Supplier", "string", "", Zenlavo.Model.Common.Supplier.SUPPLIER_SIZE);

            // Each grouping's sort list starts with its group fields and ends with InvoiceNumber.
            // For example, grouping by DueDate,Supplier sorts by DueDate, then Supplier, then
            // InvoiceNumber.
            lController.AddGroupSort("Supplier", "Supplier", "Supplier,InvoiceNumber");
            lController.AddGroupSort("Due Date/Supplier", "DueDate,Supplier", "DueDate,Supplier,InvoiceNumber");

            lController.AddSystemData("CompanyName", SystemConfiguration.CommonSettings.LicenseCompanyName);
            lController.AddSystemData("ReportTitle", "Payables By Supplier");

            // The class definition uses the parameterless constructor, so it carries null ranges,
            // null flags and an empty Supplier rather than the documentation values.
            lController.AddClassDefinition(
                new PayableReportsFindJsonModel(),
                "PayableReportsFind");

            return lController;
        }
    }
}
