/*
 * Carries a CustLine record across JSON in both directions. The public constructor and ToJsonModel
 * copy CustLine values into serializable properties, and GenerateModel copies them back onto a
 * CustLine found by SeqNum or newly created. Newtonsoft.Json builds incoming objects through the
 * private constructor, then sets only the properties present in the payload, so the rest keep the
 * defaults seeded there. The four Date properties are read and written by ZenlavoDateConverter,
 * while the audit and picking timestamps are plain nullable DateTime values left to the
 * serializer's own handling. SeqNum is the identity used for lookup, equality and hashing.
 */
using Zenlavo.Model.Common;
using System;
using System.Collections.Generic;
using Zenlavo.Model.Types;

namespace Zenlavo.JsonModel.Common
{
    [Newtonsoft.Json.JsonObject]
    public class CustLineJsonModel
    {
        #region Constructors

        /// <summary>
        /// JsonConstructor points Newtonsoft.Json at this private constructor. Strings start as "",
        /// numbers as 0 and Date and DateTime values as null, so these are exactly what an omitted
        /// property holds after deserialization.
        /// </summary>
        [Newtonsoft.Json.JsonConstructor]
        private CustLineJsonModel()
        {
            this.Status = "";
            this.Pr_Code = "";
            this.Units = "";
            this.Inv_Type = "";
            this.Inv_Num = "";
            this.Roll_Item_Num = "";
            this.Style = "";
            this.Color = "";
            this.Line_Num = 0;
            this.Qty = 0.0;
            this.Net_Cost = 0.0;
            this.Grs_Cost = 0.0;
            this.Freight = 0.0;
            this.Price = 0.0;
            this.Line_Tot = 0.0;
            this.Width = 0.0;
            this.Prof_Perc = 0.0;
            this.Commission_Perc = 0.0;
            this.PBSeqNum = 0;
            this.ItemSeqNum = 0;
            this.JobCostDate = null;
            this.CutDate = null;
            this.Supplier = "";
            // Unlike the other strings, SerialNo starts as null, so code reading it from a payload
            // that omits it must cope with null, whereas an omitted Supplier reads as "".
            this.SerialNo = null;
            this.UseTaxLine = false;
            this.Change = 0.0;
            this.InstallDate = null;
            this.Load = 0.0;
            this.SeqNum = 0;
            this.POCost = 0.0;
            this.GST = 0.0;
            this.DelTktDate = null;
            this.LineGroup = 0;
            this.Overhead = 0.0;
            this.InsertedBy = "";
            this.InsertedDateTime = null;
            this.LastChangedBy = "";
            this.LastChangedDateTime = null;
            this.UserReal1 = 0.0;
            this.OverheadMarginPercent = 0.0;
            this.PriceLevel = 0;
            this.Notified = false;
            this.InTransit = 0;
            this.SkillSeqNum = 0;
            this.ProvRateDiff = 0.0;
            this.TBD_Color = false;
            this.Special_POCost = 0.0;
            this.Special_POCost_Ref = "";
            this.Inv_SysRefNum_Quote = 0;
            this.ReadyToProcessPT = false;
            this.PickedBy = "";
            this.PickedDateTimeUTC = null;
        }

