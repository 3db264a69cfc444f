/*
 * Gives JobCost records a JSON form that Json.NET reads and writes, and turns such JSON back into
 * JobCost objects. The private constructor sets zero, empty or null defaults that both the
 * deserializer and the copying constructor build on. The copying constructor then takes every
 * value from a JobCost, while GenerateModel writes every value onto the JobCost that Get finds for
 * SeqNum, or onto a fresh JobCost if none comes back. Equality and hashing depend on SeqNum only,
 * and ToJsonModel converts a list in one call.
 */
using System;
using System.Collections.Generic;

using Newtonsoft.Json;
using Zenlavo.JsonModel.Converters;
using Zenlavo.Model.Types;

namespace Zenlavo.JsonModel.Common
{
    /// <summary>
    /// Every data property is opted in with JsonProperty, so the JSON shape is exactly the list of
    /// properties below; ToString, Equals and GetHashCode are not serialized.
    /// </summary>
    [JsonObject]
    public class JobCostJsonModel
    {
        /// <summary>
        /// Json.NET calls this private constructor because of the JsonConstructor mark and
        /// afterwards fills only the properties present in the JSON, so every value set here is
        /// what an absent property deserializes to.
        /// </summary>
        [JsonConstructor] private JobCostJsonModel()
        {
            this.SeqNum = 0;
            // Del_Date, DateTaxPaid and DateEntered use ZenlavoDateConverter for their JSON form.
            this.Del_Date = null;
            // Inv_Num, TaxMethod, State, Tax_Status, Closed, TaxCode and the job address strings
            // all start empty. An omitted string in JSON therefore stays empty, while an explicit
            // JSON null still sets null.
            this.Inv_Num = "";
            this.MatCharge = 0;
            this.InstSvcCharge = 0;
            this.MiscCharge = 0;
            this.Tot_Sales = 0;
            // SalesTaxBase, SalesTaxPerc and SalesTax are three independent values in this class.
            // Nothing here multiplies base by percent, so a SalesTax of 0 stays 0 whatever the
            // base and percent hold; the misc tax trio behaves the same way.
            this.SalesTaxBase = 0;
            this.SalesTaxPerc = 0;
            this.SalesTax = 0;
            this.MiscTaxBase = 0;
            this.MiscTaxPerc = 0;
            this.MiscTax = 0;
            this.MatNetCost = 0;
            this.UseTax = 0;
            this.UseTaxPerc = 0;
            this.MatGrsCost = 0;
            this.RegLaborCost = 0;
            this.ExtraLaborCost = 0;
            this.FreightCost = 0;
            this.MiscOverHeadCost = 0;
            this.MiscOverHeadPerc = 0;
            this.TaxMethod = "";
            this.DateTaxPaid = null;
            // Voided starts false, so a record deserialized without that flag reads as not voided.
            this.Voided = false;
            this.CoSeqNum = 0;
            this.DateEntered = null;
            this.State = "";
            this.Tax_Status = "";
            this.MiscExtraCost = 0;
            this.Store_Loc = 0;
            this.Load = 0;
            // Closed is a string, not a bool, and defaults to an empty string.
            this.Closed = "";
            this.TaxCode = "";
            this.UseTaxGross = 0;
            this.UseTaxNet = 0;
            this.CA_RecycleFee = 0;
            this.Job_City = "";
            this.Job_State = "";
            this.Job_Zip = "";
            this.InsertedBy = "";
            this.InsertedDateTime = new Nullable<DateTime>();
            this.LastChangedBy = "";
            this.LastChangedDateTime = new Nullable<DateTime>();
        }

