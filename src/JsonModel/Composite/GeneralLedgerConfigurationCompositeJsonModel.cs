/*
 * Converts a general ledger configuration and its tree of headings to and from JSON. The public
 * constructor wraps each heading in a GeneralLedgerHeadCompositeJsonModel, which in turn wraps its
 * accounts. GenerateModel builds the configuration first and passes it down, so that each rebuilt
 * heading and account can be linked back to it. Equality and hashing use SeqNum alone.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using Newtonsoft.Json.Serialization;
using Zenlavo.JsonModel.Converters;
using Zenlavo.Model.Common;
using Zenlavo.Model.Composite;
using Zenlavo.Model.Flags;
using Zenlavo.Model.Interfaces;
using Zenlavo.Model.Types;

namespace Zenlavo.JsonModel.Composite {
	[JsonObject]
	public class GeneralLedgerConfigurationCompositeJsonModel {

		[JsonConstructor]
		private GeneralLedgerConfigurationCompositeJsonModel() {
			// GeneralLedgerHeaders is not set here. It stays null after deserializing JSON that
			// lacks it, or after the public constructor receives null, and GenerateModel checks
			// for that.
			SeqNum = 0;
			ConfigurationName = "";
			Description = null;
			InsertedBy = "";
			InsertedDateTime = null;
			LastChangedBy = "";
			LastChangedDateTime = null;
		}

		/// <summary>
		/// Model construction
		/// </summary>
		/// <param name="glconfig">Model source</param>
		public GeneralLedgerConfigurationCompositeJsonModel(GeneralLedgerConfigurationComposite glconfig)
			: this() {
			if (glconfig != null) {
				SeqNum = glconfig.SeqNum;
				ConfigurationName = glconfig.ConfigurationName;
				Description = glconfig.Description;
				InsertedBy = glconfig.InsertedBy;
				InsertedDateTime = glconfig.InsertedDateTime;
				LastChangedBy = glconfig.LastChangedBy;
				LastChangedDateTime = glconfig.LastChangedDateTime;
				GeneralLedgerHeaders = new List<GeneralLedgerHeadCompositeJsonModel>();
				// The source's heading list must be non-null, since it is enumerated without a
				// check.
				foreach (GeneralLedgerHeadComposite glhead in glconfig.GeneralLedgerHeaders) {
					GeneralLedgerHeadCompositeJsonModel glheadJsonModel = new GeneralLedgerHeadCompositeJsonModel(glhead);
					this.GeneralLedgerHeaders.Add(glheadJsonModel);
				}
			}
		}

		[JsonProperty]
		public Int32 SeqNum { get; set; }
		[JsonProperty]
		public String ConfigurationName { get; set; }
		[JsonProperty]
		public String Description { get; set; }
		[JsonProperty]
		public String InsertedBy { get; set; }
		[JsonProperty]
		public DateTime? InsertedDateTime { get; set; }
		[JsonProperty]
		public String LastChangedBy { get; set; }
		[JsonProperty]
		public DateTime? LastChangedDateTime { get; set; }
		[JsonProperty]
		public List<GeneralLedgerHeadCompositeJsonModel> GeneralLedgerHeaders { get; set; }

		/// <summary>
		/// Generates the model.
		/// </summary>
		/// <returns>The generated model</returns>		
		public GeneralLedgerConfigurationComposite GenerateModel() {
			// The configuration is created before its headings because each heading's
			// GenerateModel receives it and stores it on every account as the grandparent.
			GeneralLedgerConfigurationComposite glconfig = new GeneralLedgerConfigurationComposite(false);
			try {
				glconfig.SeqNum = SeqNum;
				glconfig.ConfigurationName = ConfigurationName;
				glconfig.Description = Description;
				if (this.GeneralLedgerHeaders != null) {
					List<GeneralLedgerHeadComposite> glheads = new List<GeneralLedgerHeadComposite>();
					foreach (GeneralLedgerHeadCompositeJsonModel head in this.GeneralLedgerHeaders) {
						// Each heading gets the configuration as its parent here. Its own
						// GenerateModel has already given its accounts the same configuration as
						// their grandparent.
						GeneralLedgerHeadComposite glhead = head.GenerateModel(glconfig);
						glhead._parent = glconfig;
						glheads.Add(glhead);
					}

					// Headings are added in one batch, and only when at least one was built. With
					// an empty JSON list, the configuration keeps the heading list its constructor
					// gave it.
					if (glheads.Count > 0) {
						glconfig.GeneralLedgerHeaders.AddRange(glheads);
					}
				}
			} catch (Exception) {
				// Failures are rethrown unchanged. Unlike the heading and account models, this one
				// does not fall back to an empty object.
				throw;
			}
			return glconfig;
		}


		/// <summary>
		/// To string.
		/// </summary>
		public override string ToString() {
			return "GeneralLedgerConfigurationCompositeJsonModel";
		}

		/// <summary>
		/// Equals the specified obj.
		/// </summary>
		/// <param name="obj">Object.</param>
		public override bool Equals(object obj) {
			return (obj != null && obj is GeneralLedgerConfigurationCompositeJsonModel &&
				((GeneralLedgerConfigurationCompositeJsonModel)obj).SeqNum == this.SeqNum);
		}

		/// <summary>
		/// Gets the hash code.
		/// </summary>
		/// <returns>The hash code.</returns>
		public override int GetHashCode() {
			return this.SeqNum.GetHashCode();
		}
	}
}