        /// <summary>
        /// Calls the private constructor first, so a null custline leaves every property at its
        /// default instead of throwing. Otherwise each CustLine value is assigned one to one,
        /// including the audit fields and the picking details.
        /// </summary>
        public CustLineJsonModel(Zenlavo.Model.Common.CustLine custline)
            : this()
        {
            if (custline != null)
            {
                this.Status = custline.Status;
                this.Pr_Code = custline.Pr_Code;
                this.Units = custline.Units;
                this.Inv_Type = custline.Inv_Type;
                this.Inv_Num = custline.Inv_Num;
                this.Roll_Item_Num = custline.Roll_Item_Num;
                this.Style = custline.Style;
                this.Color = custline.Color;
                this.Line_Num = custline.Line_Num;
                this.Qty = custline.Qty;
                this.Net_Cost = custline.Net_Cost;
                this.Grs_Cost = custline.Grs_Cost;
                this.Freight = custline.Freight;
                this.Price = custline.Price;
                this.Line_Tot = custline.Line_Tot;
                this.Width = custline.Width;
                this.Prof_Perc = custline.Prof_Perc;
                this.Commission_Perc = custline.Commission_Perc;
                this.PBSeqNum = custline.PBSeqNum;
                this.ItemSeqNum = custline.ItemSeqNum;
                this.JobCostDate = custline.JobCostDate;
                this.CutDate = custline.CutDate;
                this.Supplier = custline.Supplier;
                this.SerialNo = custline.SerialNo;
                this.UseTaxLine = custline.UseTaxLine;
                this.Change = custline.Change;
                this.InstallDate = custline.InstallDate;
                this.Load = custline.Load;
                this.SeqNum = custline.SeqNum;
                this.POCost = custline.POCost;
                this.GST = custline.GST;
                this.DelTktDate = custline.DelTktDate;
                this.LineGroup = custline.LineGroup;
                this.Overhead = custline.Overhead;
                this.InsertedBy = custline.InsertedBy;
                this.InsertedDateTime = custline.InsertedDateTime;
                this.LastChangedBy = custline.LastChangedBy;
                this.LastChangedDateTime = custline.LastChangedDateTime;
                this.UserReal1 = custline.UserReal1;
                this.OverheadMarginPercent = custline.OverheadMarginPercent;
                this.PriceLevel = custline.PriceLevel;
                this.Notified = custline.Notified;
                this.InTransit = custline.InTransit;
                this.SkillSeqNum = custline.SkillSeqNum;
                this.ProvRateDiff = custline.ProvRateDiff;
                this.TBD_Color = custline.TBD_Color;
                this.Special_POCost = custline.Special_POCost;
                this.Special_POCost_Ref = custline.Special_POCost_Ref;
                this.Inv_SysRefNum_Quote = custline.Inv_SysRefNum_Quote;
                this.ReadyToProcessPT = custline.ReadyToProcessPT;
                this.PickedBy = custline.PickedBy;
                this.PickedDateTimeUTC = custline.PickedDateTimeUTC;
            }
        }


        #endregion

        #region Properties

