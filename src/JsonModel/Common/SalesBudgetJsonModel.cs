/*
 * Converts a SalesBudget model to a Newtonsoft.Json object and back. Besides its keys, the record
 * holds a string SalesMan, a nullable JobType and twenty-four nullable amounts in two numbered
 * series, Month1 to Month12 and Actual1 to Actual12, each copied one for one in both directions.
 * The model-taking constructor and ToJsonModel produce these objects, and GenerateModel writes
 * them onto the stored SalesBudget found by SeqNum or onto a new one. SalesBudgetCfgSeqNum is
 * carried as a plain number and is not looked up here.
 */
using Newtonsoft.Json;
using Zenlavo.JsonModel.Converters;
using Zenlavo.Model.Common;
using Zenlavo.Model.Types;
using System;
using System.Collections.Generic;

namespace Zenlavo.JsonModel.Common
{
    [JsonObject]
    public class SalesBudgetJsonModel
    {
        /// <summary>
        /// Newtonsoft.Json constructs objects through here. Unlike SeqNum and SalesBudgetCfgSeqNum,
        /// the amounts default to null, so an amount left out of the JSON stays null and is not
        /// read as 0.
        /// </summary>
        [JsonConstructor]
        private SalesBudgetJsonModel()
        {
            SeqNum = 0;
            SalesBudgetCfgSeqNum = 0;
            // SalesMan and JobType start as null, not as an empty string or 0, so an absent value
            // stays distinguishable from an empty name or job type 0.
            SalesMan = null;
            JobType = null;
            Month1 = null;
            Month2 = null;
            Month3 = null;
            Month4 = null;
            Month5 = null;
            Month6 = null;
            Month7 = null;
            Month8 = null;
            Month9 = null;
            Month10 = null;
            Month11 = null;
            Month12 = null;
            Actual1 = null;
            Actual2 = null;
            Actual3 = null;
            Actual4 = null;
            Actual5 = null;
            Actual6 = null;
            Actual7 = null;
            Actual8 = null;
            Actual9 = null;
            Actual10 = null;
            Actual11 = null;
            Actual12 = null;
            InsertedBy = "";
            InsertedDateTime = null;
            LastChangedBy = "";
            LastChangedDateTime = null;
        }

        /// <summary>
        /// Chains to the defaults first, so a null budget gives an object with SeqNum 0 and every
        /// amount null.
        /// </summary>
        public SalesBudgetJsonModel(SalesBudget salesbudget) : this()
        {

            if (salesbudget != null)
            {
                SeqNum = salesbudget.SeqNum;
                SalesBudgetCfgSeqNum = salesbudget.SalesBudgetCfgSeqNum;
                SalesMan = salesbudget.SalesMan;
                JobType = salesbudget.JobType;
                // Each MonthN is copied to the property with the same number, and each ActualN
                // likewise. The numbers must line up: assigning Month2 from Month3, for example,
                // would move a value into another slot with no error.
                Month1 = salesbudget.Month1;
                Month2 = salesbudget.Month2;
                Month3 = salesbudget.Month3;
                Month4 = salesbudget.Month4;
                Month5 = salesbudget.Month5;
                Month6 = salesbudget.Month6;
                Month7 = salesbudget.Month7;
                Month8 = salesbudget.Month8;
                Month9 = salesbudget.Month9;
                Month10 = salesbudget.Month10;
                Month11 = salesbudget.Month11;
                Month12 = salesbudget.Month12;
                Actual1 = salesbudget.Actual1;
                Actual2 = salesbudget.Actual2;
                Actual3 = salesbudget.Actual3;
                Actual4 = salesbudget.Actual4;
                Actual5 = salesbudget.Actual5;
                Actual6 = salesbudget.Actual6;
                Actual7 = salesbudget.Actual7;
                Actual8 = salesbudget.Actual8;
                Actual9 = salesbudget.Actual9;
                Actual10 = salesbudget.Actual10;
                Actual11 = salesbudget.Actual11;
                Actual12 = salesbudget.Actual12;
                InsertedBy = salesbudget.InsertedBy;
                InsertedDateTime = salesbudget.InsertedDateTime;
                LastChangedBy = salesbudget.LastChangedBy;
                LastChangedDateTime = salesbudget.LastChangedDateTime;
            }
        }

        [JsonProperty]
        public int SeqNum { get; set; }

        [JsonProperty]
        public int SalesBudgetCfgSeqNum { get; set; }

        [JsonProperty]
        public string SalesMan { get; set; }

        [JsonProperty]
        public int? JobType { get; set; }

        /// <summary>
        /// The amounts are double?, so a JSON null, a missing key and 0 are three separate states.
        /// A null passes through GenerateModel unchanged rather than becoming 0.
        /// </summary>
        [JsonProperty]
        public double? Month1 { get; set; }

