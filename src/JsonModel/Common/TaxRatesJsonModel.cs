/*
 * Moves a tax rate record between the model layer and JSON in both directions. Two constructors
 * copy either a concrete TaxRates or any ITaxRates field for field, and the static ToJsonModel
 * overloads wrap whole lists the same way. GenerateModel goes back the other way: it loads the
 * stored record by SeqNum with TaxRates.Get, or starts a new one when none is found, and
 * overwrites its fields from this model. Equality and hashing use SeqNum only. The date and enum
 * properties use custom converters, and each enum converter is given a default member.
 */
using Newtonsoft.Json;
using Zenlavo.JsonModel.Converters;
using Zenlavo.Model.Common;
using Zenlavo.Model.Flags;
using Zenlavo.Model.Interfaces;
using Zenlavo.Model.Types;
using System;
using System.Collections.Generic;

namespace Zenlavo.JsonModel.Common
{
    [JsonObject(MemberSerialization.OptIn)]
    public class TaxRatesJsonModel
    {
        #region Constructors

        /// <summary>
        /// Sizes the arrays at twelve, twelve, twelve and six entries so an empty instance has
        /// slots to fill. The enum fields start at NoCountrySelected and NoWithholding.
        /// </summary>
        [JsonConstructor]
        private TaxRatesJsonModel()
        {
            this.SeqNum = 0;
            this.Subst_Code = "";
            this.State = String.Empty;
            this.Earnings = new double[12];
            this.Bases = new double[12];
            this.Percents = new double[12];
            this.MiscFields = new double[6];
            this.Description = "";
            this.EffectiveDate = null;
            this.Country = Country.NoCountrySelected;
            this.TaxMethod = PayrollTaxMethod.NoWithholding;
            this.InsertedBy = "";
            this.InsertedDateTime = null;
            this.LastChangedBy = null;
            this.LastChangedDateTime = null;
        }

        public TaxRatesJsonModel(TaxRates taxrates)
            : this()
        {
            if (taxrates != null)
            {
                this.SeqNum = taxrates.Seqnum;
                this.Subst_Code = taxrates.Subst_Code;
                this.State = taxrates.State;
                // The arrays are assigned as returned, not cloned here. If the source hands back
                // its own arrays, both objects share them. A null array from the source replaces
                // the default-sized one.
                this.Earnings = taxrates.Earnings;
                this.Bases = taxrates.Bases;
                this.Percents = taxrates.Percents;
                this.MiscFields = taxrates.MiscFields;
                this.Description = taxrates.Description;
                this.EffectiveDate = taxrates.EffectiveDate;
                this.Country = taxrates.Country;
                this.TaxMethod = taxrates.TaxMethod;
                this.InsertedBy = taxrates.InsertedBy;
                this.InsertedDateTime = taxrates.InsertedDateTime;
                this.LastChangedBy = taxrates.LastChangedBy;
                this.LastChangedDateTime = taxrates.LastChangedDateTime;
            }
        }

        /// <summary>
        /// Does the same copy as the TaxRates overload, but against the interface, so any ITaxRates
        /// implementation can be serialized. Keep the two constructors in step when a field is
        /// added.
        /// </summary>
        public TaxRatesJsonModel(ITaxRates taxrates)
            : this()
        {
            if (taxrates != null)
            {
                this.SeqNum = taxrates.Seqnum;
                this.Subst_Code = taxrates.Subst_Code;
                this.State = taxrates.State;
                this.Earnings = taxrates.Earnings;
                this.Bases = taxrates.Bases;
                this.Percents = taxrates.Percents;
                this.MiscFields = taxrates.MiscFields;
                this.Description = taxrates.Description;
                this.EffectiveDate = taxrates.EffectiveDate;
                this.Country = taxrates.Country;
                this.TaxMethod = taxrates.TaxMethod;
                this.InsertedBy = taxrates.InsertedBy;
                this.InsertedDateTime = taxrates.InsertedDateTime;
                this.LastChangedBy = taxrates.LastChangedBy;
                this.LastChangedDateTime = taxrates.LastChangedDateTime;
            }
        }

        #endregion

        #region Properties\Attributes

