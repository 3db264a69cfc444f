/*
 * Converts a Salesman model to a Newtonsoft.Json object and back, copying its twenty-four
 * properties one for one: text fields as strings, amounts and rates as doubles, four boolean
 * flags, two Date values and the audit fields. No figure is computed here, so Tot_Comm and Profit
 * are carried as given and not derived from Tot_Sales or Perc_Rate. The constructor and
 * ToJsonModel fill these objects from models, and GenerateModel writes them back onto the stored
 * Salesman found by SeqNum or onto a new one. SeqNum alone also drives Equals and GetHashCode.
 */
using Zenlavo.Model.Common;
using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using Zenlavo.JsonModel.Converters;
using Zenlavo.Model.Types;

namespace Zenlavo.JsonModel.Common
{
    [JsonObject]
    public class SalesmanJsonModel
    {
        /// <summary>
        /// Newtonsoft.Json builds objects through this constructor, so keys missing from the JSON
        /// keep these defaults: 0 for amounts, false for the four flags, an empty string for text
        /// and null for both Date fields and the timestamps.
        /// </summary>
        [JsonConstructor]
        private SalesmanJsonModel()
        {
            SeqNum = 0;
            // Comm_Paid is a string, so it defaults to an empty string even though Debt_Settled
            // beside it is a boolean.
            Comm_Paid = "";
            Debt_Settled = false;
            Del_Date = null;
            Date_Paid = null;
            Inv_Num = "";
            Control_Num = "";
            SalesmanName = "";
            Cust_Name = "";
            Mat_Only = 0;
            Tot_Sales = 0;
            Perc_Rate = 0;
            Tot_Comm = 0;
            Profit = 0;
            Comm_Base_Perc = 0;
            Com_Base = 0;
            Comm_Base_Type = "";
            Comm_Schd_No = false;
            RetainageSeperate = false;
            RetainageLine = false;
            InsertedBy = "";
            InsertedDateTime = null;
            LastChangedBy = "";
            LastChangedDateTime = null;
        }

        /// <summary>
        /// Chains to the defaults first, so a null Salesman yields an object with SeqNum 0 and
        /// empty fields rather than an exception.
        /// </summary>
        public SalesmanJsonModel(Salesman salesman) : this()
        {

            if (salesman != null)
            {
                SeqNum = salesman.SeqNum;
                Comm_Paid = salesman.Comm_Paid;
                Debt_Settled = salesman.Debt_Settled;
                Del_Date = salesman.Del_Date;
                Date_Paid = salesman.Date_Paid;
                Inv_Num = salesman.Inv_Num;
                Control_Num = salesman.Control_Num;
                SalesmanName = salesman.SalesmanName;
                Cust_Name = salesman.Cust_Name;
                Mat_Only = salesman.Mat_Only;
                Tot_Sales = salesman.Tot_Sales;
                Perc_Rate = salesman.Perc_Rate;
                Tot_Comm = salesman.Tot_Comm;
                Profit = salesman.Profit;
                Comm_Base_Perc = salesman.Comm_Base_Perc;
                Com_Base = salesman.Com_Base;
                Comm_Base_Type = salesman.Comm_Base_Type;
                Comm_Schd_No = salesman.Comm_Schd_No;
                RetainageSeperate = salesman.RetainageSeperate;
                RetainageLine = salesman.RetainageLine;
                InsertedBy = salesman.InsertedBy;
                InsertedDateTime = salesman.InsertedDateTime;
                LastChangedBy = salesman.LastChangedBy;
                LastChangedDateTime = salesman.LastChangedDateTime;
            }
        }

        [JsonProperty]
        public int SeqNum { get; set; }

        [JsonProperty]
        public string Comm_Paid { get; set; }

        [JsonProperty]
        public bool Debt_Settled { get; set; }

        /// <summary>
        /// Del_Date and Date_Paid use the project's Date type and need ZenlavoDateConverter. A
        /// record with no delivery date or no payment date round-trips as null.
        /// </summary>
        [JsonProperty]
        [JsonConverter(typeof(ZenlavoDateConverter))]
        public Date Del_Date { get; set; }

        [JsonProperty]
        [JsonConverter(typeof(ZenlavoDateConverter))]
        public Date Date_Paid { get; set; }

        [JsonProperty]
        public string Inv_Num { get; set; }

