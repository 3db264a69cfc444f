/*
 * Carries a billing group's description, partial-billing flag and four numbered contact slots
 * between a GroupHead and JSON. The public constructor reads a GroupHead. The private one lets
 * Json.NET fill the private setters. GetModel goes the other way: it finds or creates a GroupHead
 * by description, overwrites its flag and contacts with this object's values, and wraps it in a
 * BillingGroup. The description, not SeqNum, decides which group record is reused.
 */
using System.Diagnostics.CodeAnalysis;
using Newtonsoft.Json;
using Zenlavo.Model.Common;
using Zenlavo.Model.Composite;

namespace Zenlavo.JsonModel.Legacy {
	[SuppressMessage("ReSharper", "UnusedMember.Global"), JsonObject]
	public class LegacyBillingGroup {
		#region Creation

		/// <summary>
		/// Every string starts empty, so contact slots missing from the JSON come through as ""
		/// rather than null.
		/// </summary>
		[JsonConstructor]
		private LegacyBillingGroup() {
			// ReSharper disable AssignNullToNotNullAttribute
			//Group Specifics
			SeqNum = 0;
			Description = "";
			PartialBillGroup = false;
			// Contact Information
			ContactName1 = "";
			ContactPhone1 = "";
			ContactEmail1 = "";
			ContactOther1 = "";
			ContactName2 = "";
			ContactPhone2 = "";
			ContactEmail2 = "";
			ContactOther2 = "";
			ContactName3 = "";
			ContactPhone3 = "";
			ContactEmail3 = "";
			ContactOther3 = "";
			ContactName4 = "";
			ContactPhone4 = "";
			ContactEmail4 = "";
			ContactOther4 = "";
		}

		/// <summary>
		/// A null GroupHead leaves the empty defaults in place, with SeqNum 0.
		/// </summary>
		public LegacyBillingGroup(GroupHead billingGroup) : this() {
			if (billingGroup != null) {
				SeqNum = billingGroup.SeqNum;
				Description = billingGroup.Description;
				PartialBillGroup = billingGroup.PartialBillGroup;
				ContactName1 = billingGroup.ContactName1;
				ContactPhone1 = billingGroup.ContactPhone1;
				ContactEmail1 = billingGroup.ContactEmail1;
				ContactOther1 = billingGroup.ContactOther1;
				ContactName2 = billingGroup.ContactName2;
				ContactPhone2 = billingGroup.ContactPhone2;
				ContactEmail2 = billingGroup.ContactEmail2;
				ContactOther2 = billingGroup.ContactOther2;
				ContactName3 = billingGroup.ContactName3;
				ContactPhone3 = billingGroup.ContactPhone3;
				ContactEmail3 = billingGroup.ContactEmail3;
				ContactOther3 = billingGroup.ContactOther3;
				ContactName4 = billingGroup.ContactName4;
				ContactPhone4 = billingGroup.ContactPhone4;
				ContactEmail4 = billingGroup.ContactEmail4;
				ContactOther4 = billingGroup.ContactOther4;
			}
		}

		#endregion

		#region Instance Fields

		/// <summary>
		/// Setters are private, so values come only from the constructors or from Json.NET, which
		/// writes private setters marked JsonProperty.
		/// </summary>
		[JsonProperty]
		public int SeqNum { get; private set; }

		[JsonProperty]
		public string Description { get; private set; }

		[JsonProperty]
		public bool PartialBillGroup { get; private set; }

		#region Contact Fields

		[JsonProperty]
		public string ContactName1 { get; private set; }
		[JsonProperty]
		public string ContactPhone1 { get; private set; }
		[JsonProperty]
		public string ContactEmail1 { get; private set; }
		[JsonProperty]
		public string ContactOther1 { get; private set; }

		[JsonProperty]
		public string ContactName2 { get; private set; }
		[JsonProperty]
		public string ContactPhone2 { get; private set; }
		[JsonProperty]
		public string ContactEmail2 { get; private set; }
		[JsonProperty]
		public string ContactOther2 { get; private set; }

		[JsonProperty]
		public string ContactName3 { get; private set; }
		[JsonProperty]
		public string ContactPhone3 { get; private set; }
		[JsonProperty]
		public string ContactEmail3 { get; private set; }
		[JsonProperty]
		public string ContactOther3 { get; private set; }

		[JsonProperty]
		public string ContactName4 { get; private set; }
		[JsonProperty]
		public string ContactPhone4 { get; private set; }
		[JsonProperty]
		public string ContactEmail4 { get; private set; }
		[JsonProperty]
		public string ContactOther4 { get; private set; }

		#endregion Contact Fields

		#endregion Instance Fields

		/// <summary>
		/// The lookup uses Description only, and the SeqNum held here is never used. Two groups
		/// sent with different SeqNums but the same description therefore resolve to the same
		/// GroupHead. Whichever group is found, the partial-bill flag and all sixteen contact
		/// fields are replaced by this object's values, including empty strings.
		/// </summary>
		public BillingGroup GetModel() {
			GroupHead gh = GroupHead.GetForDescription(Description);
			if (gh == null) {
				// A new GroupHead gets only the description here; the assignments below fill the
				// rest, and any other GroupHead property keeps its default.
				gh = new GroupHead { Description = Description }; 
			} 
			gh.PartialBillGroup = PartialBillGroup;
			gh.ContactName1 = ContactName1;
			gh.ContactPhone1 = ContactPhone1;
			gh.ContactEmail1 = ContactEmail1;
			gh.ContactOther1 = ContactOther1;
			gh.ContactName2 = ContactName2;
			gh.ContactPhone2 = ContactPhone2;
			gh.ContactEmail2 = ContactEmail2;
			gh.ContactOther2 = ContactOther2;
			gh.ContactName3 = ContactName3;
			gh.ContactPhone3 = ContactPhone3;
			gh.ContactEmail3 = ContactEmail3;
			gh.ContactOther3 = ContactOther3;
			gh.ContactName4 = ContactName4;
			gh.ContactPhone4 = ContactPhone4;
			gh.ContactEmail4 = ContactEmail4;
			gh.ContactOther4 = ContactOther4;
			return new BillingGroup(gh);
		}
	}
}
