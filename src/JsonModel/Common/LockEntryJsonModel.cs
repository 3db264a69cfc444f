/*
 * Carries a LockEntry through JSON for Newtonsoft.Json. The public constructor copies an entry's
 * fields and stores TokenOrLockFileName as LockString. GetModel rebuilds a LockEntry through its
 * constructor. LockString is also the identity key for Equals, GetHashCode and ToString.
 */
using System;

using Newtonsoft.Json;

using Zenlavo.JsonModel.Converters;
using Zenlavo.Locking;

namespace Zenlavo.JsonModel.Common
{
	[JsonObject]
	public class LockEntryJsonModel
	{
		#region Constructors
		[JsonConstructor]
		private LockEntryJsonModel()
		{
			LockType = LockType.Unknown;
			OrderType = LockType.Unknown;
			Owner = "";
			LockDate = null;
			Seqnum = 0;
			LockString = "";
			ValueString = "";
			IsWebApiLock = false;
			Value1 = null;
			Value2 = null;
			Value3 = null;
		}

		public LockEntryJsonModel(LockEntry lockEntry) : this()
		{
			if (lockEntry != null)
			{
				LockType = lockEntry.LockType;
				// OrderType is never taken from lockEntry. It is always Unknown here, so only
				// deserialized JSON can give it another value.
				OrderType = LockType.Unknown;
				Owner = lockEntry.Owner;
				LockDate = lockEntry.LockDate;
				Seqnum = lockEntry.Seqnum;
				LockString = lockEntry.TokenOrLockFileName;
				ValueString = lockEntry.ValueString;
				IsWebApiLock = lockEntry.IsWebApiLock;
				Value1 = lockEntry.Value1;
				Value2 = lockEntry.Value2;
				Value3 = lockEntry.Value3;
			}
		}
		#endregion //Constructors

		#region JSON Properties
		/// <summary>
		/// The setters are private. [JsonProperty] lets Newtonsoft.Json assign them when it reads
		/// JSON; otherwise only the constructors set them.
		/// </summary>
		[JsonProperty]
		public int Seqnum { get; private set; }
		[JsonProperty]
		[JsonConverter(typeof(ZenlavoEnumConverter), LockType.Unknown)]
		public LockType LockType { get; private set; }
		[JsonProperty]
		[JsonConverter(typeof(ZenlavoEnumConverter), LockType.Unknown)] //We need this for special cases where the LockType is a higher level object ie order -> header
		public LockType OrderType { get; private set; }
		[JsonProperty]
		public string Owner { get; private set; }
		[JsonProperty]
		public DateTime? LockDate { get; private set; }
		[JsonProperty]
		public string LockString { get; private set; }
		[JsonProperty]
		public string ValueString { get; private set; }
		[JsonProperty]
		public bool IsWebApiLock { get; private set; }
		/// <summary>
		/// These are typed as object, so after reading JSON they hold what Newtonsoft.Json creates
		/// for an object target, such as long for whole numbers, string, or JObject for nested
		/// objects, rather than the original types.
		/// </summary>
		[JsonProperty]
		public object Value1 { get; private set; }
		[JsonProperty]
		public object Value2 { get; private set; }
		[JsonProperty]
		public object Value3 { get; private set; }
		#endregion //JSON properties

		#region Helper Methods
		/// <summary>
		/// Get a LockEntry model using the attributes of this json model.
		/// </summary>
		public LockEntry GetModel()
		{			
			// When OrderType is Order, the rebuilt entry uses LockType.Header instead of LockType.
			// For example, OrderType Order with LockType Unknown still yields a Header lock. Any
			// other OrderType passes LockType through unchanged.
			if (OrderType != LockType.Unknown && OrderType == LockType.Order)
			{
				return new LockEntry(LockType.Header, Owner, LockDate, Seqnum, LockString, ValueString, IsWebApiLock, Value1, Value2, Value3);
			}
			else
			{
				return new LockEntry(LockType, Owner, LockDate, Seqnum, LockString, ValueString, IsWebApiLock, Value1, Value2, Value3);
			}
		}

		public override string ToString()
		{
			return LockString;
		}
		/// <summary>
		/// Models with the same LockString are equal regardless of owner or type.
		/// </summary>
		public override bool Equals(object obj)
		{
			if (obj == null) return false;
			if (!(obj is LockEntryJsonModel)) return false;
			return (((LockEntryJsonModel)obj).LockString == LockString);
		}
		public override int GetHashCode()
		{
			return LockString.GetHashCode();
		}
		#endregion //Helper Methods
	}
}
