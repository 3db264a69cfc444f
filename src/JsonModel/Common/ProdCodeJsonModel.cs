/*
 * Turns ProdCodeDescriptor items into JSON models for Newtonsoft.Json, adding a display caption
 * built from the code and description. Conversion runs in that direction only, and equality
 * follows ProductCode.
 */
using Newtonsoft.Json;
using Zenlavo.Model.Flags;
using Zenlavo.Model.Common;
using System.Collections.Generic;
using Zenlavo.JsonModel.Converters;

namespace Zenlavo.JsonModel.Common
{
	[JsonObject]
    public class ProdCodeJsonModel
    {
        /// <summary>
        /// Defaults used when deserializing: absent properties read as empty strings or
        /// InventoryType.Unknown.
        /// </summary>
        [JsonConstructor]
        private ProdCodeJsonModel()
        {
            this.ProductCode = "";
			this.Description = "";
			this.InventoryType = InventoryType.Unknown;
            this.ProductCodeCaption = "";
        }
		
		public ProdCodeJsonModel(ProdCodeDescriptor prodcode)
			: this()
		{
			if (prodcode != null)
			{
				this.ProductCode = prodcode.Pr_Code;
				this.Description = prodcode.Description;
				this.InventoryType = prodcode.InventoryType;
                // The caption joins code and description; for example, code "A1" and description
                // "Paint" give "[A1] Paint".
                this.ProductCodeCaption = $"[{prodcode.Pr_Code}] {prodcode.Description}";
			}
		}

        [JsonProperty]
        public string ProductCode { get; set; }

        [JsonProperty]
        public string Description { get; set; }

        /// <summary>
        /// The custom converter is given InventoryType.Unknown as its argument, the same value the
        /// private constructor uses as the default.
        /// </summary>
        [JsonProperty, JsonConverter(typeof(ZenlavoEnumConverter), InventoryType.Unknown)]
        public InventoryType InventoryType { get; set; }

        [JsonProperty]
        public string ProductCodeCaption { get; set; }

        //================================================================================	
        // overrides
        //================================================================================
        public override string ToString()
        {
            return "ProdCodeJsonModel";
        }

        /// <summary>
        /// Two models match when their ProductCode strings are equal by value, whatever the other
        /// fields hold.
        /// </summary>
        public override bool Equals(object obj)
        {
            return obj != null
                && obj is ProdCodeJsonModel
                && ((ProdCodeJsonModel)obj).ProductCode == this.ProductCode;
        }

        public override int GetHashCode()
        {
            return this.ProductCode.GetHashCode();
        }

        //================================================================================	
        // statics
        //================================================================================
        public static List<ProdCodeJsonModel> ToJsonModel(List<ProdCodeDescriptor> models)
        {
            // Null input gives an empty list. Each descriptor, null ones included, becomes one
            // model in the same order.
            List<ProdCodeJsonModel> jsonModels = new List<ProdCodeJsonModel>();
            if (models != null)
            {
                foreach (var x in models)
                {
                    jsonModels.Add(new ProdCodeJsonModel(x));
                }
            }
            return jsonModels;
        }		
	}
}
