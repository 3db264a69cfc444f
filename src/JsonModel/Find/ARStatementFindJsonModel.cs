/*
 * Carries the filter for an accounts-receivable statement run between JSON and the ARStatementFind
 * model, adding its own fields to those inherited from AbstractFindFilterJsonModel.
 * Deserialization runs the parameterless constructor first, so any property the JSON omits keeps
 * the default set there. The model constructor chains to that constructor and then overwrites each
 * field from the model, and GetModel copies the same fields into a new model. Neither conversion
 * sets an inherited member. The list properties move as the same List instances in both
 * directions, so both objects see changes made to one of them.
 */
using System.Collections.Generic;
using Newtonsoft.Json;
using Zenlavo.JsonModel.Converters;
using Zenlavo.Model.Find;
using Zenlavo.Model.Types;

namespace Zenlavo.JsonModel.Find
{
    [JsonObject]
    public class ARStatementFindJsonModel : AbstractFindFilterJsonModel
    {
        #region Fields

        /// <summary>
        /// Read and written through ZenlavoDateConverter rather than the default date handling.
        /// Null means no age-from date was given.
        /// </summary>
        [JsonProperty]
        [JsonConverter(typeof(ZenlavoDateConverter))]
        public Date AgeFrom { get; set; }

        [JsonProperty]
        public string Name { get; set; }

        /// <summary>
        /// The four period starts pass through unchanged in both directions and are 0 when the JSON
        /// leaves them out.
        /// </summary>
        [JsonProperty]
        public int Period1Start { get; set; }

        [JsonProperty]
        public int Period2Start { get; set; }

        [JsonProperty]
        public int Period3Start { get; set; }

        [JsonProperty]
        public int Period4Start { get; set; }

        [JsonProperty]
        public AgeByType AgeBy { get; set; }

        /// <summary>
        /// Null by default, which stays distinct from an empty list; a null list passes through
        /// both conversions unchanged.
        /// </summary>
        [JsonProperty]
        public List<int> CustomerTypes { get; set; }

        [JsonProperty]
        public List<string> Salespersons { get; set; }

        [JsonProperty]
        public List<int> Stores { get; set; }

        [JsonProperty]
        public bool CombineStores { get; set; }

        [JsonProperty]
        public List<int> RemarksToPrint { get; set; }

        [JsonProperty]
        public bool IncludeInvoicesOnHold { get; set; }

        [JsonProperty]
        public bool IncludeNotJobCosted { get; set; }

        [JsonProperty]
        public bool ExcludeCreditBalances { get; set; }

        [JsonProperty]
        public bool ShowRetainage { get; set; }

        /// <summary>
        /// Newtonsoft.Json passes the enum value that follows the converter type to
        /// ZenlavoEnumConverter's constructor. Current is also the default the parameterless
        /// constructor assigns.
        /// </summary>
        [JsonProperty]
        [JsonConverter(typeof(ZenlavoEnumConverter), MiniumnAgeToIncludeType.Current)]
        public MiniumnAgeToIncludeType MinimumAgeToInclude { get; set; }

        /// <summary>
        /// The parameterless constructor does not assign this, so it holds the enum's zero value
        /// unless the JSON or a model supplies one. Customer is the argument passed to the
        /// converter.
        /// </summary>
        [JsonProperty]
        [JsonConverter(typeof(ZenlavoEnumConverter), AgingInnerGroup.Customer)]
        public AgingInnerGroup AgingInnerGroup { get; set; }

        #endregion

        [JsonConstructor]
        public ARStatementFindJsonModel()
        {
            AgeFrom = null;
            Name = "";
            Period1Start = 0;
            Period2Start = 0;
            Period3Start = 0;
            Period4Start = 0;
            AgeBy = AgeByType.Order;
            CustomerTypes = null;
            Salespersons = null;
            Stores = null;
            CombineStores = false;
            RemarksToPrint = null;
            IncludeInvoicesOnHold = false;
            IncludeNotJobCosted = false;
            ExcludeCreditBalances = false;
            ShowRetainage = false;
            MinimumAgeToInclude = MiniumnAgeToIncludeType.Current;
        }

        /// <summary>
        /// Runs this() first, so a null inFind gives the same state as deserializing an empty JSON
        /// object.
        /// </summary>
        public ARStatementFindJsonModel(ARStatementFind inFind)
            : this()
        {
            if (inFind != null)
            {
                AgeFrom = inFind.AgeFrom;
                Name = inFind.Name;
                Period1Start = inFind.Period1Start;
                Period2Start = inFind.Period2Start;
                Period3Start = inFind.Period3Start;
                Period4Start = inFind.Period4Start;
                AgeBy = inFind.AgeBy;
                CustomerTypes = inFind.CustomerTypes;
                Salespersons = inFind.Salespersons;
                Stores = inFind.Stores;
                CombineStores = inFind.CombineStores;
                RemarksToPrint = inFind.RemarksToPrint;
                IncludeInvoicesOnHold = inFind.IncludeInvoicesOnHold;
                IncludeNotJobCosted = inFind.IncludeNotJobCosted;
                ExcludeCreditBalances = inFind.ExcludeCreditBalances;
                ShowRetainage = inFind.ShowRetainage;
                MinimumAgeToInclude = inFind.MinimumAgeToInclude;
                // The model spells this property AgeingInnerGroup. It maps onto AgingInnerGroup
                // here and back again in GetModel.
                AgingInnerGroup = inFind.AgeingInnerGroup;
            }
        }

        /// <summary>
        /// Builds a new ARStatementFind from the current values and hands over the list properties
        /// as the same instances.
        /// </summary>
        public ARStatementFind GetModel()
        {
            return new ARStatementFind()
            {
                AgeFrom = AgeFrom,
                Name = Name,
                Period1Start = Period1Start,
                Period2Start = Period2Start,
                Period3Start = Period3Start,
                Period4Start = Period4Start,
                AgeBy = AgeBy,
                CustomerTypes = CustomerTypes,
                Salespersons = Salespersons,
                Stores = Stores,
                CombineStores = CombineStores,
                RemarksToPrint = RemarksToPrint,
                IncludeInvoicesOnHold = IncludeInvoicesOnHold,
                IncludeNotJobCosted = IncludeNotJobCosted,
                ExcludeCreditBalances = ExcludeCreditBalances,
                ShowRetainage = ShowRetainage,
                MinimumAgeToInclude = MinimumAgeToInclude,
                AgeingInnerGroup = AgingInnerGroup
            };
        }
    }
}
