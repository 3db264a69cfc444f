/*
 * Converts an EC_810Variance record between the domain type Zenlavo.Model.Common.EC_810Variance
 * and a JSON shape with longer names: R_Qty becomes RollQuantity, I_Price becomes ItemPrice, and
 * so on. The four type codes pass through VarianceRollQuantityTypeHelper and VarianceTypeHelper in
 * both directions. They become enums on the way in and go back through the matching GetType
 * overload in GenerateModel. ToJsonModel turns a list of records into models, and SeqNum alone
 * drives equality, hashing and the lookup that GenerateModel starts from.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using Zenlavo.JsonModel.Converters;
using Zenlavo.Model;
using Zenlavo.Model.Flags;

namespace Zenlavo.JsonModel.Common
{
	[JsonObject]
	public class EC_810VarianceJsonModel
	{

		#region Constructors

		/// <summary>
		/// Json.NET calls this and then sets only the properties present in the JSON, so a missing
		/// type field stays Unknown and a missing number stays 0.
		/// </summary>
		[JsonConstructor]
		private EC_810VarianceJsonModel()
		{

			this.SenderID = null;

			this.RollQuantityType = VarianceRollQuantityType.Unknown;

			this.RollQuantity = 0;

			this.RollPriceType = VarianceType.Unknown;

			this.RollPrice = 0;

			this.ItemQuantityType = VarianceType.Unknown;

			this.ItemQuantity = 0;

			this.ItemPriceType = VarianceType.Unknown;

			this.ItemPrice = 0;

			this.SeqNum = 0;

			this.InsertedBy = "";

			this.InsertedDateTime = null;

			this.LastChangedBy = "";

			this.LastChangedDateTime = null;


		}

		/// <summary>
		/// Each stored type code is mapped through a helper into its enum. A null argument skips
		/// all copying and leaves the defaults from the private constructor.
		/// </summary>
		public EC_810VarianceJsonModel(Zenlavo.Model.Common.EC_810Variance ec_810variance) : this()
		{
			if (ec_810variance != null)
			{

				this.SenderID = ec_810variance.SenderID;

				this.RollQuantityType = VarianceRollQuantityTypeHelper.GetType(ec_810variance.R_Qty_Type);

				this.RollQuantity = ec_810variance.R_Qty;

				this.RollPriceType = VarianceTypeHelper.GetType(ec_810variance.R_Price_Type);

				this.RollPrice = ec_810variance.R_Price;

				this.ItemQuantityType = VarianceTypeHelper.GetType(ec_810variance.I_Qty_Type);

				this.ItemQuantity = ec_810variance.I_Qty;

				this.ItemPriceType = VarianceTypeHelper.GetType(ec_810variance.I_Price_Type);

				this.ItemPrice = ec_810variance.I_Price;

				this.SeqNum = ec_810variance.SeqNum;

				this.InsertedBy = ec_810variance.InsertedBy;

				this.InsertedDateTime = ec_810variance.InsertedDateTime;

				this.LastChangedBy = ec_810variance.LastChangedBy;

				this.LastChangedDateTime = ec_810variance.LastChangedDateTime;


			}
		}

		#endregion

		#region Properties

		[JsonProperty]
		public string SenderID { get; set; }

		/// <summary>
		/// The converter receives VarianceRollQuantityType.Unknown as its argument, the same value
		/// the private constructor uses as the default. The other three type properties pass
		/// VarianceType.Unknown in the same way.
		/// </summary>
		[JsonProperty]
		[JsonConverter(typeof(ZenlavoEnumConverter), VarianceRollQuantityType.Unknown)]
		public VarianceRollQuantityType RollQuantityType { get; set; }

		[JsonProperty]
		public float RollQuantity { get; set; }

		[JsonProperty]
		[JsonConverter(typeof(ZenlavoEnumConverter), VarianceType.Unknown)]
		public VarianceType RollPriceType { get; set; }

		[JsonProperty]
		public float RollPrice { get; set; }

		[JsonProperty]
		[JsonConverter(typeof(ZenlavoEnumConverter), VarianceType.Unknown)]
		public VarianceType ItemQuantityType { get; set; }

		[JsonProperty]
		public float ItemQuantity { get; set; }

		[JsonProperty]
		[JsonConverter(typeof(ZenlavoEnumConverter), VarianceType.Unknown)]
		public VarianceType ItemPriceType { get; set; }

		[JsonProperty]
		public float ItemPrice { get; set; }

		[JsonProperty]
		public int SeqNum { get; set; }

		[JsonProperty]
		public string InsertedBy { get; set; }

		[JsonProperty]
		public DateTime? InsertedDateTime { get; set; }

		[JsonProperty]
		public string LastChangedBy { get; set; }

		[JsonProperty]
		public DateTime? LastChangedDateTime { get; set; }


		#endregion

		#region Public Methods

		/// <summary>
		/// Loads the record with this SeqNum, or a new one when Get returns null, then overwrites
		/// every mapped field. The enums go back through the helpers' GetType overloads, so each
		/// stored code is whatever the helper yields for that enum, Unknown included.
		/// </summary>
		public Zenlavo.Model.Common.EC_810Variance GenerateModel()
		{
			Zenlavo.Model.Common.EC_810Variance ret = Zenlavo.Model.Common.EC_810Variance.Get(this.SeqNum) ?? new Zenlavo.Model.Common.EC_810Variance();

			ret.SenderID = this.SenderID;

			ret.R_Qty_Type = VarianceRollQuantityTypeHelper.GetType(this.RollQuantityType);

			ret.R_Qty = this.RollQuantity;

			ret.R_Price_Type = VarianceTypeHelper.GetType(this.RollPriceType);

			ret.R_Price = this.RollPrice;

			ret.I_Qty_Type = VarianceTypeHelper.GetType(this.ItemQuantityType);

			ret.I_Qty = this.ItemQuantity;

			ret.I_Price_Type = VarianceTypeHelper.GetType(this.ItemPriceType);

			ret.I_Price = this.ItemPrice;

			ret.SeqNum = this.SeqNum;

			ret.InsertedBy = this.InsertedBy;

			ret.InsertedDateTime = this.InsertedDateTime;

			ret.LastChangedBy = this.LastChangedBy;

			ret.LastChangedDateTime = this.LastChangedDateTime;


			return ret;

		}

		public override string ToString()
		{
			return "EC_810VarianceJsonModel";
		}

		/// <summary>
		/// Two models with the same SeqNum are equal whatever their other fields hold. GetHashCode
		/// hashes SeqNum too, so the pair stays consistent for dictionaries and sets.
		/// </summary>
		public override bool Equals(object obj)
		{
			if (obj is null == false && obj is EC_810VarianceJsonModel && ((EC_810VarianceJsonModel)obj).SeqNum == this.SeqNum)
			{
				return true;
			}

			return false;
		}


		public override int GetHashCode()
		{
			return this.SeqNum.GetHashCode();
		}

		/// <summary>
		/// A null list gives an empty list, not null. Otherwise each item is wrapped in order, so
		/// three records give three models, and a null entry becomes an all-default model through
		/// the constructor's null check.
		/// </summary>
		public static List<EC_810VarianceJsonModel> ToJsonModel(List<Zenlavo.Model.Common.EC_810Variance> models)
		{
			List<EC_810VarianceJsonModel> ret = new List<EC_810VarianceJsonModel>();

			if (models != null)
			{
				foreach (Zenlavo.Model.Common.EC_810Variance item in models)
				{
					ret.Add(new EC_810VarianceJsonModel(item));
				}
			}

			return ret;
		}

		#endregion

	}
}
