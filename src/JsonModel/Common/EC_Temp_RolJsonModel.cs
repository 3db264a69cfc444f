/*
 * Carries one roll record, listing stock amounts, costs, freight, colour, style, purchase-order
 * and tag fields, between the EC_Temp_Rol business model and JSON through Newtonsoft.Json. Data
 * goes out through the public constructor, which copies a model's properties onto this object, or
 * through ToJsonModel, which does the same for a whole list. Data comes back in by deserializing
 * JSON into this class and then calling GenerateModel, which writes every property onto a model
 * obtained from EC_Temp_Rol.Get or newly created. Equality and hashing use SysID alone, so SysID
 * acts as the record's identity on both sides.
 */
using Zenlavo.Model.Common;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Zenlavo.JsonModel.Common
{
    /// <summary>
    /// Lot/Roll data loaded from EC files
    /// </summary>
    [Newtonsoft.Json.JsonObject(Newtonsoft.Json.MemberSerialization.OptOut)]
    public class EC_Temp_RolJsonModel
    {
        /// <summary>
        /// Newtonsoft.Json calls this private constructor when deserializing and then sets only the
        /// properties present in the JSON. Any property missing from the payload therefore keeps
        /// the default assigned here: 0 for numbers, false for flags, an empty string for text and
        /// null for the two timestamps.
        /// </summary>
        [Newtonsoft.Json.JsonConstructor]
        private EC_Temp_RolJsonModel()
        {
            // A SysID of 0 is the identity of any instance whose source or JSON gave no SysID, so
            // such instances all compare equal under Equals.
            this.SysID = 0;
            this.Amt_Avail = 0;
            this.Amt_Resv = 0;
            this.Amt_Used = 0;
            this.Backing = 0;
            this.Beg_Length = 0;
            // Text fields start as empty strings rather than null, so a deserialized object whose
            // JSON omits them still has non-null text to hand on to GenerateModel.
            this.BlankSpace2 = "";
            this.Comments = "";
            this.ColorNum = "";
            this.ColorType = 0;
            this.Color = "";
            // Boolean fields default to false, which is the same value a JSON payload would need
            // to send to clear them.
            this.Cost_Receive = false;
            this.Cut_Deduct = false;
            // Date_Rcvd and Inv_Date are int fields, so they default to 0 like the other numbers
            // and are not DateTime values.
            this.Date_Rcvd = 0;
            this.Disc_Rate = 0;
            this.Dye_Lot = "";
            this.FiberType = 0;
            this.File_SeqNum = 0;
            this.Freight = 0;
            this.Freight_Factor = 0;
            this.Gross_Cost = 0;
            this.Init_BegLength = 0;
            this.Init_RollNum = "";
            this.Init_SeqNum = 0;
            this.Init_Width = 0;
            this.Inv_Num = "";
            this.Inv_Date = 0;
            this.Inv_Type = "";
            this.ItemLength = "";
            this.ItemWidth = "";
            this.LadingNum = "";
            this.Load = 0;
            this.Location = "";
            this.Manf = "";
            this.Net_Cost = 0;
            this.Pile = 0;
            this.PONumber = "";
            this.PoNum = "";
            this.PoLine = 0;
            this.Pr_Code = "";
            this.PrivLabelCo = "";
            this.Qty_Rcvd = 0;
            this.Quality = 0;
            this.Roll_Cut = "";
            this.Roll_Num = "";
            this.RunLot = "";
            this.SatPO = false;
            this.Seq_Num = 0;
            this.SerialNo = "";
            this.Sidemark = "";
            this.SoftReserve = false;
            this.StnMtn_Flag = false;
            this.StnMtn_Group = "";
            this.StnMtn_Surface = "";
            this.StnMtn_Dept = "";
            this.StnMtn_Quality = "";
            this.Style = "";
            this.Style_Num = "";
            this.StyleType = 0;
            this.Supplier = "";
            this.SystemRefNum = 0;
            this.Tagged = false;
            this.Tot_Freight = 0;
            this.Total_Value = 0;
            this.ToxicityNum = "";
            this.Units = 0;
            this.Unit_Price = 0;
            this.UOM = "";
            this.Weight = 0;
            this.Width = 0;
            this.Print_Tag = false;
            this.Selling_Price = 0;
            this.Num_of_Tags = 0;
            this.MSRP = 0;
            this.Retail = 0;
            this.DotColor = false;
            this.CTN_EA = "";
            this.CTN_SF = "";
            this.CTN_SellPrice = 0;
            this.RecBegLen = 0;
            this.RecBegWid = 0;
            this.SpecialMessage = false;
            this.ColorSeqNum = 0;
            this.SKU = "";
            this.UPC = "";
            this.PricelistSeqNum = 0;
            this.Status = false;
            this.Manf_SKU = "";
            this.Filler = "";
            this.Store = 0;
            this.InsertedBy = "";
            // The two audit timestamps are nullable and start as null, unlike the text audit
            // fields, which start empty.
            this.InsertedDateTime = null;
            this.LastChangedBy = "";
            this.LastChangedDateTime = null;
        }
        /// <summary>
        /// Chains to the parameterless constructor first, so every property has its default before
        /// any copying starts. For example, a null argument skips the copy block and yields an
        /// object with SysID 0, empty text, zero amounts and null timestamps.
        /// </summary>
        public EC_Temp_RolJsonModel(Zenlavo.Model.Common.EC_Temp_Rol ec_temp_rol)
            :this()
        {
            // Without this check a null model would throw when its first property is read; with
            // it, null input gives a default-filled object.
            if(ec_temp_rol != null)
            {
                // Each assignment overwrites the default with the source's value as it stands, so
                // a null string on the model replaces the empty-string default with null. When a
                // property is added to this class, a line is needed here, in the parameterless
                // constructor and in GenerateModel, or the value is lost in one direction.
                this.SysID = ec_temp_rol.SysID;
                this.Amt_Avail = ec_temp_rol.Amt_Avail;
                this.Amt_Resv = ec_temp_rol.Amt_Resv;
                this.Amt_Used = ec_temp_rol.Amt_Used;
                this.Backing = ec_temp_rol.Backing;
                this.Beg_Length = ec_temp_rol.Beg_Length;
                this.BlankSpace2 = ec_temp_rol.BlankSpace2;
                this.Comments = ec_temp_rol.Comments;
                this.ColorNum = ec_temp_rol.ColorNum;
                this.ColorType = ec_temp_rol.ColorType;
                this.Color = ec_temp_rol.Color;
                this.Cost_Receive = ec_temp_rol.Cost_Receive;
                this.Cut_Deduct = ec_temp_rol.Cut_Deduct;
                this.Date_Rcvd = ec_temp_rol.Date_Rcvd;
                this.Disc_Rate = ec_temp_rol.Disc_Rate;
                this.Dye_Lot = ec_temp_rol.Dye_Lot;
                this.FiberType = ec_temp_rol.FiberType;
                this.File_SeqNum = ec_temp_rol.File_SeqNum;
                this.Freight = ec_temp_rol.Freight;
                this.Freight_Factor = ec_temp_rol.Freight_Factor;
                this.Gross_Cost = ec_temp_rol.Gross_Cost;
                this.Init_BegLength = ec_temp_rol.Init_BegLength;
                this.Init_RollNum = ec_temp_rol.Init_RollNum;
                this.Init_SeqNum = ec_temp_rol.Init_SeqNum;
                this.Init_Width = ec_temp_rol.Init_Width;
                this.Inv_Num = ec_temp_rol.Inv_Num;
                this.Inv_Date = ec_temp_rol.Inv_Date;
                this.Inv_Type = ec_temp_rol.Inv_Type;
                this.ItemLength = ec_temp_rol.ItemLength;
                this.ItemWidth = ec_temp_rol.ItemWidth;
                this.LadingNum = ec_temp_rol.LadingNum;
                this.Load = ec_temp_rol.Load;
                this.Location = ec_temp_rol.Location;
                this.Manf = ec_temp_rol.Manf;
                this.Net_Cost = ec_temp_rol.Net_Cost;
                this.Pile = ec_temp_rol.Pile;
                this.PONumber = ec_temp_rol.PONumber;
                this.PoNum = ec_temp_rol.PoNum;
                this.PoLine = ec_temp_rol.PoLine;
                this.Pr_Code = ec_temp_rol.Pr_Code;
                this.PrivLabelCo = ec_temp_rol.PrivLabelCo;
                this.Qty_Rcvd = ec_temp_rol.Qty_Rcvd;
                this.Quality = ec_temp_rol.Quality;
                this.Roll_Cut = ec_temp_rol.Roll_Cut;
                this.Roll_Num = ec_temp_rol.Roll_Num;
                this.RunLot = ec_temp_rol.RunLot;
                this.SatPO = ec_temp_rol.SatPO;
                this.Seq_Num = ec_temp_rol.Seq_Num;
                this.SerialNo = ec_temp_rol.SerialNo;
                this.Sidemark = ec_temp_rol.Sidemark;
                this.SoftReserve = ec_temp_rol.SoftReserve;
                this.StnMtn_Flag = ec_temp_rol.StnMtn_Flag;
                this.StnMtn_Group = ec_temp_rol.StnMtn_Group;
                this.StnMtn_Surface = ec_temp_rol.StnMtn_Surface;
                this.StnMtn_Dept = ec_temp_rol.StnMtn_Dept;
                this.StnMtn_Quality = ec_temp_rol.StnMtn_Quality;
                this.Style = ec_temp_rol.Style;
                this.Style_Num = ec_temp_rol.Style_Num;
                this.StyleType = ec_temp_rol.StyleType;
                this.Supplier = ec_temp_rol.Supplier;
                this.SystemRefNum = ec_temp_rol.SystemRefNum;
                this.Tagged = ec_temp_rol.Tagged;
                this.Tot_Freight = ec_temp_rol.Tot_Freight;
                this.Total_Value = ec_temp_rol.Total_Value;
                this.ToxicityNum = ec_temp_rol.ToxicityNum;
                this.Units = ec_temp_rol.Units;
                this.Unit_Price = ec_temp_rol.Unit_Price;
                this.UOM = ec_temp_rol.UOM;
                this.Weight = ec_temp_rol.Weight;
                this.Width = ec_temp_rol.Width;
                this.Print_Tag = ec_temp_rol.Print_Tag;
                this.Selling_Price = ec_temp_rol.Selling_Price;
                this.Num_of_Tags = ec_temp_rol.Num_of_Tags;
                this.MSRP = ec_temp_rol.MSRP;
                this.Retail = ec_temp_rol.Retail;
                this.DotColor = ec_temp_rol.DotColor;
                this.CTN_EA = ec_temp_rol.CTN_EA;
                this.CTN_SF = ec_temp_rol.CTN_SF;
                this.CTN_SellPrice = ec_temp_rol.CTN_SellPrice;
                this.RecBegLen = ec_temp_rol.RecBegLen;
                this.RecBegWid = ec_temp_rol.RecBegWid;
                this.SpecialMessage = ec_temp_rol.SpecialMessage;
                this.ColorSeqNum = ec_temp_rol.ColorSeqNum;
                this.SKU = ec_temp_rol.SKU;
                this.UPC = ec_temp_rol.UPC;
                this.PricelistSeqNum = ec_temp_rol.PricelistSeqNum;
                this.Status = ec_temp_rol.Status;
                this.Manf_SKU = ec_temp_rol.Manf_SKU;
                this.Filler = ec_temp_rol.Filler;
                this.Store = ec_temp_rol.Store;
                this.InsertedBy = ec_temp_rol.InsertedBy;
                // Timestamps are copied across, so the JSON form carries the model's audit values
                // unchanged.
                this.InsertedDateTime = ec_temp_rol.InsertedDateTime;
                this.LastChangedBy = ec_temp_rol.LastChangedBy;
                this.LastChangedDateTime = ec_temp_rol.LastChangedDateTime;
            }
        }
        
        /// <summary>
        /// Each property is marked with JsonProperty so that it is serialized under its own name;
        /// with opt-out serialization on the class, public properties are included either way.
        /// </summary>
        [Newtonsoft.Json.JsonProperty]
        public int SysID { get; set; }
        [Newtonsoft.Json.JsonProperty]
        public double Amt_Avail { get; set; }
        [Newtonsoft.Json.JsonProperty]
        public double Amt_Resv { get; set; }
        [Newtonsoft.Json.JsonProperty]
        public double Amt_Used { get; set; }
        [Newtonsoft.Json.JsonProperty]
        public int Backing { get; set; }
        [Newtonsoft.Json.JsonProperty]
        public double Beg_Length { get; set; }
        [Newtonsoft.Json.JsonProperty]
        public string BlankSpace2 { get; set; }
        [Newtonsoft.Json.JsonProperty]
        public string Comments { get; set; }
        [Newtonsoft.Json.JsonProperty]
        public string ColorNum { get; set; }
        [Newtonsoft.Json.JsonProperty]
        public int ColorType { get; set; }
        [Newtonsoft.Json.JsonProperty]
        public string Color { get; set; }
        [Newtonsoft.Json.JsonProperty]
        public bool Cost_Receive { get; set; }
        [Newtonsoft.Json.JsonProperty]
        public bool Cut_Deduct { get; set; }
        [Newtonsoft.Json.JsonProperty]
        public int Date_Rcvd { get; set; }
        [Newtonsoft.Json.JsonProperty]
        public double Disc_Rate { get; set; }
        [Newtonsoft.Json.JsonProperty]
        public string Dye_Lot { get; set; }
        [Newtonsoft.Json.JsonProperty]
        public int FiberType { get; set; }
        [Newtonsoft.Json.JsonProperty]
        public int File_SeqNum { get; set; }
        [Newtonsoft.Json.JsonProperty]
        public double Freight { get; set; }
        [Newtonsoft.Json.JsonProperty]
        public double Freight_Factor { get; set; }
        [Newtonsoft.Json.JsonProperty]
        public double Gross_Cost { get; set; }
        [Newtonsoft.Json.JsonProperty]
        public double Init_BegLength { get; set; }
        [Newtonsoft.Json.JsonProperty]
        public string Init_RollNum { get; set; }
        [Newtonsoft.Json.JsonProperty]
        public int Init_SeqNum { get; set; }
        [Newtonsoft.Json.JsonProperty]
        public double Init_Width { get; set; }
        [Newtonsoft.Json.JsonProperty]
        public string Inv_Num { get; set; }
        [Newtonsoft.Json.JsonProperty]
        public int Inv_Date { get; set; }
        [Newtonsoft.Json.JsonProperty]
        public string Inv_Type { get; set; }
        [Newtonsoft.Json.JsonProperty]
        public string ItemLength { get; set; }
        [Newtonsoft.Json.JsonProperty]
        public string ItemWidth { get; set; }
        [Newtonsoft.Json.JsonProperty]
        public string LadingNum { get; set; }
        [Newtonsoft.Json.JsonProperty]
        public double Load { get; set; }
        [Newtonsoft.Json.JsonProperty]
        public string Location { get; set; }
        [Newtonsoft.Json.JsonProperty]
        public string Manf { get; set; }
        [Newtonsoft.Json.JsonProperty]
        public double Net_Cost { get; set; }
        [Newtonsoft.Json.JsonProperty]
        public double Pile { get; set; }
        [Newtonsoft.Json.JsonProperty]
        public string PONumber { get; set; }
        [Newtonsoft.Json.JsonProperty]
        public string PoNum { get; set; }
        [Newtonsoft.Json.JsonProperty]
        public int PoLine { get; set; }
        [Newtonsoft.Json.JsonProperty]
        public string Pr_Code { get; set; }
        [Newtonsoft.Json.JsonProperty]
        public string PrivLabelCo { get; set; }
        [Newtonsoft.Json.JsonProperty]
        public double Qty_Rcvd { get; set; }
        [Newtonsoft.Json.JsonProperty]
        public int Quality { get; set; }
        [Newtonsoft.Json.JsonProperty]
        public string Roll_Cut { get; set; }
        [Newtonsoft.Json.JsonProperty]
        public string Roll_Num { get; set; }
        [Newtonsoft.Json.JsonProperty]
        public string RunLot { get; set; }
        [Newtonsoft.Json.JsonProperty]
        public bool SatPO { get; set; }
        [Newtonsoft.Json.JsonProperty]
        public int Seq_Num { get; set; }
        [Newtonsoft.Json.JsonProperty]
        public string SerialNo { get; set; }
        [Newtonsoft.Json.JsonProperty]
        public string Sidemark { get; set; }
        [Newtonsoft.Json.JsonProperty]
        public bool SoftReserve { get; set; }
        [Newtonsoft.Json.JsonProperty]
        public bool StnMtn_Flag { get; set; }
        [Newtonsoft.Json.JsonProperty]
        public string StnMtn_Group { get; set; }
        [Newtonsoft.Json.JsonProperty]
        public string StnMtn_Surface { get; set; }
        [Newtonsoft.Json.JsonProperty]
        public string StnMtn_Dept { get; set; }
        [Newtonsoft.Json.JsonProperty]
        public string StnMtn_Quality { get; set; }
        [Newtonsoft.Json.JsonProperty]
        public string Style { get; set; }
        [Newtonsoft.Json.JsonProperty]
        public string Style_Num { get; set; }
        [Newtonsoft.Json.JsonProperty]
        public int StyleType { get; set; }
        [Newtonsoft.Json.JsonProperty]
        public string Supplier { get; set; }
        [Newtonsoft.Json.JsonProperty]
        public int SystemRefNum { get; set; }
        [Newtonsoft.Json.JsonProperty]
        public bool Tagged { get; set; }
        [Newtonsoft.Json.JsonProperty]
        public double Tot_Freight { get; set; }
        [Newtonsoft.Json.JsonProperty]
        public double Total_Value { get; set; }
        [Newtonsoft.Json.JsonProperty]
        public string ToxicityNum { get; set; }
        [Newtonsoft.Json.JsonProperty]
        public double Units { get; set; }
        [Newtonsoft.Json.JsonProperty]
        public double Unit_Price { get; set; }
        [Newtonsoft.Json.JsonProperty]
        public string UOM { get; set; }
        [Newtonsoft.Json.JsonProperty]
        public double Weight { get; set; }
        [Newtonsoft.Json.JsonProperty]
        public double Width { get; set; }
        [Newtonsoft.Json.JsonProperty]
        public bool Print_Tag { get; set; }
        [Newtonsoft.Json.JsonProperty]
        public double Selling_Price { get; set; }
        [Newtonsoft.Json.JsonProperty]
        public int Num_of_Tags { get; set; }
        [Newtonsoft.Json.JsonProperty]
        public double MSRP { get; set; }
        [Newtonsoft.Json.JsonProperty]
        public double Retail { get; set; }
        [Newtonsoft.Json.JsonProperty]
        public bool DotColor { get; set; }
        [Newtonsoft.Json.JsonProperty]
        public string CTN_EA { get; set; }
        [Newtonsoft.Json.JsonProperty]
        public string CTN_SF { get; set; }
        [Newtonsoft.Json.JsonProperty]
        public double CTN_SellPrice { get; set; }
        [Newtonsoft.Json.JsonProperty]
        public double RecBegLen { get; set; }
        [Newtonsoft.Json.JsonProperty]
        public double RecBegWid { get; set; }
        [Newtonsoft.Json.JsonProperty]
        public bool SpecialMessage { get; set; }
        [Newtonsoft.Json.JsonProperty]
        public int ColorSeqNum { get; set; }
        [Newtonsoft.Json.JsonProperty]
        public string SKU { get; set; }
        [Newtonsoft.Json.JsonProperty]
        public string UPC { get; set; }
        [Newtonsoft.Json.JsonProperty]
        public int PricelistSeqNum { get; set; }
        [Newtonsoft.Json.JsonProperty]
        public bool Status { get; set; }
        [Newtonsoft.Json.JsonProperty]
        public string Manf_SKU { get; set; }
        [Newtonsoft.Json.JsonProperty]
        public string Filler { get; set; }
        [Newtonsoft.Json.JsonProperty]
        public int Store { get; set; }
        [Newtonsoft.Json.JsonProperty]
        public string InsertedBy { get; set; }
        /// <summary>
        /// A nullable DateTime serializes as a JSON null when empty and accepts a null back on
        /// deserialization.
        /// </summary>
        [Newtonsoft.Json.JsonProperty]
        public DateTime? InsertedDateTime { get; set; }
        [Newtonsoft.Json.JsonProperty]
        public string LastChangedBy { get; set; }
        [Newtonsoft.Json.JsonProperty]
        public DateTime? LastChangedDateTime { get; set; }
        /// <summary>
        /// Generate a EC_Temp_Rol business model based on the data in this Json EC_Temp_Rol
        /// </summary>
        public Zenlavo.Model.Common.EC_Temp_Rol GenerateModel()
        {
            // The existing model is looked up through EC_Temp_Rol.Get using this object's SysID,
            // so the data received in JSON is laid over that record rather than over a blank one.
            // What Get returns for a SysID of 0 or an unknown key depends on EC_Temp_Rol.
            Zenlavo.Model.Common.EC_Temp_Rol model = Zenlavo.Model.Common.EC_Temp_Rol.Get(this.SysID);
            // When Get returns null, a new model is built so the method still returns a model
            // filled from this object.
            if(model == null)
            {
                model = new Zenlavo.Model.Common.EC_Temp_Rol();
            }
            // Setting SysID again keeps the key on a newly created model equal to the one that was
            // looked up; on a fetched model it writes back the same value.
            model.SysID = this.SysID;
            // Every property is overwritten with no merging, so a field that the JSON omitted
            // reaches the model as this class's default (0, false, empty string or null) and
            // replaces whatever the fetched model held.
            model.Amt_Avail = this.Amt_Avail;
            model.Amt_Resv = this.Amt_Resv;
            model.Amt_Used = this.Amt_Used;
            model.Backing = this.Backing;
            model.Beg_Length = this.Beg_Length;
            model.BlankSpace2 = this.BlankSpace2;
            model.Comments = this.Comments;
            model.ColorNum = this.ColorNum;
            model.ColorType = this.ColorType;
            model.Color = this.Color;
            model.Cost_Receive = this.Cost_Receive;
            model.Cut_Deduct = this.Cut_Deduct;
            model.Date_Rcvd = this.Date_Rcvd;
            model.Disc_Rate = this.Disc_Rate;
            model.Dye_Lot = this.Dye_Lot;
            model.FiberType = this.FiberType;
            model.File_SeqNum = this.File_SeqNum;
            model.Freight = this.Freight;
            model.Freight_Factor = this.Freight_Factor;
            model.Gross_Cost = this.Gross_Cost;
            model.Init_BegLength = this.Init_BegLength;
            model.Init_RollNum = this.Init_RollNum;
            model.Init_SeqNum = this.Init_SeqNum;
            model.Init_Width = this.Init_Width;
            model.Inv_Num = this.Inv_Num;
            model.Inv_Date = this.Inv_Date;
            model.Inv_Type = this.Inv_Type;
            model.ItemLength = this.ItemLength;
            model.ItemWidth = this.ItemWidth;
            model.LadingNum = this.LadingNum;
            model.Load = this.Load;
            model.Location = this.Location;
            model.Manf = this.Manf;
            model.Net_Cost = this.Net_Cost;
            model.Pile = this.Pile;
            model.PONumber = this.PONumber;
            model.PoNum = this.PoNum;
            model.PoLine = this.PoLine;
            model.Pr_Code = this.Pr_Code;
            model.PrivLabelCo = this.PrivLabelCo;
            model.Qty_Rcvd = this.Qty_Rcvd;
            model.Quality = this.Quality;
            model.Roll_Cut = this.Roll_Cut;
            model.Roll_Num = this.Roll_Num;
            model.RunLot = this.RunLot;
            model.SatPO = this.SatPO;
            model.Seq_Num = this.Seq_Num;
            model.SerialNo = this.SerialNo;
            model.Sidemark = this.Sidemark;
            model.SoftReserve = this.SoftReserve;
            model.StnMtn_Flag = this.StnMtn_Flag;
            model.StnMtn_Group = this.StnMtn_Group;
            model.StnMtn_Surface = this.StnMtn_Surface;
            model.StnMtn_Dept = this.StnMtn_Dept;
            model.StnMtn_Quality = this.StnMtn_Quality;
            model.Style = this.Style;
            model.Style_Num = this.Style_Num;
            model.StyleType = this.StyleType;
            model.Supplier = this.Supplier;
            model.SystemRefNum = this.SystemRefNum;
            model.Tagged = this.Tagged;
            model.Tot_Freight = this.Tot_Freight;
            model.Total_Value = this.Total_Value;
            model.ToxicityNum = this.ToxicityNum;
            model.Units = this.Units;
            model.Unit_Price = this.Unit_Price;
            model.UOM = this.UOM;
            model.Weight = this.Weight;
            model.Width = this.Width;
            model.Print_Tag = this.Print_Tag;
            model.Selling_Price = this.Selling_Price;
            model.Num_of_Tags = this.Num_of_Tags;
            model.MSRP = this.MSRP;
            model.Retail = this.Retail;
            model.DotColor = this.DotColor;
            model.CTN_EA = this.CTN_EA;
            model.CTN_SF = this.CTN_SF;
            model.CTN_SellPrice = this.CTN_SellPrice;
            model.RecBegLen = this.RecBegLen;
            model.RecBegWid = this.RecBegWid;
            model.SpecialMessage = this.SpecialMessage;
            model.ColorSeqNum = this.ColorSeqNum;
            model.SKU = this.SKU;
            model.UPC = this.UPC;
            model.PricelistSeqNum = this.PricelistSeqNum;
            model.Status = this.Status;
            model.Manf_SKU = this.Manf_SKU;
            model.Filler = this.Filler;
            model.Store = this.Store;
            // The audit fields are taken from this object as received and are not stamped with the
            // current user or time here.
            model.InsertedBy = this.InsertedBy;
            model.InsertedDateTime = this.InsertedDateTime;
            model.LastChangedBy = this.LastChangedBy;
            model.LastChangedDateTime = this.LastChangedDateTime;
            // This method only fills properties on the model and returns it; writing the model
            // anywhere is left to the caller.
            return model;
        }
        /// <summary>
        /// Over ride of the ToString
        /// </summary>
        public override string ToString()
        {
            // Returns the constant class name, with no record data, so logs that call ToString
            // cannot tell instances apart.
            return "EC_Temp_RolJsonModel";
        }
        /// <summary>
        /// Compare of the object and the compare object
        /// </summary>
        public override bool Equals(object obj)
        {
            // Two instances are equal when both are this type and their SysID values match; no
            // other property is compared. For example, objects with SysID 42 but different
            // Amt_Avail values are equal, and any two objects left with the default SysID 0 are
            // equal.
            return obj != null && obj is EC_Temp_RolJsonModel && ((EC_Temp_RolJsonModel)obj).SysID == this.SysID;
        }
        /// <summary>
        /// Get the hashcode
        /// </summary>
        public override int GetHashCode()
        {
            // The hash comes from SysID only, matching Equals, so equal instances hash alike.
            // SysID is settable, so an instance held in a hashed collection should keep its SysID
            // unchanged while it is stored there.
            return SysID.GetHashCode();
        }
        /// <summary>
        /// Convert a List of business model to a list of Json model
        /// </summary>
        public static List<EC_Temp_RolJsonModel> ToJsonModel(List<Zenlavo.Model.Common.EC_Temp_Rol> models)
        {
            // The result list is always created, so callers receive a list and never null.
            List<EC_Temp_RolJsonModel> returnList = new List<EC_Temp_RolJsonModel>();
            // A null input list returns the empty list instead of throwing.
            if(models != null)
            {
                foreach(Zenlavo.Model.Common.EC_Temp_Rol model in models)
                {
                    // The output keeps the input order, one entry for each input. A null element
                    // becomes a default-filled object with SysID 0, because the constructor
                    // tolerates null.
                    returnList.Add(new EC_Temp_RolJsonModel(model));
                }
            }
            // An input of three models gives three JSON objects in the same positions; an empty or
            // null input gives an empty list.
            return returnList;
        }
    }
}