        [JsonProperty]
        public string Control_Num { get; set; }

        [JsonProperty]
        public string SalesmanName { get; set; }

        [JsonProperty]
        public string Cust_Name { get; set; }

        /// <summary>
        /// Mat_Only through Com_Base are plain doubles that default to 0. An amount omitted from
        /// the JSON therefore becomes 0 on the model after GenerateModel, instead of keeping its
        /// stored value.
        /// </summary>
        [JsonProperty]
        public double Mat_Only { get; set; }

        [JsonProperty]
        public double Tot_Sales { get; set; }

        [JsonProperty]
        public double Perc_Rate { get; set; }

        [JsonProperty]
        public double Tot_Comm { get; set; }

        [JsonProperty]
        public double Profit { get; set; }

        [JsonProperty]
        public double Comm_Base_Perc { get; set; }

        [JsonProperty]
        public double Com_Base { get; set; }

        [JsonProperty]
        public string Comm_Base_Type { get; set; }

        [JsonProperty]
        public bool Comm_Schd_No { get; set; }

        [JsonProperty]
        public bool RetainageSeperate { get; set; }

        [JsonProperty]
        public bool RetainageLine { get; set; }

        [JsonProperty]
        public string InsertedBy { get; set; }

        [JsonProperty]
        public DateTime? InsertedDateTime { get; set; }

        [JsonProperty]
        public string LastChangedBy { get; set; }

        [JsonProperty]
        public DateTime? LastChangedDateTime { get; set; }

        /// <summary>
        /// Fetches the Salesman with this SeqNum when Get returns one and writes every property
        /// below onto it; otherwise it fills a new Salesman. The commission figures are stored
        /// exactly as received and are not recalculated here.
        /// </summary>
        public Salesman GenerateModel()
        {
            var result = Salesman.Get(SeqNum) ?? new Salesman();

            result.SeqNum               = SeqNum;
            result.Comm_Paid            = Comm_Paid;
            result.Debt_Settled         = Debt_Settled;
            result.Del_Date             = Del_Date;
            result.Date_Paid            = Date_Paid;
            result.Inv_Num              = Inv_Num;
            result.Control_Num          = Control_Num;
            result.SalesmanName         = SalesmanName;
            result.Cust_Name            = Cust_Name;
            result.Mat_Only             = Mat_Only;
            result.Tot_Sales            = Tot_Sales;
            result.Perc_Rate            = Perc_Rate;
            result.Tot_Comm             = Tot_Comm;
            result.Profit               = Profit;
            result.Comm_Base_Perc       = Comm_Base_Perc;
            result.Com_Base             = Com_Base;
            result.Comm_Base_Type       = Comm_Base_Type;
            result.Comm_Schd_No         = Comm_Schd_No;
            result.RetainageSeperate    = RetainageSeperate;
            result.RetainageLine        = RetainageLine;
            result.InsertedBy           = InsertedBy;
            result.InsertedDateTime     = InsertedDateTime;
            result.LastChangedBy        = LastChangedBy;
            result.LastChangedDateTime  = LastChangedDateTime;
            return result;
        }

        /// <summary>
        /// Returns the fixed class name, not SalesmanName or any other field.
        /// </summary>
        public override string ToString()
        {
            return "SalesmanJsonModel";
        }

        /// <summary>
        /// An object is equal only to another SalesmanJsonModel, or a derived type, with the same
        /// SeqNum. Two objects with the same SeqNum but different Inv_Num values are therefore
        /// equal.
        /// </summary>
        public override bool Equals(object obj)
        {
            return obj != null && obj is SalesmanJsonModel && ((SalesmanJsonModel)obj).SeqNum == SeqNum;
        }

        /// <summary>
        /// Matches Equals by hashing SeqNum only.
        /// </summary>
        public override int GetHashCode()
        {
            return SeqNum.GetHashCode();
        }

        /// <summary>
        /// Preserves the input order. A null list gives an empty list, and a null element gives a
        /// default object with SeqNum 0.
        /// </summary>
        public static List<SalesmanJsonModel> ToJsonModel(List<Salesman> models)
        {
            List<SalesmanJsonModel> result = new List<SalesmanJsonModel>();
            if (models != null)
            {
                foreach (var model in models)
                {
                    result.Add(new SalesmanJsonModel(model));
                }
            }
            return result;
        }
    }
}
