/*
 * Converts a GW_ManagedAccounts record to and from JSON. The public constructor copies every field
 * of a model into this shape, and Json.NET rebuilds it through the private constructor.
 * GenerateModel then writes every field onto the record that Get returns for SeqNum, or onto a new
 * one. Identity throughout rests on SeqNum alone.
 */
using Newtonsoft.Json;
using Zenlavo.JsonModel.Converters;
using System;
using System.Collections.Generic;
using Zenlavo.Model.Common;

#pragma warning disable 0649
namespace Zenlavo.JsonModel.Common
{
	#region GW_ManagedAccounts
	[JsonObject]
	public class GW_ManagedAccountsJsonModel
	{
		/// <summary>
		/// Json.NET builds instances through this constructor and then sets only the properties
		/// found in the JSON, so any missing field keeps these defaults: 0, empty string or null.
		/// </summary>
		[JsonConstructor]
		GW_ManagedAccountsJsonModel()
		{
			this.SeqNum = 0;
			this.fcB2BSenderId = String.Empty;
			this.fcB2BAccountNumber = String.Empty;
			this.InsertedBy = String.Empty;
			this.InsertedDateTime = null;
			this.LastChangedBy = String.Empty;
			this.LastChangedDateTime = null;
		}

		public GW_ManagedAccountsJsonModel(GW_ManagedAccounts gw_managedaccounts) : this()
		{
			// A null model is not an error: the result keeps the constructor's defaults, so SeqNum
			// is 0.
			if(gw_managedaccounts != null)
			{
				this.SeqNum = gw_managedaccounts.SeqNum;
				this.fcB2BSenderId = gw_managedaccounts.fcB2BSenderId;
				this.fcB2BAccountNumber = gw_managedaccounts.fcB2BAccountNumber;
				this.InsertedBy = gw_managedaccounts.InsertedBy;
				this.InsertedDateTime = gw_managedaccounts.InsertedDateTime;
				this.LastChangedBy = gw_managedaccounts.LastChangedBy;
				this.LastChangedDateTime = gw_managedaccounts.LastChangedDateTime;
			}
		}

		#region Properties

		[JsonProperty]
		public int SeqNum { get; set; }

		[JsonProperty]
		public string fcB2BSenderId { get; set; }

		[JsonProperty]
		public string fcB2BAccountNumber { get; set; }

		[JsonProperty]
		public string InsertedBy { get; set; }

		[JsonProperty]
		public DateTime? InsertedDateTime { get; set; }

		[JsonProperty]
		public string LastChangedBy { get; set; }

		[JsonProperty]
		public DateTime? LastChangedDateTime { get; set; }

		#endregion

		public GW_ManagedAccounts GenerateModel()
		{
			// The record is looked up by SeqNum so that every field of a match is overwritten.
			// When Get returns null, a fresh instance gets the same values, so a SeqNum of 0 with
			// no match yields a new record.
			GW_ManagedAccounts gw_managedaccounts = GW_ManagedAccounts.Get(this.SeqNum);
			if(gw_managedaccounts == null)
			{
				gw_managedaccounts = new GW_ManagedAccounts();
			}

			gw_managedaccounts.SeqNum = this.SeqNum;
			gw_managedaccounts.fcB2BSenderId = this.fcB2BSenderId;
			gw_managedaccounts.fcB2BAccountNumber = this.fcB2BAccountNumber;
			gw_managedaccounts.InsertedBy = this.InsertedBy;
			gw_managedaccounts.InsertedDateTime = this.InsertedDateTime;
			gw_managedaccounts.LastChangedBy = this.LastChangedBy;
			gw_managedaccounts.LastChangedDateTime = this.LastChangedDateTime;
			return gw_managedaccounts;
		}

		public override string ToString()
		{
			return "GW_ManagedAccountsJsonModel";
		}

		public override bool Equals(object obj)
		{
			// Only SeqNum is compared, so two instances with different account numbers but the
			// same SeqNum are equal. GetHashCode below hashes that same key, so both stay
			// consistent when used as keys in hash-based collections.
			return (obj != null && obj is GW_ManagedAccountsJsonModel && ((GW_ManagedAccountsJsonModel)obj).SeqNum == this.SeqNum);
		}

		public override int GetHashCode()
		{
			return this.SeqNum.GetHashCode();
		}

		/// <summary>
		/// A null list returns an empty list rather than null, and each null element becomes a
		/// default-filled entry.
		/// </summary>
		public static List<GW_ManagedAccountsJsonModel> ToJsonModel(List<GW_ManagedAccounts> models)
		{
			List<GW_ManagedAccountsJsonModel> result = new List<GW_ManagedAccountsJsonModel>();
			if (models != null)
			{
				foreach(GW_ManagedAccounts model in models)
				{
					result.Add(new GW_ManagedAccountsJsonModel(model));
				}
			}
			return result;
		}
	}
	#endregion
}
