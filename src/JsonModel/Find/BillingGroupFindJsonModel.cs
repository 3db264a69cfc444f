/*
 * Carries a billing-group search filter between JSON and BillingGroupFind, including the inherited
 * SmartSearchString. Deserialization uses the private constructor, which sets each filter to null.
 * The public constructor chains to it and copies four values from the model, and GetModel also
 * passes the inherited RefreshList.
 */
using Newtonsoft.Json;
using Zenlavo.Model.Find;

namespace Zenlavo.JsonModel.Find
{
    [JsonObject]
    public class BillingGroupFindJsonModel : AbstractFindFilterJsonModel
    {
        /// <summary>
        /// Being nullable lets the filter have no group number at all.
        /// </summary>
        [JsonProperty]
        public int? Group { get; set; }

        [JsonProperty]
        public string Description { get; set; }

        [JsonProperty]
        public string ProjectNumber { get; set; }

        [JsonConstructor]
        private BillingGroupFindJsonModel()
        {
            Group = null;
            SmartSearchString = null;
            Description = null;
            ProjectNumber = null;
        }

        public BillingGroupFindJsonModel(BillingGroupFind billingGroupFind)
            : this()
        {
            // A null billingGroupFind leaves every filter at the null set by this().
            if (billingGroupFind != null)
            {
                Group = billingGroupFind.Group;
                SmartSearchString = billingGroupFind.SmartSearchString;
                Description = billingGroupFind.Description;
                ProjectNumber = billingGroupFind.ProjectNumber;
            }
        }

        public BillingGroupFind GetModel()
        {
            return new BillingGroupFind
            {
                Group = Group,
                SmartSearchString = SmartSearchString,
                Description = Description,
                ProjectNumber = ProjectNumber,
                RefreshList = RefreshList,
            };
        }
    }
}
