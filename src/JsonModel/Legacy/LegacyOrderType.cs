/*
 * Wraps OrderType records as JSON objects with a sequence number, a description and an active
 * flag. ToJsonModel maps a list item by item and returns an empty list for null input.
 */
using Zenlavo.Model.Common;
using System.Collections.Generic;

namespace Zenlavo.JsonModel.Legacy
{
    [Newtonsoft.Json.JsonObject]
    public class LegacyOrderType
    {
        #region Constructors
        [Newtonsoft.Json.JsonConstructor]
        private LegacyOrderType()
        {
            this.SeqNum = 0;
            this.Description = "";
            this.Active = false;
        }

        /// <summary>
        /// This constructor does not chain to the parameterless one. For a null orderType,
        /// Description therefore stays null rather than "", and SeqNum and Active stay at 0 and
        /// false.
        /// </summary>
        public LegacyOrderType(OrderType orderType)
        {
            if(orderType != null)
            {
                this.SeqNum = orderType.SeqNum;
                this.Description = orderType.Description;
                // Active is the inverse of the source's Inactive flag.
                this.Active = !orderType.Inactive;
            }
        }
        #endregion Constructors

        #region Properties
        [Newtonsoft.Json.JsonProperty]
        public int SeqNum { get; private set; }

        [Newtonsoft.Json.JsonProperty]
        public string Description { get; private set; }

        [Newtonsoft.Json.JsonProperty]
        public bool Active { get; private set; }
        #endregion Properties

        #region Static Methods
        /// <summary>
        /// Each input item gives exactly one output item, including null items, which become
        /// default objects.
        /// </summary>
        public static List<LegacyOrderType> ToJsonModel(List<OrderType> orderTypes)
        {
            List<LegacyOrderType> ret = new List<LegacyOrderType>();
            if (orderTypes != null)
            {
                foreach (OrderType orderType in orderTypes)
                {
                    ret.Add(new LegacyOrderType(orderType));
                }
            }
            return ret;
        }
        #endregion Static Methods
    }
}