        [JsonProperty]
        public int SeqNum { get; set; }
        [JsonProperty]
        public string Subst_Code { get; set; }
        [JsonProperty]
        public string State { get; set; }
        [JsonProperty]
        public double[] Earnings { get; set; }
        [JsonProperty]
        public double[] Bases { get; set; }
        [JsonProperty]
        public double[] Percents { get; set; }
        [JsonProperty]
        public double[] MiscFields { get; set; }
        [JsonProperty]
        public string Description { get; set; }
        /// <summary>
        /// Date is a project type, so its JSON form is set by ZenlavoDateConverter rather than by
        /// the serializer's default object handling.
        /// </summary>
        [JsonProperty]
        [JsonConverter(typeof(ZenlavoDateConverter))]
        public Date EffectiveDate { get; set; }
        /// <summary>
        /// The extra attribute argument is passed to the converter's constructor. It matches the
        /// default set in the parameterless constructor.
        /// </summary>
        [JsonProperty]
        [JsonConverter(typeof(ZenlavoEnumConverter), Country.NoCountrySelected)]
        public Country Country { get; set; }
        [JsonProperty]
        [JsonConverter(typeof(ZenlavoEnumConverter), PayrollTaxMethod.NoWithholding)]
        public PayrollTaxMethod TaxMethod { get; set; }
        [JsonProperty]
        public string InsertedBy { get; set; }
        [JsonProperty]
        public DateTime? InsertedDateTime { get; set; }
        [JsonProperty]
        public string LastChangedBy { get; set; }
        [JsonProperty]
        public DateTime? LastChangedDateTime { get; set; }

        #endregion

        #region Json Conversions

        /// <summary>
        /// Because an existing record is fetched and changed, the returned object may be the stored
        /// one with edited fields rather than a fresh copy. An unknown SeqNum falls through to a
        /// new TaxRates carrying that same SeqNum.
        /// </summary>
        public TaxRates GenerateModel()
        {
            TaxRates tr = TaxRates.Get(this.SeqNum);
            if (tr == null)
            {
                tr = new TaxRates();
            }

            tr.Seqnum = this.SeqNum;
            tr.Subst_Code = this.Subst_Code;
            tr.Description = this.Description;
            tr.EffectiveDate = this.EffectiveDate;
            tr.Earnings = this.Earnings;
            tr.Bases = this.Bases;
            tr.Percents = this.Percents;
            tr.MiscFields = this.MiscFields;
            tr.Country = this.Country;
            tr.TaxMethod = this.TaxMethod;
            tr.InsertedBy = this.InsertedBy;
            tr.InsertedDateTime = this.InsertedDateTime;
            tr.LastChangedBy = this.LastChangedBy;
            tr.LastChangedDateTime = this.LastChangedDateTime;

            return tr;
        }

        #endregion

        #region Public Methods

        public override string ToString()
        {
            return "TaxRatesJsonModel";
        }

        public override bool Equals(object obj)
        {
            // Identity is SeqNum alone, so in a HashSet or Dictionary two models that both carry
            // SeqNum 0 count as one.
            return (obj != null && obj is TaxRatesJsonModel && ((TaxRatesJsonModel)obj).SeqNum == this.SeqNum);
        }

        public override int GetHashCode()
        {
            return this.SeqNum.GetHashCode();
        }

        #endregion

        #region Static Methods

        /// <summary>
        /// A null list gives an empty list rather than null. A null element still produces an
        /// entry, built from the defaults.
        /// </summary>
        public static List<TaxRatesJsonModel> ToJsonModel(List<TaxRates> models)
        {
            List<TaxRatesJsonModel> retList = new List<TaxRatesJsonModel>();

            if (models != null)
            {
                foreach (TaxRates model in models)
                {
                    retList.Add(new TaxRatesJsonModel(model));
                }
            }

            return retList;
        }

        /// <summary>
        /// A separate overload is needed because List&lt;T&gt; is invariant: a List&lt;TaxRates&gt;
        /// cannot be passed where a List&lt;ITaxRates&gt; is expected, or the reverse.
        /// </summary>
        public static List<TaxRatesJsonModel> ToJsonModel(List<ITaxRates> models)
        {
            List<TaxRatesJsonModel> retList = new List<TaxRatesJsonModel>();

            if (models != null)
            {
                foreach (ITaxRates model in models)
                {
                    retList.Add(new TaxRatesJsonModel(model));
                }
            }

            return retList;
        }

        #endregion
    }
}
