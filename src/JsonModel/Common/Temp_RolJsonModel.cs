/*
 * Moves one Temp_Rol record between its domain form and JSON. The copy constructor and ToJsonModel
 * build serializable instances from domain objects, and GenerateModel writes a deserialized
 * instance back onto a domain object. Newtonsoft.Json creates instances through the private
 * constructor, which gives every property a default before the JSON values are applied. SeqNum is
 * the only key: it drives the lookup in GenerateModel and is all that Equals and GetHashCode
 * compare. The field list is repeated in four places (the defaults, the copy constructor, the
 * properties and GenerateModel), so a field added to only some of them drops out of one direction
 * of the round trip.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;

namespace Zenlavo.JsonModel.Common
{
	[JsonObject]
	public class Temp_RolJsonModel
	{
		/// <summary>
		/// Used by Newtonsoft.Json when deserializing; keys missing from the JSON keep these
		/// defaults. Strings start as empty rather than null, numbers at 0, flags at false and the
		/// two dates at null.
		/// </summary>
		[JsonConstructor]
		private Temp_RolJsonModel()
		{
			SeqNum = 0;
            Amt_Avail = 0;
            Amt_Resv = 0;
            Amt_Used = 0;
            Backing = 0;
            Beg_Length = 0;
            BlankSpace2 = "";
            Comments = "";
            ColorNum = "";
            ColorType = 0;
            Color = "";
            Cost_Receive = false;
            Cut_Deduct = false;
            // Date_Rcvd and Inv_Date are plain ints, so their default is the number 0.
            Date_Rcvd = 0;
            Disc_Rate = 0;
            Dye_Lot = "";
            FiberType = 0;
            File_SeqNum = 0;
            Freight = 0;
            Freight_Factor = 0;
            Gross_Cost = 0;
            Init_BegLength = 0;
            Init_RollNum = "";
            Init_SeqNum = 0;
            Init_Width = 0;
            Inv_Num = "";
            Inv_Date = 0;
            Inv_Type = "";
            ItemLength = "";
            ItemWidth = "";
            LadingNum = "";
            Load = 0;
            Location = "";
            Manf = "";
            Net_Cost = 0;
            Pile = 0;
            PONumber = "";
            PoNum = "";
            PoLine = 0;
            Pr_Code = "";
            PrivLabelCo = "";
            Qty_Rcvd = 0;
            Quality = 0;
            Roll_Cut = "";
            Roll_Num = "";
            RunLot = "";
            SatPO = false;
            Seq_Num = 0;
            SerialNo = "";
            Sidemark = "";
            SoftReserve = false;
            StnMtn_Flag = false;
            StnMtn_Group = "";
            StnMtn_Surface = "";
            StnMtn_Dept = "";
            StnMtn_Quality = "";
            Style = "";
            Style_Num = "";
            StyleType = 0;
            Supplier = "";
            SystemRefNum = 0;
            Tagged = false;
            Tot_Freight = 0;
            Total_Value = 0;
            ToxicityNum = "";
            Units = 0;
            Unit_Price = 0;
            UOM = "";
            Weight = 0;
            Width = 0;
            // Print_Tag, Num_of_Tags and Tagged are set independently; none is derived from
            // another in this class.
            Print_Tag = false;
            Selling_Price = 0;
            Num_of_Tags = 0;
            MSRP = 0;
            Retail = 0;
            DotColor = false;
            CTN_EA = "";
            CTN_SF = "";
            CTN_SellPrice = 0;
            RecBegLen = 0;
            RecBegWid = 0;
            SpecialMessage = false;
            ColorSeqNum = 0;
            SKU = "";
            UPC = "";
            PricelistSeqNum = 0;
            Status = false;
            Filler = "";
            MultiRoll = false;
            MultiMaster = false;
            Store = 0;
			// These fields default like the others, so a JSON body without them clears them in
			// GenerateModel.
			InsertedBy = "";
			InsertedDateTime = null;
			LastChangedBy = "";
			LastChangedDateTime = null;
		}

		/// <summary>
		/// Copies every field from the domain object. A null argument leaves the defaults set by
		/// this(), so the result has SeqNum 0.
		/// </summary>
		public Temp_RolJsonModel(Zenlavo.Model.Common.Temp_Rol temp_rol) : this()
		{
			if (temp_rol != null)
			{
				SeqNum = temp_rol.SeqNum;
                Amt_Avail = temp_rol.Amt_Avail;
                Amt_Resv = temp_rol.Amt_Resv;
                Amt_Used = temp_rol.Amt_Used;
                Backing = temp_rol.Backing;
                Beg_Length = temp_rol.Beg_Length;
                BlankSpace2 = temp_rol.BlankSpace2;
                Comments = temp_rol.Comments;
                ColorNum = temp_rol.ColorNum;
                ColorType = temp_rol.ColorType;
                Color = temp_rol.Color;
                Cost_Receive = temp_rol.Cost_Receive;
                Cut_Deduct = temp_rol.Cut_Deduct;
                Date_Rcvd = temp_rol.Date_Rcvd;
                Disc_Rate = temp_rol.Disc_Rate;
                Dye_Lot = temp_rol.Dye_Lot;
                FiberType = temp_rol.FiberType;
                File_SeqNum = temp_rol.File_SeqNum;
                Freight = temp_rol.Freight;
                Freight_Factor = temp_rol.Freight_Factor;
                Gross_Cost = temp_rol.Gross_Cost;
                Init_BegLength = temp_rol.Init_BegLength;
                Init_RollNum = temp_rol.Init_RollNum;
                Init_SeqNum = temp_rol.Init_SeqNum;
                Init_Width = temp_rol.Init_Width;
                Inv_Num = temp_rol.Inv_Num;
                Inv_Date = temp_rol.Inv_Date;
                Inv_Type = temp_rol.Inv_Type;
                ItemLength = temp_rol.ItemLength;
                ItemWidth = temp_rol.ItemWidth;
                LadingNum = temp_rol.LadingNum;
                Load = temp_rol.Load;
                Location = temp_rol.Location;
                Manf = temp_rol.Manf;
                Net_Cost = temp_rol.Net_Cost;
                Pile = temp_rol.Pile;
                PONumber = temp_rol.PONumber;
                PoNum = temp_rol.PoNum;
                PoLine = temp_rol.PoLine;
                Pr_Code = temp_rol.Pr_Code;
                PrivLabelCo = temp_rol.PrivLabelCo;
                Qty_Rcvd = temp_rol.Qty_Rcvd;
                Quality = temp_rol.Quality;
                Roll_Cut = temp_rol.Roll_Cut;
                Roll_Num = temp_rol.Roll_Num;
                RunLot = temp_rol.RunLot;
                SatPO = temp_rol.SatPO;
                // Seq_Num is a separate field from SeqNum and is copied as data; only SeqNum
                // identifies the record.
                Seq_Num = temp_rol.Seq_Num;
                SerialNo = temp_rol.SerialNo;
                Sidemark = temp_rol.Sidemark;
                SoftReserve = temp_rol.SoftReserve;
                StnMtn_Flag = temp_rol.StnMtn_Flag;
                StnMtn_Group = temp_rol.StnMtn_Group;
                StnMtn_Surface = temp_rol.StnMtn_Surface;
                StnMtn_Dept = temp_rol.StnMtn_Dept;
                StnMtn_Quality = temp_rol.StnMtn_Quality;
                Style = temp_rol.Style;
                Style_Num = temp_rol.Style_Num;
                StyleType = temp_rol.StyleType;
                Supplier = temp_rol.Supplier;
                SystemRefNum = temp_rol.SystemRefNum;
                Tagged = temp_rol.Tagged;
                Tot_Freight = temp_rol.Tot_Freight;
                Total_Value = temp_rol.Total_Value;
                ToxicityNum = temp_rol.ToxicityNum;
                Units = temp_rol.Units;
                Unit_Price = temp_rol.Unit_Price;
                UOM = temp_rol.UOM;
                Weight = temp_rol.Weight;
                Width = temp_rol.Width;
                Print_Tag = temp_rol.Print_Tag;
                Selling_Price = temp_rol.Selling_Price;
                Num_of_Tags = temp_rol.Num_of_Tags;
                MSRP = temp_rol.MSRP;
                Retail = temp_rol.Retail;
                DotColor = temp_rol.DotColor;
                CTN_EA = temp_rol.CTN_EA;
                CTN_SF = temp_rol.CTN_SF;
                CTN_SellPrice = temp_rol.CTN_SellPrice;
                RecBegLen = temp_rol.RecBegLen;
                RecBegWid = temp_rol.RecBegWid;
                SpecialMessage = temp_rol.SpecialMessage;
                ColorSeqNum = temp_rol.ColorSeqNum;
                SKU = temp_rol.SKU;
                UPC = temp_rol.UPC;
                PricelistSeqNum = temp_rol.PricelistSeqNum;
                Status = temp_rol.Status;
                Filler = temp_rol.Filler;
                MultiRoll = temp_rol.MultiRoll;
                MultiMaster = temp_rol.MultiMaster;
                Store = temp_rol.Store;
				// The Inserted and LastChanged values are copied as stored, so they pass through
				// JSON unchanged unless the client alters them.
				InsertedBy = temp_rol.InsertedBy;
				InsertedDateTime = temp_rol.InsertedDateTime;
				LastChangedBy = temp_rol.LastChangedBy;
				LastChangedDateTime = temp_rol.LastChangedDateTime;
			}
		}

		/// <summary>
		/// Key of the record. Because it is a non-nullable int, a JSON null here makes
		/// Newtonsoft.Json throw during deserialization rather than fall back to the default; the
		/// same holds for every int, double and bool property.
		/// </summary>
		[JsonProperty]
		public int SeqNum { get; set; }

		/// <summary>
		/// The amount, length, cost and price properties are doubles, so a value such as 0.1 is
		/// held approximately and sums of them may not be exact.
		/// </summary>
		[JsonProperty]
		public double Amt_Avail { get; set; }

		[JsonProperty]
		public double Amt_Resv { get; set; }

		[JsonProperty]
		public double Amt_Used { get; set; }

		[JsonProperty]
		public int Backing { get; set; }

		[JsonProperty]
		public double Beg_Length { get; set; }

		[JsonProperty]
		public string BlankSpace2 { get; set; }

		[JsonProperty]
		public string Comments { get; set; }

		[JsonProperty]
		public string ColorNum { get; set; }

		[JsonProperty]
		public int ColorType { get; set; }

		[JsonProperty]
		public string Color { get; set; }

		[JsonProperty]
		public bool Cost_Receive { get; set; }

		[JsonProperty]
		public bool Cut_Deduct { get; set; }

		/// <summary>
		/// Held as an int with no date conversion anywhere here, so the number passes through both
		/// directions as is.
		/// </summary>
		[JsonProperty]
		public int Date_Rcvd { get; set; }

		[JsonProperty]
		public double Disc_Rate { get; set; }

		[JsonProperty]
		public string Dye_Lot { get; set; }

		[JsonProperty]
		public int FiberType { get; set; }

		[JsonProperty]
		public int File_SeqNum { get; set; }

		[JsonProperty]
		public double Freight { get; set; }

		[JsonProperty]
		public double Freight_Factor { get; set; }

		[JsonProperty]
		public double Gross_Cost { get; set; }

		[JsonProperty]
		public double Init_BegLength { get; set; }

		[JsonProperty]
		public string Init_RollNum { get; set; }

		[JsonProperty]
		public int Init_SeqNum { get; set; }

		[JsonProperty]
		public double Init_Width { get; set; }

		[JsonProperty]
		public string Inv_Num { get; set; }

		/// <summary>
		/// Same int handling as Date_Rcvd.
		/// </summary>
		[JsonProperty]
		public int Inv_Date { get; set; }

		[JsonProperty]
		public string Inv_Type { get; set; }

		[JsonProperty]
		public string ItemLength { get; set; }

		[JsonProperty]
		public string ItemWidth { get; set; }

		[JsonProperty]
		public string LadingNum { get; set; }

		[JsonProperty]
		public double Load { get; set; }

		[JsonProperty]
		public string Location { get; set; }

		[JsonProperty]
		public string Manf { get; set; }

		[JsonProperty]
		public double Net_Cost { get; set; }

		[JsonProperty]
		public double Pile { get; set; }

		/// <summary>
		/// PONumber and PoNum are distinct properties, each copied to and from the model under its
		/// own name.
		/// </summary>
		[JsonProperty]
		public string PONumber { get; set; }

		[JsonProperty]
		public string PoNum { get; set; }

		[JsonProperty]
		public int PoLine { get; set; }

		[JsonProperty]
		public string Pr_Code { get; set; }

		[JsonProperty]
		public string PrivLabelCo { get; set; }

		[JsonProperty]
		public double Qty_Rcvd { get; set; }

		[JsonProperty]
		public int Quality { get; set; }

		[JsonProperty]
		public string Roll_Cut { get; set; }

		[JsonProperty]
		public string Roll_Num { get; set; }

		[JsonProperty]
		public string RunLot { get; set; }

		[JsonProperty]
		public bool SatPO { get; set; }

		/// <summary>
		/// Not the key; GenerateModel looks records up by SeqNum only.
		/// </summary>
		[JsonProperty]
		public int Seq_Num { get; set; }

		[JsonProperty]
		public string SerialNo { get; set; }

		[JsonProperty]
		public string Sidemark { get; set; }

		[JsonProperty]
		public bool SoftReserve { get; set; }

		/// <summary>
		/// StnMtn_Flag is a bool, while the other StnMtn_ properties are strings; all five are
		/// copied independently.
		/// </summary>
		[JsonProperty]
		public bool StnMtn_Flag { get; set; }

		[JsonProperty]
		public string StnMtn_Group { get; set; }

		[JsonProperty]
		public string StnMtn_Surface { get; set; }

		[JsonProperty]
		public string StnMtn_Dept { get; set; }

		[JsonProperty]
		public string StnMtn_Quality { get; set; }

		[JsonProperty]
		public string Style { get; set; }

		[JsonProperty]
		public string Style_Num { get; set; }

		[JsonProperty]
		public int StyleType { get; set; }

		[JsonProperty]
		public string Supplier { get; set; }

		[JsonProperty]
		public int SystemRefNum { get; set; }

		[JsonProperty]
		public bool Tagged { get; set; }

		[JsonProperty]
		public double Tot_Freight { get; set; }

		[JsonProperty]
		public double Total_Value { get; set; }

		[JsonProperty]
		public string ToxicityNum { get; set; }

		[JsonProperty]
		public double Units { get; set; }

		[JsonProperty]
		public double Unit_Price { get; set; }

		[JsonProperty]
		public string UOM { get; set; }

		[JsonProperty]
		public double Weight { get; set; }

		[JsonProperty]
		public double Width { get; set; }

		[JsonProperty]
		public bool Print_Tag { get; set; }

		[JsonProperty]
		public double Selling_Price { get; set; }

		[JsonProperty]
		public int Num_of_Tags { get; set; }

		[JsonProperty]
		public double MSRP { get; set; }

		[JsonProperty]
		public double Retail { get; set; }

		[JsonProperty]
		public bool DotColor { get; set; }

		/// <summary>
		/// CTN_EA and CTN_SF are strings, while CTN_SellPrice below is a double.
		/// </summary>
		[JsonProperty]
		public string CTN_EA { get; set; }

		[JsonProperty]
		public string CTN_SF { get; set; }

		[JsonProperty]
		public double CTN_SellPrice { get; set; }

		[JsonProperty]
		public double RecBegLen { get; set; }

		[JsonProperty]
		public double RecBegWid { get; set; }

		[JsonProperty]
		public bool SpecialMessage { get; set; }

		[JsonProperty]
		public int ColorSeqNum { get; set; }

		[JsonProperty]
		public string SKU { get; set; }

		[JsonProperty]
		public string UPC { get; set; }

		/// <summary>
		/// PricelistSeqNum, like ColorSeqNum, is a plain int copied as data and plays no part in
		/// identity.
		/// </summary>
		[JsonProperty]
		public int PricelistSeqNum { get; set; }

		[JsonProperty]
		public bool Status { get; set; }

		[JsonProperty]
		public string Filler { get; set; }

		/// <summary>
		/// MultiRoll and MultiMaster are two separate flags with no rule linking them in this
		/// class.
		/// </summary>
		[JsonProperty]
		public bool MultiRoll { get; set; }

		[JsonProperty]
		public bool MultiMaster { get; set; }

		[JsonProperty]
		public int Store { get; set; }

		/// <summary>
		/// The two names default to empty strings and the two dates to null. DateTime? lets a JSON
		/// null arrive without error, unlike the non-nullable properties.
		/// </summary>
		[JsonProperty]
		public string InsertedBy { get; set; }

		[JsonProperty]
		public DateTime? InsertedDateTime { get; set; }

		[JsonProperty]
		public string LastChangedBy { get; set; }

		[JsonProperty]
		public DateTime? LastChangedDateTime { get; set; }

		#region Method

		/// <summary>
		/// Returns the stored record for SeqNum with every field replaced from this object, or a
		/// new record when Get returns null. All values come from the JSON side, the Inserted and
		/// LastChanged fields included. A property left out of the JSON therefore overwrites the
		/// stored value with its default: {"SeqNum":42,"Qty_Rcvd":10.5} applied to stored record 42
		/// sets Qty_Rcvd to 10.5, but also sets Comments to "" and Tagged to false.
		/// </summary>
		public Zenlavo.Model.Common.Temp_Rol GenerateModel()
		{
			// An instance built from JSON without SeqNum has SeqNum 0, so the lookup runs with 0;
			// when that finds nothing, the result is a fresh record whose SeqNum is 0.
			var model = Zenlavo.Model.Common.Temp_Rol.Get(SeqNum);
			if (model == null)
			{
				model = new Zenlavo.Model.Common.Temp_Rol();
			}

			// Assigning SeqNum keeps a fresh model's key equal to the one looked up; on a found
			// record it writes the same value back.
			model.SeqNum = SeqNum;
            model.Amt_Avail = Amt_Avail;
            model.Amt_Resv = Amt_Resv;
            model.Amt_Used = Amt_Used;
            model.Backing = Backing;
            model.Beg_Length = Beg_Length;
            model.BlankSpace2 = BlankSpace2;
            model.Comments = Comments;
            model.ColorNum = ColorNum;
            model.ColorType = ColorType;
            model.Color = Color;
            model.Cost_Receive = Cost_Receive;
            model.Cut_Deduct = Cut_Deduct;
            model.Date_Rcvd = Date_Rcvd;
            model.Disc_Rate = Disc_Rate;
            model.Dye_Lot = Dye_Lot;
            model.FiberType = FiberType;
            model.File_SeqNum = File_SeqNum;
            model.Freight = Freight;
            model.Freight_Factor = Freight_Factor;
            model.Gross_Cost = Gross_Cost;
            model.Init_BegLength = Init_BegLength;
            model.Init_RollNum = Init_RollNum;
            model.Init_SeqNum = Init_SeqNum;
            model.Init_Width = Init_Width;
            model.Inv_Num = Inv_Num;
            model.Inv_Date = Inv_Date;
            model.Inv_Type = Inv_Type;
            model.ItemLength = ItemLength;
            model.ItemWidth = ItemWidth;
            model.LadingNum = LadingNum;
            model.Load = Load;
            model.Location = Location;
            model.Manf = Manf;
            model.Net_Cost = Net_Cost;
            model.Pile = Pile;
            model.PONumber = PONumber;
            model.PoNum = PoNum;
            model.PoLine = PoLine;
            model.Pr_Code = Pr_Code;
            model.PrivLabelCo = PrivLabelCo;
            model.Qty_Rcvd = Qty_Rcvd;
            model.Quality = Quality;
            model.Roll_Cut = Roll_Cut;
            model.Roll_Num = Roll_Num;
            model.RunLot = RunLot;
            model.SatPO = SatPO;
            model.Seq_Num = Seq_Num;
            model.SerialNo = SerialNo;
            model.Sidemark = Sidemark;
            model.SoftReserve = SoftReserve;
            model.StnMtn_Flag = StnMtn_Flag;
            model.StnMtn_Group = StnMtn_Group;
            model.StnMtn_Surface = StnMtn_Surface;
            model.StnMtn_Dept = StnMtn_Dept;
            model.StnMtn_Quality = StnMtn_Quality;
            model.Style = Style;
            model.Style_Num = Style_Num;
            model.StyleType = StyleType;
            model.Supplier = Supplier;
            model.SystemRefNum = SystemRefNum;
            model.Tagged = Tagged;
            model.Tot_Freight = Tot_Freight;
            model.Total_Value = Total_Value;
            model.ToxicityNum = ToxicityNum;
            model.Units = Units;
            model.Unit_Price = Unit_Price;
            model.UOM = UOM;
            model.Weight = Weight;
            model.Width = Width;
            model.Print_Tag = Print_Tag;
            model.Selling_Price = Selling_Price;
            model.Num_of_Tags = Num_of_Tags;
            model.MSRP = MSRP;
            model.Retail = Retail;
            model.DotColor = DotColor;
            model.CTN_EA = CTN_EA;
            model.CTN_SF = CTN_SF;
            model.CTN_SellPrice = CTN_SellPrice;
            model.RecBegLen = RecBegLen;
            model.RecBegWid = RecBegWid;
            model.SpecialMessage = SpecialMessage;
            model.ColorSeqNum = ColorSeqNum;
            model.SKU = SKU;
            model.UPC = UPC;
            model.PricelistSeqNum = PricelistSeqNum;
            model.Status = Status;
            model.Filler = Filler;
            model.MultiRoll = MultiRoll;
            model.MultiMaster = MultiMaster;
            model.Store = Store;
            // These values are written from the JSON too, not set to the current user or time
            // here.
            model.InsertedBy = InsertedBy;
            model.InsertedDateTime = InsertedDateTime;
            model.LastChangedBy = LastChangedBy;
            model.LastChangedDateTime = LastChangedDateTime;

			// Nothing in this method saves the model.
			return model;
		}

		/// <summary>
		/// Returns a constant type name rather than record data, so logs show no field values.
		/// </summary>
		public override string ToString()
		{
			return "Temp_RolJsonModel";
		}

		/// <summary>
		/// Only SeqNum is compared, so two instances with the same key but different amounts are
		/// equal; Distinct or a HashSet keeps just the first of them.
		/// </summary>
		public override bool Equals(object obj)
		{
			if (obj is Temp_RolJsonModel && obj != null)
			{
				var t = obj as Temp_RolJsonModel;
				return t.SeqNum == this.SeqNum;
			}

			return false;
		}

		/// <summary>
		/// Hashing the same key as Equals keeps the two consistent. Changing SeqNum on an instance
		/// already held in a hash set or used as a dictionary key leaves it in the wrong bucket.
		/// </summary>
		public override int GetHashCode()
		{
			return this.SeqNum.GetHashCode();
		}

		/// <summary>
		/// Converts each domain record in order through the copy constructor. A null list returns
		/// an empty list, never null, and a null element becomes an instance with SeqNum 0 rather
		/// than being skipped.
		/// </summary>
		public static List<Temp_RolJsonModel> ToJsonModel(List<Zenlavo.Model.Common.Temp_Rol> models)
		{
			var listJsonModel = new List<Temp_RolJsonModel>();
			if (models != null)
			{
				foreach (var model in models)
				{
					// No element is filtered or deduplicated here, even when two share a SeqNum.
					listJsonModel.Add(new Temp_RolJsonModel(model));
				}
			}

			return listJsonModel;
		}

		#endregion
	}
}
