/*
 * Carries a package-settings record to and from JSON. The record holds a package number, nine
 * boolean switches, a job schedule string, CCA_GUID, three integer fields and audit stamps. Model
 * objects become this shape through the public constructor or ToJsonModel. After Json.NET
 * deserializes it through the private constructor, GenerateModel copies every property onto the
 * model Get returns for SeqNum, or onto a new one. Because that copy is total, each switch missing
 * from the payload ends up false on the model.
 */
using Newtonsoft.Json;
using Zenlavo.Model.Common;
using System;
using System.Collections.Generic;

namespace Zenlavo.JsonModel.Common
{
	[JsonObject]
    public class RXE_GWPkgSettingsJsonModel
	{
        /// <summary>
        /// Json.NET builds the object here and then assigns only the properties it finds in the
        /// JSON. Omitted switches stay false, omitted integers 0, omitted strings "" and omitted
        /// timestamps null. For example, a payload with only SeqNum and Active set to true yields
        /// every other switch false.
        /// </summary>
        [JsonConstructor]
		private RXE_GWPkgSettingsJsonModel()
		{
            SeqNum = 0;
            PackageNumber = "";
            UpdateCost = false;
            AddSize = false;
            CopyBuySell = false;
            NoCostImport = false;
            NewInActive = false;
            Supplementary = false;
            UpdateCollection = false;
            UpdateFiber = false;
            JobSchedule = "";
            Active = false;
            Delta = false;
            CCA_GUID = "";
            GuidSeqNum = 0;
            BuySellUpdate = 0;
            ManualCostUpdate = 0;
            InsertedBy = "";
            InsertedDateTime = default(DateTime?);
            LastChangedBy = "";
            LastChangedDateTime = default(DateTime?);
		}

		/// <summary>
		/// Starting from this() lets a null source produce a fully defaulted object. A non-null
		/// source replaces each field.
		/// </summary>
		public RXE_GWPkgSettingsJsonModel(RXE_GWPkgSettings rxe_gwpkgsettings)
			: this()
		{
            if (rxe_gwpkgsettings != null)
			{
                SeqNum                  = rxe_gwpkgsettings.SeqNum;
                PackageNumber           = rxe_gwpkgsettings.PackageNumber;
                UpdateCost              = rxe_gwpkgsettings.UpdateCost;
                AddSize                 = rxe_gwpkgsettings.AddSize;
                CopyBuySell             = rxe_gwpkgsettings.CopyBuySell;
                NoCostImport            = rxe_gwpkgsettings.NoCostImport;
                NewInActive             = rxe_gwpkgsettings.NewInActive;
                Supplementary           = rxe_gwpkgsettings.Supplementary;
                UpdateCollection        = rxe_gwpkgsettings.UpdateCollection;
                UpdateFiber             = rxe_gwpkgsettings.UpdateFiber;
                JobSchedule             = rxe_gwpkgsettings.JobSchedule;
                Active                  = rxe_gwpkgsettings.Active;
                Delta                   = rxe_gwpkgsettings.Delta;
                CCA_GUID                = rxe_gwpkgsettings.CCA_GUID;
                GuidSeqNum              = rxe_gwpkgsettings.GuidSeqNum;
                BuySellUpdate           = rxe_gwpkgsettings.BuySellUpdate;
                ManualCostUpdate        = rxe_gwpkgsettings.ManualCostUpdate;
                InsertedBy              = rxe_gwpkgsettings.InsertedBy;
                InsertedDateTime        = rxe_gwpkgsettings.InsertedDateTime;
                LastChangedBy           = rxe_gwpkgsettings.LastChangedBy;
                LastChangedDateTime     = rxe_gwpkgsettings.LastChangedDateTime;
            }
		}

        /// <summary>
        /// Drives the lookup in GenerateModel and is the sole input to Equals and GetHashCode.
        /// </summary>
        [JsonProperty]
		public int SeqNum { get; set; }

        [JsonProperty]
		public string PackageNumber { get; set; }

