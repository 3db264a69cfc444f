/*
 * Carries one ProdLink record across JSON in both directions. ProdLink objects become this shape
 * through the public constructor or, a list at a time, through ToJsonModel. Json.NET builds
 * instances through the private constructor, and GenerateModel writes every property back onto a
 * ProdLink. That ProdLink is the one ProdLink.Get returns for SeqNum, or a new one when Get
 * returns null. Equals and GetHashCode both look only at SeqNum, so the class behaves in sets and
 * dictionaries as a key wrapper around that number.
 */
using Zenlavo.Model.Common;
using System;
using System.Collections.Generic;

namespace Zenlavo.JsonModel.Common
{
	[Newtonsoft.Json.JsonObjectAttribute()]
	public class ProdLinkJsonModel
	{
		#region Properties
		[Newtonsoft.Json.JsonPropertyAttribute()]
		public int SeqNum { get; set; }
		[Newtonsoft.Json.JsonPropertyAttribute()]
		public int ColorSeqNum { get; set; }
		[Newtonsoft.Json.JsonPropertyAttribute()]
		public int LinkID { get; set; }
		[Newtonsoft.Json.JsonPropertyAttribute()]
		public int PriceListSeqNum { get; set; }
		[Newtonsoft.Json.JsonPropertyAttribute()]
		public string PrivateStyle { get; set; }
		[Newtonsoft.Json.JsonPropertyAttribute()]
		public string PrivateColor { get; set; }
		[Newtonsoft.Json.JsonPropertyAttribute()]
		public string SupplierStyle { get; set; }
		[Newtonsoft.Json.JsonPropertyAttribute()]
		public string Color { get; set; }
		[Newtonsoft.Json.JsonPropertyAttribute()]
		public string SupplierStyleNumber { get; set; }
		[Newtonsoft.Json.JsonPropertyAttribute()]
		public string PrivateStyleNumber { get; set; }
		[Newtonsoft.Json.JsonPropertyAttribute()]
		public string SupplierColorNumber { get; set; }
		[Newtonsoft.Json.JsonPropertyAttribute()]
		public string PrivateColorNumber { get; set; }
		[Newtonsoft.Json.JsonPropertyAttribute()]
		public string Supplier { get; set; }
		[Newtonsoft.Json.JsonPropertyAttribute()]
		public string Manufacturer { get; set; }
		[Newtonsoft.Json.JsonPropertyAttribute()]
		public double RollCost { get; set; }
		[Newtonsoft.Json.JsonPropertyAttribute()]
		public double CutCost { get; set; }
		[Newtonsoft.Json.JsonPropertyAttribute()]
		public string SKU { get; set; }
		[Newtonsoft.Json.JsonPropertyAttribute()]
		public bool DefaultChoice { get; set; }
		[Newtonsoft.Json.JsonPropertyAttribute()]
		public string ProductType { get; set; }
		[Newtonsoft.Json.JsonPropertyAttribute()]
		public string Reserved { get; set; }
		[Newtonsoft.Json.JsonPropertyAttribute()]
		public int Store_Code { get; set; }
		[Newtonsoft.Json.JsonPropertyAttribute()]
		public string InsertedBy { get; set; }
		[Newtonsoft.Json.JsonPropertyAttribute()]
		public DateTime? InsertedDateTime { get; set; }
		[Newtonsoft.Json.JsonPropertyAttribute()]
		public string LastChangedBy { get; set; }
		[Newtonsoft.Json.JsonPropertyAttribute()]
		public DateTime? LastChangedDateTime { get; set; }

		#endregion Properties

		#region Constructors
		/// <summary>
		/// Json.NET uses this constructor because of the JsonConstructor attribute and then assigns
		/// only the properties found in the JSON. A payload that omits, say, RollCost and Supplier
		/// yields 0d and an empty string for them rather than null. Numbers start at 0,
		/// DefaultChoice at false, strings at empty and the two timestamps at null.
		/// </summary>
		[Newtonsoft.Json.JsonConstructor()]
		private ProdLinkJsonModel()
		{
			this.SeqNum = 0;
			this.ColorSeqNum = 0;
			this.LinkID = 0;
			this.PriceListSeqNum = 0;
			this.PrivateStyle = "";
			this.PrivateColor = "";
			this.SupplierStyle = "";
			this.Color = "";
			this.SupplierStyleNumber = "";
			this.PrivateStyleNumber = "";
			this.SupplierColorNumber = "";
			this.PrivateColorNumber = "";
			this.Supplier = "";
			this.Manufacturer = "";
			this.RollCost = 0d;
			this.CutCost = 0d;
			this.SKU = "";
			this.DefaultChoice = false;
			this.ProductType = "";
			this.Reserved = "";
			this.Store_Code = 0;
			this.InsertedBy = "";
			this.InsertedDateTime = null;
			this.LastChangedBy = "";
			this.LastChangedDateTime = null;
		}