        [Newtonsoft.Json.JsonProperty]
        public string Status { get; set; }
        [Newtonsoft.Json.JsonProperty]
        public string Pr_Code { get; set; }
        [Newtonsoft.Json.JsonProperty]
        public string Units { get; set; }
        [Newtonsoft.Json.JsonProperty]
        public string Inv_Type { get; set; }
        [Newtonsoft.Json.JsonProperty]
        public string Inv_Num { get; set; }
        [Newtonsoft.Json.JsonProperty]
        public string Roll_Item_Num { get; set; }
        [Newtonsoft.Json.JsonProperty]
        public string Style { get; set; }
        [Newtonsoft.Json.JsonProperty]
        public string Color { get; set; }
        /// <summary>
        /// Line_Num is a short, so deserialization succeeds only when the JSON value fits between
        /// -32768 and 32767.
        /// </summary>
        [Newtonsoft.Json.JsonProperty]
        public short Line_Num { get; set; }
        [Newtonsoft.Json.JsonProperty]
        public double Qty { get; set; }
        [Newtonsoft.Json.JsonProperty]
        public double Net_Cost { get; set; }
        [Newtonsoft.Json.JsonProperty]
        public double Grs_Cost { get; set; }
        [Newtonsoft.Json.JsonProperty]
        public double Freight { get; set; }
        [Newtonsoft.Json.JsonProperty]
        public double Price { get; set; }
        [Newtonsoft.Json.JsonProperty]
        public double Line_Tot { get; set; }
        [Newtonsoft.Json.JsonProperty]
        public double Width { get; set; }
        [Newtonsoft.Json.JsonProperty]
        public double Prof_Perc { get; set; }
        [Newtonsoft.Json.JsonProperty]
        public double Commission_Perc { get; set; }
        [Newtonsoft.Json.JsonProperty]
        public int PBSeqNum { get; set; }
        [Newtonsoft.Json.JsonProperty]
        public int ItemSeqNum { get; set; }
        /// <summary>
        /// The attribute routes this property through ZenlavoDateConverter for both reading and
        /// writing, so the JSON form of a Date is whatever that converter produces. CutDate,
        /// InstallDate and DelTktDate use the same converter.
        /// </summary>
        [Newtonsoft.Json.JsonProperty]
        [Newtonsoft.Json.JsonConverter(typeof(Zenlavo.JsonModel.Converters.ZenlavoDateConverter))]
        public Date JobCostDate { get; set; }
        [Newtonsoft.Json.JsonProperty]
        [Newtonsoft.Json.JsonConverter(typeof(Zenlavo.JsonModel.Converters.ZenlavoDateConverter))]
        public Date CutDate { get; set; }
        [Newtonsoft.Json.JsonProperty]
        public string Supplier { get; set; }
        [Newtonsoft.Json.JsonProperty]
        public string SerialNo { get; set; }
        [Newtonsoft.Json.JsonProperty]
        public bool UseTaxLine { get; set; }
        [Newtonsoft.Json.JsonProperty]
        public double Change { get; set; }
        [Newtonsoft.Json.JsonProperty]
        [Newtonsoft.Json.JsonConverter(typeof(Zenlavo.JsonModel.Converters.ZenlavoDateConverter))]
        public Date InstallDate { get; set; }
        [Newtonsoft.Json.JsonProperty]
        public double Load { get; set; }
        [Newtonsoft.Json.JsonProperty]
        public int SeqNum { get; set; }
        [Newtonsoft.Json.JsonProperty]
        public double POCost { get; set; }
        [Newtonsoft.Json.JsonProperty]
        public double GST { get; set; }
        [Newtonsoft.Json.JsonProperty]
        [Newtonsoft.Json.JsonConverter(typeof(Zenlavo.JsonModel.Converters.ZenlavoDateConverter))]
        public Date DelTktDate { get; set; }
        [Newtonsoft.Json.JsonProperty]
        public int LineGroup { get; set; }
        [Newtonsoft.Json.JsonProperty]
        public double Overhead { get; set; }
        [Newtonsoft.Json.JsonProperty]
        public string InsertedBy { get; set; }
        [Newtonsoft.Json.JsonProperty]
        public DateTime? InsertedDateTime { get; set; }
        [Newtonsoft.Json.JsonProperty]
        public string LastChangedBy { get; set; }
        [Newtonsoft.Json.JsonProperty]
        public DateTime? LastChangedDateTime { get; set; }
        [Newtonsoft.Json.JsonProperty]
        public double UserReal1 { get; set; }
        [Newtonsoft.Json.JsonProperty]
        public double OverheadMarginPercent { get; set; }
        /// <summary>
        /// PriceLevel and InTransit are bytes, so only whole JSON numbers from 0 to 255 can be read
        /// into them.
        /// </summary>
        [Newtonsoft.Json.JsonProperty]
        public byte PriceLevel { get; set; }
        [Newtonsoft.Json.JsonProperty]
        public bool Notified { get; set; }
        [Newtonsoft.Json.JsonProperty]
        public byte InTransit { get; set; }
        [Newtonsoft.Json.JsonProperty]
        public int SkillSeqNum { get; set; }
        [Newtonsoft.Json.JsonProperty]
        public double ProvRateDiff { get; set; }
        [Newtonsoft.Json.JsonProperty]
        public bool TBD_Color { get; set; }
        [Newtonsoft.Json.JsonProperty]
        public double Special_POCost { get; set; }
        [Newtonsoft.Json.JsonProperty]
        public string Special_POCost_Ref { get; set; }
        [Newtonsoft.Json.JsonProperty]
        public int Inv_SysRefNum_Quote { get; set; }
        [Newtonsoft.Json.JsonProperty]
        public bool ReadyToProcessPT { get; set; }
        [Newtonsoft.Json.JsonProperty]
        public string PickedBy { get; set; }
        /// <summary>
        /// This class performs no time-zone conversion on the value. It is passed through unchanged
        /// between the JSON and the CustLine in both directions.
        /// </summary>
        [Newtonsoft.Json.JsonProperty]
        public DateTime? PickedDateTimeUTC { get; set; }

        #endregion

        #region Methods

