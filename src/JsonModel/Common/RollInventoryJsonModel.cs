/*
 * Converts roll inventory records to and from a JSON shape. The public constructor copies a
 * RollInventory into the properties. On the way it turns stored costs and unit price into display
 * values for the product code and derives Beg_Quantity from length and width. GenerateModel
 * reverses this: it loads the record with the same SeqNum, or starts a new one, and writes display
 * values back in stored form. ToJsonModel maps a whole list, and equality and hashing both follow
 * SeqNum alone.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using Zenlavo.Model.Common;
using Zenlavo.Model.Types;
using Zenlavo.Model.Flags;
using static Zenlavo.Database.DbLogon;
using Zenlavo.JsonModel.Converters;
using Zenlavo.Utility;

namespace Zenlavo.JsonModel.Common
{
    /// <summary>
    /// SeqNum is this type's identity: it drives Equals, GetHashCode and the lookup in
    /// GenerateModel. It must hold the stored record's number for GenerateModel to pick up that
    /// record instead of starting a new one.
    /// </summary>
    [JsonObject]
    public class RollInventoryJsonModel
    {
        /// <summary>
        /// Newtonsoft calls this before filling properties, and the public constructor chains to
        /// it. Strings absent from the JSON therefore stay empty, numbers stay zero and dates stay
        /// null.
        /// </summary>
        [JsonConstructor]
        private RollInventoryJsonModel()
        {
            Pr_Code = "";
            // Units is read from global settings here and nowhere else. The copy constructor
            // leaves it unchanged, so every model reports the configured unit.
            Units = SystemConfiguration.CommonSettings.RollGoodUnits;
            Manf = "";
            Supplier = "";
            Style_Num = "";
            Style = "";
            ColorNum = "";
            Color = "";
            Backing = 0;
            Roll_Num = "";
            Dye_Lot = "";
            Quality = 0;
            Width = 0;
            Beg_Length = 0;
            Beg_Quantity = 0;
            Amt_Used = 0;
            Amt_Resv = 0;
            Amt_Avail = 0;
            Grs_Cost = 0;
            Net_Cost = 0;
            Freight = 0;
            Frt_Code = "";
            Inv_Date = null;
            Sidemark = "";
            Date_Rcvd = null;
            Inv_Num = "";
            // Starts as Unknown, the same value the property's converter attribute is given.
            RollCut = RollCut.Unknown;
            FiberType = 0;
            StyleType = 0;
            Location = "";
            PrivLabelCo = "";
            PONumber = "";
            SoftReserve = false;
            Unit_Price = 0;
            ColorType = 0;
            Weight = 0;
            Pile = 0;
            ToxicityNum = "";
            Load = 0;
            Comments = "";
            Store = 0;
            SeqNum = 0;
            Stock = false;
            ERRM = false;
            SerialNo = "";
            PriceListSeqNum = 0;
            ColorSeqNum = 0;
            InsertedBy = "";
            InsertedDateTime = null;
            LastChangedBy = "";
            LastChangedDateTime = null;
            Source = "";
            AP_Voided = false;
            UserReal1 = 0;
            Trans_Date = null;
            UseExtendedHistory = false;
            Collection = "";
            PrivCollection = "";
            InitalValue = 0;
            Instate = false;
            UseTotalValueEntered = false;
            ReceivedBy = "";
            Received_Cost = 0;
        }

        /// <summary>
        /// A null record leaves every default from the private constructor in place, so the result
        /// has SeqNum 0 and empty strings.
        /// </summary>
        public RollInventoryJsonModel(RollInventory rollinventory) : this() 
        {
            if (rollinventory != null) 
            {
                Pr_Code = rollinventory.Pr_Code;
                Manf = rollinventory.Manf;
                Supplier = rollinventory.Supplier;
                Style_Num = rollinventory.Style_Num;
                Style = rollinventory.Style;
                ColorNum = rollinventory.ColorNum;
                Color = rollinventory.Color;
                Backing = rollinventory.Backing;
                Roll_Num = rollinventory.Roll_Num;
                Dye_Lot = rollinventory.Dye_Lot;
                Quality = rollinventory.Quality;

                Width = rollinventory.Width;
                Beg_Length = rollinventory.Beg_Length;
                // The quantity is not copied from the record but derived from Beg_Length and Width
                // for this product code. Changing either property later does not refresh it,
                // because the setter is private and nothing else assigns it.
                Beg_Quantity = UnitQuantityConversionHelper.GetDatabaseQuanityFromLengthWidth(rollinventory.Pr_Code,rollinventory.Beg_Length,rollinventory.Width, 0);
                
                Amt_Used = rollinventory.Amt_Used;
                Amt_Resv = rollinventory.Amt_Resv;
                Amt_Avail = rollinventory.Amt_Avail;
                
                // Gross cost, net cost and freight are turned from stored form into display form
                // per product code. GenerateModel applies the matching AdjustCostFromDisplay
                // calls, so each pair must stay inverse for a round trip to keep the value.
                Grs_Cost = UnitQuantityConversionHelper.AdjustCostToDisplay(rollinventory.Pr_Code, rollinventory.Grs_Cost);
                Net_Cost = UnitQuantityConversionHelper.AdjustCostToDisplay(rollinventory.Pr_Code, rollinventory.Net_Cost);;
                Freight = UnitQuantityConversionHelper.AdjustCostToDisplay(rollinventory.Pr_Code, rollinventory.Freight);;
                Frt_Code = rollinventory.Frt_Code;
                Inv_Date = rollinventory.Inv_Date;
                Sidemark = rollinventory.Sidemark;
                Date_Rcvd = rollinventory.Date_Rcvd;
                Inv_Num = rollinventory.Inv_Num;
                // The record keeps the roll cut as a string. GetFlag maps it to the enum here, and
                // RollCutToString maps it back in GenerateModel.
                RollCut = RollCutMethods.GetFlag(rollinventory.Roll_Cut);
                FiberType = rollinventory.FiberType;
                StyleType = rollinventory.StyleType;
                Location = rollinventory.Location;
                PrivLabelCo = rollinventory.PrivLabelCo;
                PONumber = rollinventory.PONumber;
                SoftReserve = rollinventory.SoftReserve;
                // Unit price goes through the price conversion, not the cost one, and
                // GenerateModel reverses it with AdjustPriceFromDisplay.
                Unit_Price = UnitQuantityConversionHelper.AdjustPriceToDisplay(rollinventory.Pr_Code,rollinventory.Unit_Price);
                ColorType = rollinventory.ColorType;
                Weight = rollinventory.Weight;
                Pile = rollinventory.Pile;
                ToxicityNum = rollinventory.ToxicityNum;
                Load = rollinventory.Load;
                Comments = rollinventory.Comments;
                Store = rollinventory.Store;
                SeqNum = rollinventory.SeqNum;
                Stock = rollinventory.Stock;
                ERRM = rollinventory.ERRM;
                SerialNo = rollinventory.SerialNo;
                PriceListSeqNum = rollinventory.PriceListSeqNum;
                ColorSeqNum = rollinventory.ColorSeqNum;
                InsertedBy = rollinventory.InsertedBy;
                InsertedDateTime = rollinventory.InsertedDateTime;
                LastChangedBy = rollinventory.LastChangedBy;
                LastChangedDateTime = rollinventory.LastChangedDateTime;
                Source = rollinventory.Source;
                AP_Voided = rollinventory.AP_Voided;
                UserReal1 = rollinventory.UserReal1;
                Trans_Date = rollinventory.Trans_Date;
                UseExtendedHistory = rollinventory.UseExtendedHistory;
                Collection = rollinventory.Collection;
                PrivCollection = rollinventory.PrivCollection;
                InitalValue = rollinventory.InitalValue;
                Instate = rollinventory.Instate;
                UseTotalValueEntered = rollinventory.UseTotalValueEntered;
                ReceivedBy = rollinventory.ReceivedBy;
                // Received_Cost is copied as stored, unlike Grs_Cost, Net_Cost and Freight.
                // GenerateModel also writes it back unconverted.
                Received_Cost = rollinventory.Received_Cost;
            }
        }

        [JsonProperty]
        public string Pr_Code { get; set; }

        /// <summary>
        /// The attribute hands RollGoodUnits.SquareYard to the converter's constructor. The private
        /// setter still lets Newtonsoft fill the value because the property is marked JsonProperty.
        /// </summary>
        [JsonProperty]
        [JsonConverter(typeof(ZenlavoEnumConverter), RollGoodUnits.SquareYard)]
        public RollGoodUnits Units { get; private set; }
        
        [JsonProperty]
        public string Manf { get; set; }

        [JsonProperty]
        public string Supplier { get; set; }

        [JsonProperty]
        public string Style_Num { get; set; }

        [JsonProperty]
        public string Style { get; set; }

        [JsonProperty]
        public string ColorNum { get; set; }

        [JsonProperty]
        public string Color { get; set; }

        [JsonProperty]
        public int Backing { get; set; }

        [JsonProperty]
        public string Roll_Num { get; set; }

        [JsonProperty]
        public string Dye_Lot { get; set; }

        [JsonProperty]
        public int Quality { get; set; }

        [JsonProperty]
        public double Width { get; set; }

        [JsonProperty]
        public double Beg_Length { get; set; }

        /// <summary>
        /// The private setter keeps callers from assigning it, but deserialized input can still set
        /// it. GenerateModel never writes it to the record either way.
        /// </summary>
        [JsonProperty]
        public double Beg_Quantity { get; private set; }

        [JsonProperty]
        public double Amt_Used { get; set; }

        [JsonProperty]
        public double Amt_Resv { get; set; }

        [JsonProperty]
        public double Amt_Avail { get; set; }

        [JsonProperty]
        public double Grs_Cost { get; set; }

        [JsonProperty]
        public double Net_Cost { get; set; }

        [JsonProperty]
        public double Freight { get; set; }

        [JsonProperty]
        public string Frt_Code { get; set; }

        /// <summary>
        /// Date values go through the custom date converter. The DateTime? audit and transaction
        /// fields below use default serialization.
        /// </summary>
        [JsonProperty]
        [JsonConverter(typeof(ZenlavoDateConverter))]
        public Date Inv_Date { get; set; }

        [JsonProperty]
        public string Sidemark { get; set; }

        [JsonProperty]
        [JsonConverter(typeof(ZenlavoDateConverter))]
        public Date Date_Rcvd { get; set; }

        [JsonProperty]
        public string Inv_Num { get; set; }

        /// <summary>
        /// The private setter blocks direct assignment; the value comes from the record's Roll_Cut
        /// string or from JSON.
        /// </summary>
        [JsonProperty]
        [JsonConverter(typeof(ZenlavoEnumConverter), RollCut.Unknown)]
        public RollCut RollCut { get; private set; }

        [JsonProperty]
        public int FiberType { get; set; }

        [JsonProperty]
        public int StyleType { get; set; }

        [JsonProperty]
        public string Location { get; set; }

        [JsonProperty]
        public string PrivLabelCo { get; set; }

        [JsonProperty]
        public string PONumber { get; set; }

        [JsonProperty]
        public bool SoftReserve { get; set; }

        [JsonProperty]
        public double Unit_Price { get; set; }

        [JsonProperty]
        public int ColorType { get; set; }

        [JsonProperty]
        public double Weight { get; set; }

        [JsonProperty]
        public double Pile { get; set; }

        [JsonProperty]
        public string ToxicityNum { get; set; }

        [JsonProperty]
        public double Load { get; set; }

        [JsonProperty]
        public string Comments { get; set; }

        [JsonProperty]
        public int Store { get; set; }

        [JsonProperty]
        public int SeqNum { get; set; }

        [JsonProperty]
        public bool Stock { get; set; }

        [JsonProperty]
        public bool ERRM { get; set; }

        [JsonProperty]
        public string SerialNo { get; set; }

        [JsonProperty]
        public int PriceListSeqNum { get; set; }

        [JsonProperty]
        public int ColorSeqNum { get; set; }

        [JsonProperty]
        public string InsertedBy { get; set; }

        [JsonProperty]
        public DateTime? InsertedDateTime { get; set; }

        [JsonProperty]
        public string LastChangedBy { get; set; }

        [JsonProperty]
        public DateTime? LastChangedDateTime { get; set; }

        [JsonProperty]
        public string Source { get; set; }

        [JsonProperty]
        public bool AP_Voided { get; set; }

        [JsonProperty]
        public double UserReal1 { get; set; }

        [JsonProperty]
        public DateTime? Trans_Date { get; set; }

        [JsonProperty]
        public bool UseExtendedHistory { get; set; }

        [JsonProperty]
        public string Collection { get; set; }

        [JsonProperty]
        public string PrivCollection { get; set; }

        [JsonProperty]
        public double InitalValue { get; set; }

        [JsonProperty]
        public bool Instate { get; set; }

        [JsonProperty]
        public bool UseTotalValueEntered { get; set; }

        [JsonProperty]
        public string ReceivedBy { get; set; }

        [JsonProperty]
        public double Received_Cost { get; set; }

        /// <summary>
        /// Fetches the stored record under SeqNum and overwrites the fields this model carries; if
        /// RollInventory.Get returns null, a new RollInventory receives the values. Fields the
        /// model does not carry keep what the loaded record had. Units and Beg_Quantity are not
        /// written back. The record is only returned here; this method does not store it.
        /// </summary>
        public RollInventory GenerateModel()
        {
            RollInventory rollinventory = RollInventory.Get(SeqNum);

            if (rollinventory == null)
            {
                rollinventory = new RollInventory();
            }

            rollinventory.Pr_Code = Pr_Code;
            rollinventory.Manf = Manf;
            rollinventory.Supplier = Supplier;
            rollinventory.Style_Num = Style_Num;
            rollinventory.Style = Style;
            rollinventory.ColorNum = ColorNum;
            rollinventory.Color = Color;
            rollinventory.Backing = Backing;
            rollinventory.Roll_Num = Roll_Num;
            rollinventory.Dye_Lot = Dye_Lot;
            rollinventory.Quality = Quality;
            rollinventory.Width = Width;
            
            // Beg_Length and Width go back as sent. The record's quantity is not set from
            // Beg_Quantity.
            rollinventory.Beg_Length = Beg_Length;
            rollinventory.Amt_Used = Amt_Used;
            rollinventory.Amt_Resv = Amt_Resv;
            rollinventory.Amt_Avail = Amt_Avail;
            // These reverse the display conversion from the copy constructor, using the current
            // Pr_Code. If Pr_Code was edited, the conversion follows the new code.
            rollinventory.Grs_Cost = UnitQuantityConversionHelper.AdjustCostFromDisplay(Pr_Code, Grs_Cost);
            rollinventory.Net_Cost = UnitQuantityConversionHelper.AdjustCostFromDisplay(Pr_Code, Net_Cost);
            rollinventory.Freight = UnitQuantityConversionHelper.AdjustCostFromDisplay(Pr_Code, Freight);
            rollinventory.Frt_Code = Frt_Code;
            rollinventory.Inv_Date = Inv_Date;
            rollinventory.Sidemark = Sidemark;
            rollinventory.Date_Rcvd = Date_Rcvd;
            rollinventory.Inv_Num = Inv_Num;
            // Converts the enum back to the string form the record stores, so Unknown round-trips
            // as whatever RollCutToString returns for it.
            rollinventory.Roll_Cut = RollCutMethods.RollCutToString(RollCut);
            rollinventory.FiberType = FiberType;
            rollinventory.StyleType = StyleType;
            rollinventory.Location = Location;
            rollinventory.PrivLabelCo = PrivLabelCo;
            rollinventory.PONumber = PONumber;
            rollinventory.SoftReserve = SoftReserve;
            rollinventory.Unit_Price = UnitQuantityConversionHelper.AdjustPriceFromDisplay(Pr_Code, Unit_Price);
            rollinventory.ColorType = ColorType;
            rollinventory.Weight = Weight;
            rollinventory.Pile = Pile;
            rollinventory.ToxicityNum = ToxicityNum;
            rollinventory.Load = Load;
            rollinventory.Comments = Comments;
            rollinventory.Store = Store;
            // SeqNum is written even onto a new instance. A model whose SeqNum matched no stored
            // record therefore yields a fresh record carrying that number.
            rollinventory.SeqNum = SeqNum;
            rollinventory.Stock = Stock;
            rollinventory.ERRM = ERRM;
            rollinventory.SerialNo = SerialNo;
            rollinventory.PriceListSeqNum = PriceListSeqNum;
            rollinventory.ColorSeqNum = ColorSeqNum;
            rollinventory.InsertedBy = InsertedBy;
            rollinventory.InsertedDateTime = InsertedDateTime;
            rollinventory.LastChangedBy = LastChangedBy;
            rollinventory.LastChangedDateTime = LastChangedDateTime;
            rollinventory.Source = Source;
            rollinventory.AP_Voided = AP_Voided;
            rollinventory.UserReal1 = UserReal1;
            rollinventory.Trans_Date = Trans_Date;
            rollinventory.UseExtendedHistory = UseExtendedHistory;
            rollinventory.Collection = Collection;
            rollinventory.PrivCollection = PrivCollection;
            rollinventory.InitalValue = InitalValue;
            rollinventory.Instate = Instate;
            rollinventory.UseTotalValueEntered = UseTotalValueEntered;
            rollinventory.ReceivedBy = ReceivedBy;
            rollinventory.Received_Cost = Received_Cost;
            
            return rollinventory;
        }

        /// <summary>
        /// Returns the fixed type name with no field values, so log output cannot tell instances
        /// apart.
        /// </summary>
        public override string ToString()
        {
            return "RollInventoryJsonModel";
        }

        /// <summary>
        /// Only SeqNum is compared. Two models with different data but the same SeqNum are equal,
        /// and so are two models both built from null records, since each has SeqNum 0.
        /// </summary>
        public override bool Equals(object obj)
        {
            return (obj != null && obj is RollInventoryJsonModel && ((RollInventoryJsonModel)obj).SeqNum == SeqNum);
        }

        /// <summary>
        /// Hashing uses the same single field as Equals, so equal models always share a hash.
        /// </summary>
        public override int GetHashCode()
        {
            return SeqNum.GetHashCode();
        }

        /// <summary>
        /// A null list gives an empty list. Source order is kept, and each null entry becomes a
        /// default model because the constructor tolerates null rather than throwing.
        /// </summary>
        public static List<RollInventoryJsonModel> ToJsonModel(List<RollInventory> models)
        {
            List<RollInventoryJsonModel> jsonModels = new List<RollInventoryJsonModel>();

            if (models != null)
            {
                foreach (RollInventory model in models)
                {
                    jsonModels.Add(new RollInventoryJsonModel(model));
                }
            }

            return jsonModels;
        }
    }
}
