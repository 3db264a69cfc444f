/*
 * Converts a record holding a Store number and PkgSettingsSeqNum plus audit stamps between model
 * objects and JSON. The public constructor and ToJsonModel read from models. GenerateModel writes
 * deserialized values back onto the model Get finds for SeqNum, or onto a fresh instance.
 */
using Newtonsoft.Json;
using Zenlavo.Model.Common;
using System;
using System.Collections.Generic;

namespace Zenlavo.JsonModel.Common
{
	[JsonObject]
    public class RXE_GWPkgStoreSpecJsonModel
	{
        /// <summary>
        /// Called by Json.NET before it sets properties. Absent values stay at 0, "" or null as
        /// assigned here.
        /// </summary>
        [JsonConstructor]
		private RXE_GWPkgStoreSpecJsonModel()
		{
            SeqNum = 0;
            Store = 0;
            PkgSettingsSeqNum = 0;
            InsertedBy = "";
            InsertedDateTime = default(DateTime?);
            LastChangedBy = "";
            LastChangedDateTime = default(DateTime?);
		}

		/// <summary>
		/// A null argument keeps the defaults, so Store and PkgSettingsSeqNum both read 0.
		/// </summary>
		public RXE_GWPkgStoreSpecJsonModel(RXE_GWPkgStoreSpec rxe_gwpkgstorespec)
			: this()
		{
            if (rxe_gwpkgstorespec != null)
			{
                SeqNum                  = rxe_gwpkgstorespec.SeqNum;
                Store                   = rxe_gwpkgstorespec.Store;
                PkgSettingsSeqNum       = rxe_gwpkgstorespec.PkgSettingsSeqNum;
                InsertedBy              = rxe_gwpkgstorespec.InsertedBy;
                InsertedDateTime        = rxe_gwpkgstorespec.InsertedDateTime;
                LastChangedBy           = rxe_gwpkgstorespec.LastChangedBy;
                LastChangedDateTime     = rxe_gwpkgstorespec.LastChangedDateTime;
            }
		}

        [JsonProperty]
		public int SeqNum { get; set; }

        [JsonProperty]
		public int Store { get; set; }

        [JsonProperty]
		public int PkgSettingsSeqNum { get; set; }

        [JsonProperty]
		public string InsertedBy { get; set; }

        [JsonProperty]
		public DateTime? InsertedDateTime { get; set; }

        [JsonProperty]
		public string LastChangedBy { get; set; }

        [JsonProperty]
		public DateTime? LastChangedDateTime { get; set; }

		/// <summary>
		/// Generate the model object given current state of the json object
		/// </summary>
		public RXE_GWPkgStoreSpec GenerateModel()
		{
			// A missing record, meaning Get returned null, leads to a new model that receives this
			// SeqNum below.
			RXE_GWPkgStoreSpec model = RXE_GWPkgStoreSpec.Get(SeqNum);

			if (model == null)
			{
				model = new RXE_GWPkgStoreSpec();
			}

            // Every field is replaced. An omitted Store sets the model's Store to 0.
            model.SeqNum                  = SeqNum;
            model.Store                   = Store;
            model.PkgSettingsSeqNum       = PkgSettingsSeqNum;
            model.InsertedBy              = InsertedBy;
            model.InsertedDateTime        = InsertedDateTime;
            model.LastChangedBy           = LastChangedBy;
            model.LastChangedDateTime     = LastChangedDateTime;

            return model;
		}

		public override string ToString()
		{
			return "RXE_GWPkgStoreSpecJsonModel";
		}

		/// <summary>
		/// Equality ignores Store and PkgSettingsSeqNum and compares SeqNum only.
		/// </summary>
		public override bool Equals(object obj)
		{
			return obj != null && obj is RXE_GWPkgStoreSpecJsonModel && ((RXE_GWPkgStoreSpecJsonModel)obj).SeqNum == SeqNum;
		}

		public override int GetHashCode()
		{
			return SeqNum.GetHashCode();
		}
        
        /// <summary>
        /// Null input yields an empty list. Each element, including a null one, yields one entry,
        /// in order.
        /// </summary>
        public static List<RXE_GWPkgStoreSpecJsonModel> ToJsonModel(List<RXE_GWPkgStoreSpec> models)
        {
            List<RXE_GWPkgStoreSpecJsonModel> result = new List<RXE_GWPkgStoreSpecJsonModel>();

            if (models != null)
            {
                foreach (RXE_GWPkgStoreSpec model in models)
				{
                    result.Add(new RXE_GWPkgStoreSpecJsonModel(model));
				}
			}

            return result;
        }
	}
}
