/*
 * Carries one supplier's accounts-payable totals, split into the past 12 months and the year
 * before that, between JSON and the APPurchasesForLastYear model. Newtonsoft.Json deserializes
 * through the parameterless constructor, which starts from an empty supplier and zero totals; any
 * property present in the JSON then overwrites its default. The model constructor and GetModel
 * copy the same seven values field for field, one in each direction.
 */
using System;
using Newtonsoft.Json;
using Zenlavo.Model.Find;

namespace Zenlavo.JsonModel.Find
{
    public class APPurchasesForLastYearJsonModel
    {
        [JsonProperty]
        public string Supplier { get; set; }
        [JsonProperty]
        public Double Past12MonthsTotalAP { get; set; }
        [JsonProperty]
        public Double Past12MonthsTotalDiscounts { get; set; }
        [JsonProperty]
        public Double Past12MonthsTotalAmountDue { get; set; }
        [JsonProperty]
        public Double YearBeforeTotalAP { get; set; }
        [JsonProperty]
        public Double YearBeforeTotalDiscounts { get; set; }
        [JsonProperty]
        public Double YearBeforeTotalAmountDue { get; set; }
        [JsonConstructor]
        public APPurchasesForLastYearJsonModel()
        {
            Supplier = "";
            Past12MonthsTotalAP = 0.0;
            Past12MonthsTotalDiscounts = 0.0;
            Past12MonthsTotalAmountDue = 0.0;
            YearBeforeTotalAP = 0.0;
            YearBeforeTotalDiscounts = 0.0;
            YearBeforeTotalAmountDue = 0.0;
        }

        /// <summary>
        /// This constructor does not chain to the parameterless one, so a null ap leaves Supplier
        /// null rather than empty, with every total at 0.
        /// </summary>
        public APPurchasesForLastYearJsonModel(APPurchasesForLastYear ap)
        {
            if (ap != null)
            {
                Supplier = ap.Supplier;
                Past12MonthsTotalAP = ap.Past12MonthsTotalAP;
                Past12MonthsTotalDiscounts = ap.Past12MonthsTotalDiscounts;
                Past12MonthsTotalAmountDue = ap.Past12MonthsTotalAmountDue;
                YearBeforeTotalAP = ap.YearBeforeTotalAP;
                YearBeforeTotalDiscounts = ap.YearBeforeTotalDiscounts;
                YearBeforeTotalAmountDue = ap.YearBeforeTotalAmountDue;
            }
        }

        /// <summary>
        /// Builds a new model from the current values, so converting a model here and back yields
        /// the same seven values.
        /// </summary>
        public APPurchasesForLastYear GetModel()
        {
            return new APPurchasesForLastYear()
            {
                Supplier = Supplier,
                Past12MonthsTotalAP = Past12MonthsTotalAP,
                Past12MonthsTotalDiscounts = Past12MonthsTotalDiscounts,
                Past12MonthsTotalAmountDue = Past12MonthsTotalAmountDue,
                YearBeforeTotalAP = YearBeforeTotalAP,
                YearBeforeTotalDiscounts = YearBeforeTotalDiscounts,
                YearBeforeTotalAmountDue = YearBeforeTotalAmountDue
            };
        }
    }
}