        [JsonProperty]
		public bool UpdateCost { get; set; }

        [JsonProperty]
		public bool AddSize { get; set; }

        [JsonProperty]
		public bool CopyBuySell { get; set; }

        [JsonProperty]
		public bool NoCostImport { get; set; }

        [JsonProperty]
		public bool NewInActive { get; set; }

        [JsonProperty]
		public bool Supplementary { get; set; }

        [JsonProperty]
		public bool UpdateCollection { get; set; }

        [JsonProperty]
		public bool UpdateFiber { get; set; }

        [JsonProperty]
		public string JobSchedule { get; set; }

        [JsonProperty]
		public bool Active { get; set; }

        [JsonProperty]
		public bool Delta { get; set; }

        [JsonProperty]
		public string CCA_GUID { get; set; }

        [JsonProperty]
		public int GuidSeqNum { get; set; }

        /// <summary>
        /// An int, not a bool, so any integer value passes through both directions unchanged.
        /// </summary>
        [JsonProperty]
		public int BuySellUpdate { get; set; }

        [JsonProperty]
		public int ManualCostUpdate { get; set; }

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
		public RXE_GWPkgSettings GenerateModel()
		{
			// If Get returns null, a new model is created. The copy below still assigns this
			// SeqNum to it.
			RXE_GWPkgSettings model = RXE_GWPkgSettings.Get(SeqNum);

			if (model == null)
			{
				model = new RXE_GWPkgSettings();
			}

            // Overwrites the whole model, audit fields included. A caller that sends only changed
            // switches still resets the others to the constructor defaults. For example, omitting
            // Delta sets the stored model's Delta to false.
            model.SeqNum                  = SeqNum;
            model.PackageNumber           = PackageNumber;
            model.UpdateCost              = UpdateCost;
            model.AddSize                 = AddSize;
            model.CopyBuySell             = CopyBuySell;
            model.NoCostImport            = NoCostImport;
            model.NewInActive             = NewInActive;
            model.Supplementary           = Supplementary;
            model.UpdateCollection        = UpdateCollection;
            model.UpdateFiber             = UpdateFiber;
            model.JobSchedule             = JobSchedule;
            model.Active                  = Active;
            model.Delta                   = Delta;
            model.CCA_GUID                = CCA_GUID;
            model.GuidSeqNum              = GuidSeqNum;
            model.BuySellUpdate           = BuySellUpdate;
            model.ManualCostUpdate        = ManualCostUpdate;
            model.InsertedBy              = InsertedBy;
            model.InsertedDateTime        = InsertedDateTime;
            model.LastChangedBy           = LastChangedBy;
            model.LastChangedDateTime     = LastChangedDateTime;

            return model;
		}

		/// <summary>
		/// Constant text, the same for every instance.
		/// </summary>
		public override string ToString()
		{
			return "RXE_GWPkgSettingsJsonModel";
		}

		/// <summary>
		/// Equality uses SeqNum alone. Settings that differ in every switch but share SeqNum
		/// compare equal, and any unsaved instances left at 0 all match one another.
		/// </summary>
		public override bool Equals(object obj)
		{
			return obj != null && obj is RXE_GWPkgSettingsJsonModel && ((RXE_GWPkgSettingsJsonModel)obj).SeqNum == SeqNum;
		}

		public override int GetHashCode()
		{
			return SeqNum.GetHashCode();
		}
        
        /// <summary>
        /// Returns an empty list for null input. Otherwise it returns one entry per element in the
        /// same order, with a null element becoming a default-valued entry.
        /// </summary>
        public static List<RXE_GWPkgSettingsJsonModel> ToJsonModel(List<RXE_GWPkgSettings> models)
        {
            List<RXE_GWPkgSettingsJsonModel> result = new List<RXE_GWPkgSettingsJsonModel>();

            if (models != null)
            {
                foreach (RXE_GWPkgSettings model in models)
				{
                    result.Add(new RXE_GWPkgSettingsJsonModel(model));
				}
			}

            return result;
        }
	}
}
