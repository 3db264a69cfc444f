/*
 * Converts an AdjustmentType object to and from a Newtonsoft.Json shape that reshapes three
 * fields: AdjDesc becomes Description, the stored AdjType becomes an AdjustmentTypeFlag through
 * AdjustmentTypeFlagHelper, and Inactive is inverted into Active. The public constructor and
 * ToJsonModel map outward. GenerateModel maps back onto the object AdjustmentType.Get returns for
 * SeqNum, or onto a new one. The private constructor supplies deserialization defaults, and
 * equality rests on SeqNum.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using Zenlavo.JsonModel.Converters;

using Zenlavo.Model.Common;
using Zenlavo.Model.Flags;

namespace Zenlavo.JsonModel.Common
{
    /// <summary>
    /// Json model for AdjustmentType
    /// </summary>
    [JsonObject]
    public class AdjustmentTypeJsonModel
    {
        /// <summary>
        /// Json constructor 
        /// </summary>
        [JsonConstructor]
        private AdjustmentTypeJsonModel()
        {
            this.SeqNum = 0;
            this.Description = "";
            // This default matches the value handed to ZenlavoEnumConverter on the Type property.
            this.Type = AdjustmentTypeFlag.Unknown;
            this.Reserved = false;
            // Active defaults to false. For example, JSON carrying only SeqNum and Description
            // leads GenerateModel to set Inactive = true.
            this.Active = false;
            this.InsertedBy = "";
            this.InsertedDateTime = null;
            this.LastChangedBy = "";
            this.LastChangedDateTime = null;
        }
		/// <summary>
		/// Convert model to Json Model
		/// </summary>
		/// <param name="adjustmenttype">Model</param>
		public AdjustmentTypeJsonModel(Model.Common.AdjustmentType adjustmenttype)
            : this()
        {
            if (adjustmenttype != null)
            {
                this.SeqNum = adjustmenttype.SeqNum;
                // The JSON name is Description, but the value comes from AdjDesc.
                this.Description = adjustmenttype.AdjDesc;
                // AdjustmentTypeFlagHelper.Get turns the stored AdjType into the enum, and
                // GenerateModel uses GetDatabaseFlag for the reverse step. Both helpers must agree
                // whenever a flag is added.
                this.Type = AdjustmentTypeFlagHelper.Get(adjustmenttype.AdjType);
                this.Reserved = adjustmenttype.Reserved;
                // Inverted here and inverted again in GenerateModel, so Inactive = true becomes
                // Active = false and then Inactive = true again.
                this.Active = !adjustmenttype.Inactive;
                this.InsertedBy = adjustmenttype.InsertedBy;
                this.InsertedDateTime = adjustmenttype.InsertedDateTime;
                this.LastChangedBy = adjustmenttype.LastChangedBy;
                this.LastChangedDateTime = adjustmenttype.LastChangedDateTime;
			}
		}

        /// <summary>
        /// Unique ID of table
        /// </summary>
        [JsonProperty]
        public int SeqNum { get; set; }

        /// <summary>
        /// Description
        /// </summary>
        [JsonProperty]
        public String Description { get; set; }

        /// <summary>
        /// Type
        /// </summary>
        [JsonProperty]
        [JsonConverter(typeof(ZenlavoEnumConverter), new Object[] { AdjustmentTypeFlag.Unknown })]
        public AdjustmentTypeFlag Type { get; set; }

        /// <summary>
        /// Reserved
        /// </summary>
        [JsonProperty]
        public bool Reserved { get; set; }

        /// <summary>
        /// Active
        /// </summary>
        [JsonProperty]
        public bool Active { get; set; }

        /// <summary>
        /// Inserted By User
        /// </summary>
        [JsonProperty]
        public String InsertedBy { get; set; }

        /// <summary>
        /// Inserted DateTime
        /// </summary>
        [JsonProperty]
        public DateTime? InsertedDateTime { get; set; }

        /// <summary>
        /// LastChanged By User
        /// </summary>
        [JsonProperty]
        public String LastChangedBy { get; set; }

        /// <summary>
        /// LastChanged DateTime
        /// </summary>
        [JsonProperty]
        public DateTime? LastChangedDateTime { get; set; }

		/// <summary>
		/// Convert Json Model to AdjustmentType
		/// </summary>
		/// <returns></returns>
		public Model.Common.AdjustmentType GenerateModel()
        {
			// The lookup key is SeqNum. When the JSON omits SeqNum, the lookup uses 0.
			Model.Common.AdjustmentType result = Model.Common.AdjustmentType.Get(this.SeqNum);
            if (result == null)
            {
                // Used when Get returns null, so the method does not return null.
                result = new Model.Common.AdjustmentType();
            }

            result.SeqNum = this.SeqNum;
            result.AdjDesc = this.Description;
            // The enum goes back through the helper, so the JSON never carries the stored AdjType
            // form directly.
            result.AdjType = AdjustmentTypeFlagHelper.GetDatabaseFlag(this.Type);
            result.Reserved = this.Reserved;
            // Omitting Active from the JSON writes Inactive = true onto the fetched object.
            result.Inactive = !this.Active;
            result.InsertedBy = this.InsertedBy;
            result.InsertedDateTime = this.InsertedDateTime;
            result.LastChangedBy = this.LastChangedBy;
            result.LastChangedDateTime = this.LastChangedDateTime;

            return result;
		}

        /// <summary>
        /// ToString
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            return "AdjustmentTypeJsonModel";
        }

        /// <summary>
        /// Equal
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public override bool Equals(object obj)
        {
            // Equality ignores Description, Type and Active and compares only SeqNum.
            return obj != null && obj is AdjustmentTypeJsonModel && ((AdjustmentTypeJsonModel)obj).SeqNum == this.SeqNum;
        }

        /// <summary>
        /// Hash code
        /// </summary>
        /// <returns></returns>
        public override int GetHashCode()
        {
            return this.SeqNum.GetHashCode();
        }

		/// <summary>
		/// Convert Models to Json Models
		/// </summary>
		/// <param name="models"></param>
		/// <returns></returns>
		public static List<AdjustmentTypeJsonModel> ToJsonModel(List<Model.Common.AdjustmentType> models)
        {
            // A null input gives an empty list, and a null element gives a default model with Type
            // Unknown and Active false.
            List<AdjustmentTypeJsonModel> result = new List<AdjustmentTypeJsonModel>();
            if (models != null)
            {
                foreach(Model.Common.AdjustmentType model in models)
                {
					result.Add(new AdjustmentTypeJsonModel(model));
				}
            }
            return result;
        }

    }
}