        [JsonProperty]
        public double? Month2 { get; set; }

        [JsonProperty]
        public double? Month3 { get; set; }

        [JsonProperty]
        public double? Month4 { get; set; }

        [JsonProperty]
        public double? Month5 { get; set; }

        [JsonProperty]
        public double? Month6 { get; set; }

        [JsonProperty]
        public double? Month7 { get; set; }

        [JsonProperty]
        public double? Month8 { get; set; }

        [JsonProperty]
        public double? Month9 { get; set; }

        [JsonProperty]
        public double? Month10 { get; set; }

        [JsonProperty]
        public double? Month11 { get; set; }

        [JsonProperty]
        public double? Month12 { get; set; }

        [JsonProperty]
        public double? Actual1 { get; set; }

        [JsonProperty]
        public double? Actual2 { get; set; }

        [JsonProperty]
        public double? Actual3 { get; set; }

        [JsonProperty]
        public double? Actual4 { get; set; }

        [JsonProperty]
        public double? Actual5 { get; set; }

        [JsonProperty]
        public double? Actual6 { get; set; }

        [JsonProperty]
        public double? Actual7 { get; set; }

        [JsonProperty]
        public double? Actual8 { get; set; }

        [JsonProperty]
        public double? Actual9 { get; set; }

        [JsonProperty]
        public double? Actual10 { get; set; }

        [JsonProperty]
        public double? Actual11 { get; set; }

        [JsonProperty]
        public double? Actual12 { get; set; }

        [JsonProperty]
        public string InsertedBy { get; set; }

        [JsonProperty]
        public DateTime? InsertedDateTime { get; set; }

        [JsonProperty]
        public string LastChangedBy { get; set; }

        [JsonProperty]
        public DateTime? LastChangedDateTime { get; set; }

        /// <summary>
        /// Loads the SalesBudget with this SeqNum when Get returns one and overwrites every
        /// property assigned below on it, including nulls. Sending null for Month5 therefore clears
        /// that amount on the stored record rather than leaving it untouched. When Get returns
        /// null, a new SalesBudget is filled.
        /// </summary>
        public SalesBudget GenerateModel()
        {
            var result = SalesBudget.Get(SeqNum) ?? new SalesBudget();

            result.SeqNum                = SeqNum;
            result.SalesBudgetCfgSeqNum  = SalesBudgetCfgSeqNum;
            result.SalesMan              = SalesMan;
            result.JobType               = JobType;
            result.Month1                = Month1;
            result.Month2                = Month2;
            result.Month3                = Month3;
            result.Month4                = Month4;
            result.Month5                = Month5;
            result.Month6                = Month6;
            result.Month7                = Month7;
            result.Month8                = Month8;
            result.Month9                = Month9;
            result.Month10               = Month10;
            result.Month11               = Month11;
            result.Month12               = Month12;
            result.Actual1               = Actual1;
            result.Actual2               = Actual2;
            result.Actual3               = Actual3;
            result.Actual4               = Actual4;
            result.Actual5               = Actual5;
            result.Actual6               = Actual6;
            result.Actual7               = Actual7;
            result.Actual8               = Actual8;
            result.Actual9               = Actual9;
            result.Actual10              = Actual10;
            result.Actual11              = Actual11;
            result.Actual12              = Actual12;
            result.InsertedBy            = InsertedBy;
            result.InsertedDateTime      = InsertedDateTime;
            result.LastChangedBy         = LastChangedBy;
            result.LastChangedDateTime   = LastChangedDateTime;
            return result;
        }

        /// <summary>
        /// Returns only the class name, not SeqNum or any amount.
        /// </summary>
        public override string ToString()
        {
            return "SalesBudgetJsonModel";
        }

        /// <summary>
        /// Two budgets are equal when they share SeqNum, regardless of salesman or amounts. For
        /// instance, two unsaved budgets that both have SeqNum 0 compare equal.
        /// </summary>
        public override bool Equals(object obj)
        {
            return obj != null && obj is SalesBudgetJsonModel && ((SalesBudgetJsonModel)obj).SeqNum == SeqNum;
        }

        /// <summary>
        /// Uses SeqNum alone, so equal objects hash alike.
        /// </summary>
        public override int GetHashCode()
        {
            return SeqNum.GetHashCode();
        }

        /// <summary>
        /// Produces one output per input in the same order. A null list returns an empty list, and
        /// a null entry becomes a default object whose amounts are all null.
        /// </summary>
        public static List<SalesBudgetJsonModel> ToJsonModel(List<SalesBudget> models)
        {
            List<SalesBudgetJsonModel> result = new List<SalesBudgetJsonModel>();
            if (models != null)
            {
                foreach (var model in models)
                {
                    result.Add(new SalesBudgetJsonModel(model));
                }
            }
            return result;
        }
    }
}