        /// <summary>
        /// Runs the private constructor first; a null JobCost then skips the copy and leaves a
        /// model of defaults with SeqNum 0.
        /// </summary>
        public JobCostJsonModel(Model.Common.JobCost jobcost)
        : this()
        {
            if (jobcost != null)
            {
                // Copies each JobCost property to the property of the same name and does no tax or
                // cost arithmetic, so Tot_Sales arrives exactly as the JobCost held it.
                this.SeqNum = jobcost.SeqNum;
                this.Del_Date = jobcost.Del_Date;
                this.Inv_Num = jobcost.Inv_Num;
                this.MatCharge = jobcost.MatCharge;
                this.InstSvcCharge = jobcost.InstSvcCharge;
                this.MiscCharge = jobcost.MiscCharge;
                this.Tot_Sales = jobcost.Tot_Sales;
                this.SalesTaxBase = jobcost.SalesTaxBase;
                this.SalesTaxPerc = jobcost.SalesTaxPerc;
                this.SalesTax = jobcost.SalesTax;
                this.MiscTaxBase = jobcost.MiscTaxBase;
                this.MiscTaxPerc = jobcost.MiscTaxPerc;
                this.MiscTax = jobcost.MiscTax;
                this.MatNetCost = jobcost.MatNetCost;
                this.UseTax = jobcost.UseTax;
                this.UseTaxPerc = jobcost.UseTaxPerc;
                this.MatGrsCost = jobcost.MatGrsCost;
                this.RegLaborCost = jobcost.RegLaborCost;
                this.ExtraLaborCost = jobcost.ExtraLaborCost;
                this.FreightCost = jobcost.FreightCost;
                this.MiscOverHeadCost = jobcost.MiscOverHeadCost;
                this.MiscOverHeadPerc = jobcost.MiscOverHeadPerc;
                this.TaxMethod = jobcost.TaxMethod;
                this.DateTaxPaid = jobcost.DateTaxPaid;
                this.Voided = jobcost.Voided;
                this.CoSeqNum = jobcost.CoSeqNum;
                this.DateEntered = jobcost.DateEntered;
                this.State = jobcost.State;
                this.Tax_Status = jobcost.Tax_Status;
                this.MiscExtraCost = jobcost.MiscExtraCost;
                this.Store_Loc = jobcost.Store_Loc;
                this.Load = jobcost.Load;
                this.Closed = jobcost.Closed;
                this.TaxCode = jobcost.TaxCode;
                this.UseTaxGross = jobcost.UseTaxGross;
                this.UseTaxNet = jobcost.UseTaxNet;
                this.CA_RecycleFee = jobcost.CA_RecycleFee;
                this.Job_City = jobcost.Job_City;
                this.Job_State = jobcost.Job_State;
                this.Job_Zip = jobcost.Job_Zip;
                this.InsertedBy = jobcost.InsertedBy;
                this.InsertedDateTime = jobcost.InsertedDateTime;
                this.LastChangedBy = jobcost.LastChangedBy;
                this.LastChangedDateTime = jobcost.LastChangedDateTime;
            }
        }
        
        /// <summary>
        /// SeqNum is the only key: Equals, GetHashCode and GenerateModel's lookup all go by it, and
        /// CoSeqNum plays no part in any of them.
        /// </summary>
        [JsonProperty] public int SeqNum { get; set; }
        [JsonConverter(typeof(ZenlavoDateConverter)), JsonProperty] public Date Del_Date { get; set; }
        [JsonProperty] public string Inv_Num { get; set; }
        [JsonProperty] public double MatCharge { get; set; }
        [JsonProperty] public double InstSvcCharge { get; set; }
        [JsonProperty] public double MiscCharge { get; set; }
        [JsonProperty] public double Tot_Sales { get; set; }
        [JsonProperty] public double SalesTaxBase { get; set; }
        [JsonProperty] public double SalesTaxPerc { get; set; }
        [JsonProperty] public double SalesTax { get; set; }
        [JsonProperty] public double MiscTaxBase { get; set; }
        [JsonProperty] public double MiscTaxPerc { get; set; }
        [JsonProperty] public double MiscTax { get; set; }
        [JsonProperty] public double MatNetCost { get; set; }
        [JsonProperty] public double UseTax { get; set; }
        [JsonProperty] public double UseTaxPerc { get; set; }
        [JsonProperty] public double MatGrsCost { get; set; }
        [JsonProperty] public double RegLaborCost { get; set; }
        [JsonProperty] public double ExtraLaborCost { get; set; }
        [JsonProperty] public double FreightCost { get; set; }
        [JsonProperty] public double MiscOverHeadCost { get; set; }
        [JsonProperty] public double MiscOverHeadPerc { get; set; }
        [JsonProperty] public string TaxMethod { get; set; }
        [JsonConverter(typeof(ZenlavoDateConverter)), JsonProperty] public Date DateTaxPaid { get; set; }
        [JsonProperty] public bool Voided { get; set; }
        [JsonProperty] public int CoSeqNum { get; set; }
        [JsonConverter(typeof(ZenlavoDateConverter)), JsonProperty] public Date DateEntered { get; set; }
        [JsonProperty] public string State { get; set; }
        [JsonProperty] public string Tax_Status { get; set; }
        [JsonProperty] public double MiscExtraCost { get; set; }
        [JsonProperty] public int Store_Loc { get; set; }
        [JsonProperty] public double Load { get; set; }
        [JsonProperty] public string Closed { get; set; }
        [JsonProperty] public string TaxCode { get; set; }
        /// <summary>
        /// UseTaxGross and UseTaxNet sit beside UseTax and UseTaxPerc as separate stored values;
        /// none of the four is computed from another here.
        /// </summary>
        [JsonProperty] public double UseTaxGross { get; set; }
        [JsonProperty] public double UseTaxNet { get; set; }
        [JsonProperty] public double CA_RecycleFee { get; set; }
        [JsonProperty] public string Job_City { get; set; }
        [JsonProperty] public string Job_State { get; set; }
        [JsonProperty] public string Job_Zip { get; set; }

