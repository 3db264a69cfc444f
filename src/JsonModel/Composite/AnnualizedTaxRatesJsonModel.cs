/*
 * Holds a JSON-ready copy of a TaxRates record. The public constructor turns the numbered
 * Earnings1–12, Base1–12, Percent1–12 and MiscField1–6 properties into zero-based arrays, and
 * copies the code, date, method, country and audit fields. The private constructor marked
 * [JsonConstructor] is what Newtonsoft.Json calls when deserializing. It first gives every
 * property a default, so a null source or a missing JSON key leaves zeros, empty strings or nulls.
 * Setters are private, so only the constructors and the serializer, through [JsonProperty], assign
 * values.
 */
using Newtonsoft.Json;
using Zenlavo.JsonModel.Converters;
using Zenlavo.Model.Types;

namespace Zenlavo.JsonModel.Composite
{
    public class AnnualizedTaxRatesJsonModel
    {
        [JsonConstructor]
        private AnnualizedTaxRatesJsonModel()
        {
            SeqNum = 0;
            Code = "";
            Description = "";
            EffectiveDate = null;

            // The arrays are pre-sized to the 12 numbered brackets and 6 misc fields that the
            // public constructor copies, so callers can index them even when no source was given.
            Earnings = new double[12];
            Bases = new double[12];
            Percents = new double[12];
            MiscFields = new double[6];

            MethodNumber = 0;
            CountryCode = 0;

            InsertedBy = "";
            InsertedDateTime = null;
            LastChangedBy = null;
            LastChangedDateTime = null;
            ExistsInDatabase = false;
        }

        public AnnualizedTaxRatesJsonModel( Model.Common.TaxRates taxrates ) : this()
        {
            // A null source keeps every default set by this() instead of throwing.
            if ( taxrates != null )
            {
                SeqNum          = taxrates.Seqnum;
                Code            = taxrates.Subst_Code;
                Description     = taxrates.Description;
                EffectiveDate   = taxrates.EffectiveDate;

                // Numbering shifts down by one: index 0 holds Earnings1 and index 11 holds
                // Earnings12, and Bases, Percents and MiscFields follow the same pattern.
                Earnings = new[] { taxrates.Earnings1, taxrates.Earnings2, taxrates.Earnings3, taxrates.Earnings4, taxrates.Earnings5, taxrates.Earnings6, taxrates.Earnings7, taxrates.Earnings8, taxrates.Earnings9, taxrates.Earnings10, taxrates.Earnings11, taxrates.Earnings12 };
                Bases = new[] { taxrates.Base1, taxrates.Base2, taxrates.Base3, taxrates.Base4, taxrates.Base5, taxrates.Base6, taxrates.Base7, taxrates.Base8, taxrates.Base9, taxrates.Base10, taxrates.Base11, taxrates.Base12 };
                Percents = new[] { taxrates.Percent1, taxrates.Percent2, taxrates.Percent3, taxrates.Percent4, taxrates.Percent5, taxrates.Percent6, taxrates.Percent7, taxrates.Percent8, taxrates.Percent9, taxrates.Percent10, taxrates.Percent11, taxrates.Percent12 };
                MiscFields = new[] { taxrates.MiscField1, taxrates.MiscField2, taxrates.MiscField3, taxrates.MiscField4, taxrates.MiscField5, taxrates.MiscField6 };

                MethodNumber    = taxrates.MethodNo;
                CountryCode     = taxrates.CountryCode;

                InsertedBy              = taxrates.InsertedBy;
                InsertedDateTime        = taxrates.InsertedDateTime;
                LastChangedBy           = taxrates.LastChangedBy;
                LastChangedDateTime     = taxrates.LastChangedDateTime;
                ExistsInDatabase        = taxrates.ExistsInDatabase;
            }
        }

        [JsonProperty]
        public int      SeqNum      { get; private set; }
        [JsonProperty]
        public string   Code        { get; private set; }
        [JsonProperty]
        public string   Description { get; private set; }
        /// <summary>
        /// Date is the model's own type rather than System.DateTime, so it goes through
        /// ZenlavoDateConverter to be read and written.
        /// </summary>
        [JsonProperty]
        [JsonConverter( typeof( ZenlavoDateConverter ) )]
        public Date     EffectiveDate { get; private set; }

        [JsonProperty]
        public double[] Earnings    { get; private set; }
        [JsonProperty]
        public double[] Bases       { get; private set; }
        [JsonProperty]
        public double[] Percents    { get; private set; }
        [JsonProperty]
        public double[] MiscFields  { get; private set; }

        [JsonProperty]
        public byte     MethodNumber { get; private set; }
        [JsonProperty]
        public byte     CountryCode { get; private set; }

        [JsonProperty]
        public string       InsertedBy          { get; private set; }
        [JsonProperty]
        public System.DateTime?  InsertedDateTime    { get; private set; }
        [JsonProperty]
        public string       LastChangedBy       { get; private set; }
        [JsonProperty]
        public System.DateTime?  LastChangedDateTime { get; private set; }
        [JsonProperty]
        public bool         ExistsInDatabase    { get; private set; }
    }
}