        /// <summary>
        /// Looks up the CustLine by SeqNum and builds a new one when Get returns null. In both
        /// cases every mapped property, SeqNum included, is overwritten from this instance. A
        /// payload carrying the SeqNum of an existing line therefore returns that line with its
        /// values replaced. A payload that omitted SeqNum passes 0 to Get. The audit fields are
        /// assigned last and also come straight from the payload.
        /// </summary>
        public CustLine GenerateModel()
        {
            CustLine item = CustLine.Get(this.SeqNum);
            if (item == null)
            {
                item = new CustLine();
            }
            item.Status = this.Status;
            item.Pr_Code = this.Pr_Code;
            item.Units = this.Units;
            item.Inv_Type = this.Inv_Type;
            item.Inv_Num = this.Inv_Num;
            item.Roll_Item_Num = this.Roll_Item_Num;
            item.Style = this.Style;
            item.Color = this.Color;
            item.Line_Num = this.Line_Num;
            item.Qty = this.Qty;
            item.Net_Cost = this.Net_Cost;
            item.Grs_Cost = this.Grs_Cost;
            item.Freight = this.Freight;
            item.Price = this.Price;
            item.Line_Tot = this.Line_Tot;
            item.Width = this.Width;
            item.Prof_Perc = this.Prof_Perc;
            item.Commission_Perc = this.Commission_Perc;
            item.PBSeqNum = this.PBSeqNum;
            item.ItemSeqNum = this.ItemSeqNum;
            item.JobCostDate = this.JobCostDate;
            item.CutDate = this.CutDate;
            item.Supplier = this.Supplier;
            item.SerialNo = this.SerialNo;
            item.UseTaxLine = this.UseTaxLine;
            item.Change = this.Change;
            item.InstallDate = this.InstallDate;
            item.Load = this.Load;
            // Writing SeqNum back keeps a newly built CustLine's key equal to the value used for
            // the lookup.
            item.SeqNum = this.SeqNum;
            item.POCost = this.POCost;
            item.GST = this.GST;
            item.DelTktDate = this.DelTktDate;
            item.LineGroup = this.LineGroup;
            item.Overhead = this.Overhead;
            item.UserReal1 = this.UserReal1;
            item.OverheadMarginPercent = this.OverheadMarginPercent;
            item.PriceLevel = this.PriceLevel;
            item.Notified = this.Notified;
            item.InTransit = this.InTransit;
            item.SkillSeqNum = this.SkillSeqNum;
            item.ProvRateDiff = this.ProvRateDiff;
            item.TBD_Color = this.TBD_Color;
            item.Special_POCost = this.Special_POCost;
            item.Special_POCost_Ref = this.Special_POCost_Ref;
            item.Inv_SysRefNum_Quote = this.Inv_SysRefNum_Quote;
            item.ReadyToProcessPT = this.ReadyToProcessPT;
            item.PickedBy = this.PickedBy;
            item.PickedDateTimeUTC = this.PickedDateTimeUTC;
            item.InsertedBy = this.InsertedBy;
            item.InsertedDateTime = this.InsertedDateTime;
            item.LastChangedBy = this.LastChangedBy;
            item.LastChangedDateTime = this.LastChangedDateTime;

            return item;
        }

        /// <summary>
        /// Fixed text with no SeqNum, so logging an instance shows only the type name.
        /// </summary>
        public override string ToString()
        {
            return "CustLineJsonModel";
        }

        /// <summary>
        /// Equality looks at SeqNum alone. Two models for SeqNum 42 with different Qty or Price are
        /// equal, and so are two deserialized models that both omitted SeqNum and hold 0. An object
        /// of any other type, a CustLine included, compares false.
        /// </summary>
        public override bool Equals(object obj)
        {
            return obj != null &&
                   obj is CustLineJsonModel &&
                   ((CustLineJsonModel)obj).SeqNum == this.SeqNum;
        }
        /// <summary>
        /// Uses the same key as Equals so that equal models hash alike; if the identity key ever
        /// changes, the two methods must change together.
        /// </summary>
        public override int GetHashCode()
        {
            return this.SeqNum.GetHashCode();
        }

        /// <summary>
        /// Builds one CustLineJsonModel per input item, in the same order. A null list returns an
        /// empty list, and a null entry becomes a default-filled model because the constructor
        /// tolerates null.
        /// </summary>
        public static List<CustLineJsonModel> ToJsonModel(List<CustLine> models)
        {
            List<CustLineJsonModel> items = new List<CustLineJsonModel>();
            if (models != null)
            {
                foreach (var model in models)
                {
                    items.Add(new CustLineJsonModel(model));
                }
            }
            return items;
        }

        #endregion
    }
}