        [JsonProperty] public string InsertedBy { get; set; }
        [JsonProperty] public Nullable<System.DateTime> InsertedDateTime { get; set; }
        [JsonProperty] public string LastChangedBy { get; set; }
        [JsonProperty] public Nullable<System.DateTime> LastChangedDateTime { get; set; }

        public Model.Common.JobCost GenerateModel()
        {
            // Looks up JobCost.Get(SeqNum) and falls back to a new JobCost when that returns null.
            // It then assigns all 44 properties from this model, replacing rather than merging: a
            // Voided of false or a null DateTaxPaid in the JSON overwrites what the fetched record
            // held.
            Model.Common.JobCost jobcost = Model.Common.JobCost.Get(this.SeqNum);
            if (jobcost == null)
            {
                jobcost = new Model.Common.JobCost();
            }
            jobcost.SeqNum = this.SeqNum;
            jobcost.Del_Date = this.Del_Date;
            jobcost.Inv_Num = this.Inv_Num;
            jobcost.MatCharge = this.MatCharge;
            jobcost.InstSvcCharge = this.InstSvcCharge;
            jobcost.MiscCharge = this.MiscCharge;
            jobcost.Tot_Sales = this.Tot_Sales;
            jobcost.SalesTaxBase = this.SalesTaxBase;
            jobcost.SalesTaxPerc = this.SalesTaxPerc;
            jobcost.SalesTax = this.SalesTax;
            jobcost.MiscTaxBase = this.MiscTaxBase;
            jobcost.MiscTaxPerc = this.MiscTaxPerc;
            jobcost.MiscTax = this.MiscTax;
            jobcost.MatNetCost = this.MatNetCost;
            jobcost.UseTax = this.UseTax;
            jobcost.UseTaxPerc = this.UseTaxPerc;
            jobcost.MatGrsCost = this.MatGrsCost;
            jobcost.RegLaborCost = this.RegLaborCost;
            jobcost.ExtraLaborCost = this.ExtraLaborCost;
            jobcost.FreightCost = this.FreightCost;
            jobcost.MiscOverHeadCost = this.MiscOverHeadCost;
            jobcost.MiscOverHeadPerc = this.MiscOverHeadPerc;
            jobcost.TaxMethod = this.TaxMethod;
            jobcost.DateTaxPaid = this.DateTaxPaid;
            jobcost.Voided = this.Voided;
            jobcost.CoSeqNum = this.CoSeqNum;
            jobcost.DateEntered = this.DateEntered;
            jobcost.State = this.State;
            jobcost.Tax_Status = this.Tax_Status;
            jobcost.MiscExtraCost = this.MiscExtraCost;
            jobcost.Store_Loc = this.Store_Loc;
            jobcost.Load = this.Load;
            jobcost.Closed = this.Closed;
            jobcost.TaxCode = this.TaxCode;
            jobcost.UseTaxGross = this.UseTaxGross;
            jobcost.UseTaxNet = this.UseTaxNet;
            jobcost.CA_RecycleFee = this.CA_RecycleFee;
            jobcost.Job_City = this.Job_City;
            jobcost.Job_State = this.Job_State;
            jobcost.Job_Zip = this.Job_Zip;
            jobcost.InsertedBy = this.InsertedBy;
            jobcost.InsertedDateTime = this.InsertedDateTime;
            jobcost.LastChangedBy = this.LastChangedBy;
            jobcost.LastChangedDateTime = this.LastChangedDateTime;

            return jobcost;
        }

        public override string ToString() { return "JobCostJsonModel"; }

        /// <summary>
        /// Compares SeqNum only, so a model with SeqNum 7 and Voided true equals one with SeqNum 7
        /// and Voided false.
        /// </summary>
        public override bool Equals(object obj)
        {
            return obj != null
                && obj is JobCostJsonModel
                && (((JobCostJsonModel)obj).SeqNum == this.SeqNum);
        }

        /// <summary>
        /// Hashes the same single field that Equals compares, keeping the two consistent for
        /// hash-based collections.
        /// </summary>
        public override int GetHashCode() { return this.SeqNum.GetHashCode(); }

        /// <summary>
        /// Never returns null: a null input gives an empty list, and each element, null ones
        /// included, becomes one model in the same position.
        /// </summary>
        public static List<JobCostJsonModel> ToJsonModel(List<Model.Common.JobCost> models)
        {
            List<JobCostJsonModel> jsonmodels = new List<JobCostJsonModel>();
            if (models != null)
            {
                foreach (Model.Common.JobCost model in models)
                {
                    jsonmodels.Add(new JobCostJsonModel(model));
                }
            }
            return jsonmodels;
        }
    }
}
