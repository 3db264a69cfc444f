/*
 * Maps ReceiptConfig records to JSON objects with an account number, a name, a default store and
 * an active flag. ToJsonModel converts a list and returns an empty list when the input is null.
 */
using Zenlavo.Model.Common;
using System.Collections.Generic;

namespace Zenlavo.JsonModel.Legacy
{
    [Newtonsoft.Json.JsonObject]
    public class LegacyReceiptConfig
    {
        #region Constructors
        /// <summary>
        /// Newtonsoft uses this constructor when deserializing. The supplying constructor chains to
        /// it, so its defaults remain for any field that constructor does not set.
        /// </summary>
        [Newtonsoft.Json.JsonConstructor]
        private LegacyReceiptConfig()
        {
            this.ReceiptAccount = 0;
            this.Name = "";
            this.DefaultStore = 0;
            this.Active = false;
        }

        /// <summary>
        /// ReceiptAccount comes from the config's SeqNum and Name from its Description. Because of
        /// the chained constructor, a null config gives 0, "", 0 and false.
        /// </summary>
        public LegacyReceiptConfig(Model.Common.ReceiptConfig config)
            : this()
        {
            if(config != null)
            {
                this.ReceiptAccount = config.SeqNum;
                this.Name = config.Description;
                // When the config has no default store, DefaultStore keeps the 0 set by the
                // chained constructor.
                if (config.DefaultStore.HasValue)
                {
                    this.DefaultStore = config.DefaultStore.Value;
                }
                // Active is the inverse of the source's InActive flag.
                this.Active = !config.InActive;
            }
        }
        #endregion Constructors

        #region Properties
        [Newtonsoft.Json.JsonProperty]
        public int ReceiptAccount { get; private set; }

        [Newtonsoft.Json.JsonProperty]
        public string Name { get; private set; }

        [Newtonsoft.Json.JsonProperty]
        public int DefaultStore { get; private set; }

        [Newtonsoft.Json.JsonProperty]
        public bool Active { get; private set; }
        #endregion Properties

        #region Static Methods
        public static List<LegacyReceiptConfig> ToJsonModel(List<Model.Common.ReceiptConfig> configs)
        {
            List<LegacyReceiptConfig> ret = new List<LegacyReceiptConfig>();
            if (configs != null)
            {
                foreach (Model.Common.ReceiptConfig config in configs)
                {
                    ret.Add(new LegacyReceiptConfig(config));
                }
            }
            return ret;
        }
        #endregion Static Methods
    }
}