		/// <summary>
		/// Chains to the private constructor first, so a null prodlink gives a fully defaulted
		/// model with SeqNum 0. For a non-null source all twenty-five values are copied unchanged,
		/// including nulls, so the empty-string defaults survive only when the source itself is
		/// null.
		/// </summary>
		public ProdLinkJsonModel(ProdLink prodlink): this()
		{
			if (prodlink != null)
			{
				this.SeqNum = prodlink.SeqNum;
				this.ColorSeqNum = prodlink.ColorSeqNum;
				this.LinkID = prodlink.LinkID;
				this.PriceListSeqNum = prodlink.PriceListSeqNum;
				this.PrivateStyle = prodlink.PrivateStyle;
				this.PrivateColor = prodlink.PrivateColor;
				this.SupplierStyle = prodlink.SupplierStyle;
				this.Color = prodlink.Color;
				this.SupplierStyleNumber = prodlink.SupplierStyleNumber;
				this.PrivateStyleNumber = prodlink.PrivateStyleNumber;
				this.SupplierColorNumber = prodlink.SupplierColorNumber;
				this.PrivateColorNumber = prodlink.PrivateColorNumber;
				this.Supplier = prodlink.Supplier;
				this.Manufacturer = prodlink.Manufacturer;
				this.RollCost = prodlink.RollCost;
				this.CutCost = prodlink.CutCost;
				this.SKU = prodlink.SKU;
				this.DefaultChoice = prodlink.DefaultChoice;
				this.ProductType = prodlink.ProductType;
				this.Reserved = prodlink.Reserved;
				this.Store_Code = prodlink.Store_Code;
				this.InsertedBy = prodlink.InsertedBy;
				this.InsertedDateTime = prodlink.InsertedDateTime;
				this.LastChangedBy = prodlink.LastChangedBy;
				this.LastChangedDateTime = prodlink.LastChangedDateTime;
			}
		}
		#endregion Constructors

		#region Generate Model
		/// <summary>
		/// The lookup by SeqNum comes before any assignment so that an existing ProdLink is updated
		/// rather than replaced. When Get returns null a new ProdLink is created, and it receives
		/// this model's SeqNum as well. Any members of the returned object that are not assigned
		/// below keep whatever values Get gave them.
		/// </summary>
		public ProdLink GenerateModel()
		{
			ProdLink prodlink = Zenlavo.Model.Common.ProdLink.Get(this.SeqNum);
			if (prodlink == null)
			{
				prodlink = new ProdLink();
			}
			prodlink.SeqNum = this.SeqNum;
			prodlink.ColorSeqNum = this.ColorSeqNum;
			prodlink.LinkID = this.LinkID;
			prodlink.PriceListSeqNum = this.PriceListSeqNum;
			prodlink.PrivateStyle = this.PrivateStyle;
			prodlink.PrivateColor = this.PrivateColor;
			prodlink.SupplierStyle = this.SupplierStyle;
			prodlink.Color = this.Color;
			prodlink.SupplierStyleNumber = this.SupplierStyleNumber;
			prodlink.PrivateStyleNumber = this.PrivateStyleNumber;
			prodlink.SupplierColorNumber = this.SupplierColorNumber;
			prodlink.PrivateColorNumber = this.PrivateColorNumber;
			prodlink.Supplier = this.Supplier;
			prodlink.Manufacturer = this.Manufacturer;
			prodlink.RollCost = this.RollCost;
			prodlink.CutCost = this.CutCost;
			prodlink.SKU = this.SKU;
			prodlink.DefaultChoice = this.DefaultChoice;
			prodlink.ProductType = this.ProductType;
			prodlink.Reserved = this.Reserved;
			prodlink.Store_Code = this.Store_Code;
			prodlink.InsertedBy = this.InsertedBy;
			prodlink.InsertedDateTime = this.InsertedDateTime;
			prodlink.LastChangedBy = this.LastChangedBy;
			prodlink.LastChangedDateTime = this.LastChangedDateTime;
			return prodlink;
		}
		#endregion Generate Model

		#region Override
		public override string ToString()
		{
			return "ProdLinkJsonModel";
		}

		/// <summary>
		/// Compares only SeqNum: a model with SeqNum 12 and Color empty equals one with SeqNum 12
		/// and any other Color. Two default-built models, both with SeqNum 0, are equal as well.
		/// </summary>
		public override bool Equals(object obj)
		{
			return (obj != null && (obj is ProdLinkJsonModel) && ((ProdLinkJsonModel)obj).SeqNum == this.SeqNum);
		}

		/// <summary>
		/// Matches Equals by hashing SeqNum alone; changing SeqNum while the object sits in a
		/// hash-based collection makes it unreachable there.
		/// </summary>
		public override int GetHashCode()
		{
			return this.SeqNum.GetHashCode();
		}

		/// <summary>
		/// A null list yields an empty list rather than null. A null element still adds an entry,
		/// built with the defaults and SeqNum 0.
		/// </summary>
		public static List<ProdLinkJsonModel> ToJsonModel(List<ProdLink> models)
		{
			List<ProdLinkJsonModel> jsonModels = new List<ProdLinkJsonModel>();
			if (models != null)
			{
				foreach (ProdLink model in models)
				{
					jsonModels.Add(new ProdLinkJsonModel(model));
				}
			}
			return jsonModels;
		}
		#endregion Override
	}
}
