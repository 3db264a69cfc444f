/*
 * Maps an inventory item tag between Zenlavo.Model.Common.ItemTag and JSON for Newtonsoft.Json,
 * covering quantities, costs, supplier and receiving details, location and audit fields. The
 * copying constructor and the static ToJsonModel turn models into JSON models. GenerateModel turns
 * one back by fetching the model for SysID, or creating one, and then assigning every field.
 * Instances deserialized from JSON start from the private constructor's defaults, and the two Date
 * properties pass through ZenlavoDateConverter. Equality and hashing use SysID only, even though
 * the type also has SeqNum and SystemRefNum.
 */
using Newtonsoft.Json;
using Zenlavo.JsonModel.Converters;
using Zenlavo.Model.Common;
using Zenlavo.Model.Types;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Zenlavo.JsonModel.Common
{
    /// <summary>
    /// JSON Model for Common.ItemTag.
    /// </summary>
    [JsonObject]
    public class ItemTagJsonModel
    {
        #region Constructors

        /// <summary>
        /// Default Constructor
        /// </summary>
        [JsonConstructor]
        private ItemTagJsonModel()
        {
            // Quantities, costs and keys begin at 0, text at an empty string and both flags at
            // false, so a property missing from the incoming JSON keeps one of these values.
            SysID = 0;
            Item_Num = "";
            Pr_Code = "";
            Manf = "";
            Units = "";
            Style = "";
            Color = "";
            Qty_Used = 0;
            Qty_Rcvd = 0;
            Qty_Resv = 0;
            Qty_Avail = 0;
            Unit_Price = 0;
            // Date values start as null, and Inv_Date and Date_Rcvd are written and read through
            // ZenlavoDateConverter.
            Inv_Date = null;
            Supplier = "";
            Date_Rcvd = null;
            Freight = 0;
            Net_Cost = 0;
            Grs_Cost = 0;
            Inv_Num = "";
            Comments = "";
            SeqNum = 0;
            LadingNum = "";
            SerialNo = "";
            RunLot = "";
            Location = "";
            PrivLabelCo = "";
            PONumber = "";
            SoftReserve = false;
            SystemRefNum = 0;
            Load = 0;
            Store = 0;
            ColorNum = "";
            UserName = "";
            Receiving = false;
            InsertedBy = "";
            InsertedDateTime = null;
            LastChangedBy = ""; ;
            LastChangedDateTime = null;
        }

        /// <summary>
        /// Runs the private constructor first, so a null itemtag leaves every default in place and
        /// produces a JSON model with SysID 0.
        /// </summary>
        public ItemTagJsonModel(Zenlavo.Model.Common.ItemTag itemtag) : this()
        {
            if (itemtag != null)
            {
                // Values are copied one to one with no conversion. Inv_Date and Date_Rcvd keep the
                // Date type, so the converter affects only their JSON form.
                SysID = itemtag.SysID;
                Item_Num = itemtag.Item_Num;
                Pr_Code = itemtag.Pr_Code;
                Manf = itemtag.Manf;
                Units = itemtag.Units;
                Style = itemtag.Style;
                Color = itemtag.Color;
                Qty_Used = itemtag.Qty_Used;
                Qty_Rcvd = itemtag.Qty_Rcvd;
                Qty_Resv = itemtag.Qty_Resv;
                Qty_Avail = itemtag.Qty_Avail;
                Unit_Price = itemtag.Unit_Price;
                Inv_Date = itemtag.Inv_Date;
                Supplier = itemtag.Supplier;
                Date_Rcvd = itemtag.Date_Rcvd;
                Freight = itemtag.Freight;
                Net_Cost = itemtag.Net_Cost;
                Grs_Cost = itemtag.Grs_Cost;
                Inv_Num = itemtag.Inv_Num;
                Comments = itemtag.Comments;
                SeqNum = itemtag.SeqNum;
                LadingNum = itemtag.LadingNum;
                SerialNo = itemtag.SerialNo;
                RunLot = itemtag.RunLot;
                Location = itemtag.Location;
                PrivLabelCo = itemtag.PrivLabelCo;
                PONumber = itemtag.PONumber;
                SoftReserve = itemtag.SoftReserve;
                SystemRefNum = itemtag.SystemRefNum;
                Load = itemtag.Load;
                Store = itemtag.Store;
                ColorNum = itemtag.ColorNum;
                UserName = itemtag.UserName;
                Receiving = itemtag.Receiving;
                InsertedBy = itemtag.InsertedBy;
                InsertedDateTime = itemtag.InsertedDateTime;
                LastChangedBy = itemtag.LastChangedBy; ;
                LastChangedDateTime = itemtag.LastChangedDateTime;
            }
        }

        #endregion

        #region Properties

        /// <summary>
        /// SysID is the key used by the lookup in GenerateModel and by Equals and GetHashCode.
        /// </summary>
        [JsonProperty]
        public int SysID { get; set; }
        [JsonProperty]
        public string Item_Num { get; set; }
        [JsonProperty]
        public string Pr_Code { get; set; }
        [JsonProperty]
        public string Manf { get; set; }
        [JsonProperty]
        public string Units { get; set; }
        [JsonProperty]
        public string Style { get; set; }
        [JsonProperty]
        public string Color { get; set; }
        /// <summary>
        /// The four quantities are separate doubles, and nothing in this class keeps Qty_Avail in
        /// step with the received, used or reserved amounts.
        /// </summary>
        [JsonProperty]
        public double Qty_Used { get; set; }
        [JsonProperty]
        public double Qty_Rcvd { get; set; }
        [JsonProperty]
        public double Qty_Resv { get; set; }
        [JsonProperty]
        public double Qty_Avail { get; set; }
        [JsonProperty]
        public double Unit_Price { get; set; }
        [JsonProperty]
        [JsonConverter(typeof(ZenlavoDateConverter))]
        public Date Inv_Date { get; set; }
        [JsonProperty]
        public string Supplier { get; set; }
        [JsonProperty]
        [JsonConverter(typeof(ZenlavoDateConverter))]
        public Date Date_Rcvd { get; set; }
        [JsonProperty]
        public double Freight { get; set; }
        [JsonProperty]
        public double Net_Cost { get; set; }
        [JsonProperty]
        public double Grs_Cost { get; set; }
        [JsonProperty]
        public string Inv_Num { get; set; }
        [JsonProperty]
        public string Comments { get; set; }
        /// <summary>
        /// SeqNum is carried as an ordinary field here and plays no part in lookup or equality.
        /// </summary>
        [JsonProperty]
        public int SeqNum { get; set; }
        [JsonProperty]
        public string LadingNum { get; set; }
        [JsonProperty]
        public string SerialNo { get; set; }
        [JsonProperty]
        public string RunLot { get; set; }
        [JsonProperty]
        public string Location { get; set; }
        [JsonProperty]
        public string PrivLabelCo { get; set; }
        [JsonProperty]
        public string PONumber { get; set; }
        /// <summary>
        /// SoftReserve and Receiving are passed through untouched, so a JSON body that omits them
        /// clears both flags on the model when GenerateModel runs.
        /// </summary>
        [JsonProperty]
        public bool SoftReserve { get; set; }
        [JsonProperty]
        public int SystemRefNum { get; set; }
        [JsonProperty]
        public double Load { get; set; }
        [JsonProperty]
        public int Store { get; set; }
        [JsonProperty]
        public string ColorNum { get; set; }
        [JsonProperty]
        public string UserName { get; set; }
        [JsonProperty]
        public bool Receiving { get; set; }
        [JsonProperty]
        public string InsertedBy { get; set; }
        /// <summary>
        /// The audit timestamps are DateTime? with no converter attribute, so Newtonsoft's default
        /// date handling applies to them rather than ZenlavoDateConverter.
        /// </summary>
        [JsonProperty]
        public DateTime? InsertedDateTime { get; set; }
        [JsonProperty]
        public string LastChangedBy { get; set; }
        [JsonProperty]
        public DateTime? LastChangedDateTime { get; set; }

        #endregion

        #region Functions

        /// <summary>
        /// Generates a model based on JSON model properties.  If Model.Common.ItemTag exists in the cache already, it will be loaded and returned from cache.
        /// </summary>
        /// <returns>Created Model.Common.ItemTag</returns>
        public Zenlavo.Model.Common.ItemTag GenerateModel()
        {
            // The model found by SysID, or a new one when Get returns null, receives every
            // property of this instance, including defaults for anything the JSON omitted. A body
            // with only SysID 12 and Qty_Avail 5 would therefore set the other quantities and
            // costs of model 12 to 0.
            Zenlavo.Model.Common.ItemTag rtn = Zenlavo.Model.Common.ItemTag.Get(SysID);
            if (rtn == null)
            {
                rtn = new Zenlavo.Model.Common.ItemTag();
            }
            // SysID is written even on a fetched model so that a newly created one also carries
            // the key.
            rtn.SysID = SysID;
            rtn.Item_Num = Item_Num;
            rtn.Pr_Code = Pr_Code;
            rtn.Manf = Manf;
            rtn.Units = Units;
            rtn.Style = Style;
            rtn.Color = Color;
            rtn.Qty_Used = Qty_Used;
            rtn.Qty_Rcvd = Qty_Rcvd;
            rtn.Qty_Resv = Qty_Resv;
            rtn.Qty_Avail = Qty_Avail;
            rtn.Unit_Price = Unit_Price;
            rtn.Inv_Date = Inv_Date;
            rtn.Supplier = Supplier;
            rtn.Date_Rcvd = Date_Rcvd;
            rtn.Freight = Freight;
            rtn.Net_Cost = Net_Cost;
            rtn.Grs_Cost = Grs_Cost;
            rtn.Inv_Num = Inv_Num;
            rtn.Comments = Comments;
            rtn.SeqNum = SeqNum;
            rtn.LadingNum = LadingNum;
            rtn.SerialNo = SerialNo;
            rtn.RunLot = RunLot;
            rtn.Location = Location;
            rtn.PrivLabelCo = PrivLabelCo;
            rtn.PONumber = PONumber;
            rtn.SoftReserve = SoftReserve;
            rtn.SystemRefNum = SystemRefNum;
            rtn.Load = Load;
            rtn.Store = Store;
            rtn.ColorNum = ColorNum;
            rtn.UserName = UserName;
            rtn.Receiving = Receiving;
            rtn.InsertedBy = InsertedBy;
            rtn.InsertedDateTime = InsertedDateTime;
            rtn.LastChangedBy = LastChangedBy; ;
            rtn.LastChangedDateTime = LastChangedDateTime;
            return rtn;
        }

        /// <summary>
        /// Fixed text only; no field values appear.
        /// </summary>
        public override string ToString()
        {
            return "ItemTagJsonModel";
        }

        /// <summary>
        /// Only SysID is compared, and the is check rejects null and other types, so two tags with
        /// SysID 0 are equal whatever their other fields hold.
        /// </summary>
        public override bool Equals(object obj)
        {
            return obj is ItemTagJsonModel && ((ItemTagJsonModel)obj).SysID == SysID;
        }

        /// <summary>
        /// Uses the same field as Equals, so equal instances hash alike.
        /// </summary>
        public override int GetHashCode()
        {
            return SysID.GetHashCode();
        }

        #endregion

        #region Static Functions

        /// <summary>
        /// Convert list of models to a list of json models
        /// </summary>
        /// <param name="models">List of models to convert</param>
        /// <returns>List of converted json models</returns>
        public static List<Zenlavo.JsonModel.Common.ItemTagJsonModel> ToJsonModel(List<Zenlavo.Model.Common.ItemTag> models)
        {
            // Null input yields an empty list, and the output follows the input order. A null
            // entry turns into a default JSON model with SysID 0.
            List<Zenlavo.JsonModel.Common.ItemTagJsonModel> rtn = new List<Zenlavo.JsonModel.Common.ItemTagJsonModel>();
            if (models != null)
            {
                foreach (Zenlavo.Model.Common.ItemTag model in models)
                {
                    rtn.Add(new Zenlavo.JsonModel.Common.ItemTagJsonModel(model));
                }
            }
            return rtn;
        }

        #endregion
    }
}
