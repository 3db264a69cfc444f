/*
 * Carries the product and pricing details of an invoice line between LineProductInfo and JSON. The
 * public constructor copies a LineProductInfo field by field, and the private constructor gives
 * Newtonsoft.Json defaults for absent members. GenerateModel rebuilds a LineProductInfo from the
 * current values, but it takes the invoice number, line number and product code from its caller
 * instead of from this object. Commissions and prices are held as twelve numbered slots each, and
 * these are copied slot to slot in both directions without any calculation.
 */
using Newtonsoft.Json;
using Zenlavo.Model.Composite;

namespace Zenlavo.JsonModel.Composite
{
    [JsonObject]
    public class LineProductInfoJsonModel
    {
        /// <summary>
        /// Newtonsoft.Json uses this constructor when deserializing. Numbers start at 0, strings at
        /// empty and Status at false, so members missing from a payload keep these values instead
        /// of null.
        /// </summary>
        [JsonConstructor]
        private LineProductInfoJsonModel()
        {
            Inv_Num = "";
            Line_Num = 0;
            Commission1 = 0;
            Commission2 = 0;
            Commission3 = 0;
            Commission4 = 0;
            Commission5 = 0;
            Commission6 = 0;
            Commission7 = 0;
            Commission8 = 0;
            Commission9 = 0;
            Commission10 = 0;
            Commission11 = 0;
            Commission12 = 0;
            Cut_Price = 0.00;
            Freight_Factor = 0.00;
            ItemLength = "";
            ItemWidth = "";
            StyleNum = "";
            Load = 0.00;
            FreeNumeric = 0.00;
            MSRP = 0.00;
            NetCalcPercent = 0.00;
            Pr_Code = "";
            Price1 = 0.00;
            Price2 = 0.00;
            Price3 = 0.00;
            Price4 = 0.00;
            Price5 = 0.00;
            Price6 = 0.00;
            Price7 = 0.00;
            Price8 = 0.00;
            Price9 = 0.00;
            Price10 = 0.00;
            Price11 = 0.00;
            Price12 = 0.00;
            PrivStyleNum = "";
            Private_Style = "";
            Roll_Price = 0.00;
            SerialNo = "";
            Supplier = "";
            Units = "";
            UserReal1 = 0.00;
            PrivSerialNo = "";
            SellConversion = 0.00;
            SellUnit = "";
            Status = false;
            RollLength = 0.00;
            RollWidth = 0.00;
            PrivateColor = "";
            ColorDesc = "";
            PrivColorNum = "";
            GroupNo = 0;
            GroupColor = 0;
            NoteCnt = 0;
            AttachmentCnt = 0;
            SupplierStyle = "";
            LoadPercent = 0.00;
        }

        /// <summary>
        /// Chains to the defaulting constructor, so a null lpi leaves every property at its
        /// default. Otherwise each field is copied from lpi under the same name.
        /// </summary>
        public LineProductInfoJsonModel(LineProductInfo lpi) : this()
        {
            if (lpi != null)
            {
                Inv_Num = lpi.Inv_Num;
                Line_Num = lpi.Line_Num;
                Commission1 = lpi.Commission1;
                Commission2 = lpi.Commission2;
                Commission3 = lpi.Commission3;
                Commission4 = lpi.Commission4;
                Commission5 = lpi.Commission5;
                Commission6 = lpi.Commission6;
                Commission7 = lpi.Commission7;
                Commission8 = lpi.Commission8;
                Commission9 = lpi.Commission9;
                Commission10 = lpi.Commission10;
                Commission11 = lpi.Commission11;
                Commission12 = lpi.Commission12;
                Cut_Price = lpi.Cut_Price;
                Freight_Factor = lpi.Freight_Factor;
                ItemLength = lpi.ItemLength;
                ItemWidth = lpi.ItemWidth;
                StyleNum = lpi.StyleNum;
                Load = lpi.Load;
                FreeNumeric = lpi.FreeNumeric;
                MSRP = lpi.MSRP;
                NetCalcPercent = lpi.NetCalcPercent;
                Pr_Code = lpi.Pr_Code;
                Price1 = lpi.Price1;
                Price2 = lpi.Price2;
                Price3 = lpi.Price3;
                Price4 = lpi.Price4;
                Price5 = lpi.Price5;
                Price6 = lpi.Price6;
                Price7 = lpi.Price7;
                Price8 = lpi.Price8;
                Price9 = lpi.Price9;
                Price10 = lpi.Price10;
                Price11 = lpi.Price11;
                Price12 = lpi.Price12;
                PrivStyleNum = lpi.PrivStyleNum;
                Private_Style = lpi.Private_Style;
                Roll_Price = lpi.Roll_Price;
                SerialNo = lpi.SerialNo;
                Supplier = lpi.Supplier;
                Units = lpi.Units;
                UserReal1 = lpi.UserReal1;
                PrivSerialNo = lpi.PrivSerialNo;
                SellConversion = lpi.SellConversion;
                SellUnit = lpi.SellUnit;
                Status = lpi.Status;
                RollLength = lpi.RollLength;
                RollWidth = lpi.RollWidth;
                PrivateColor = lpi.PrivateColor;
                ColorDesc = lpi.ColorDesc;
                PrivColorNum = lpi.PrivColorNum;
                GroupNo = lpi.GroupNo;
                GroupColor = lpi.GroupColor;
                // NoteCnt and AttachmentCnt are not copied from lpi, so a model built here always
                // reports 0 for both.
                SupplierStyle = lpi.SupplierStyle;
                LoadPercent = lpi.LoadPercent;
            }
        }

        /// <summary>
        /// Inv_Num, Line_Num and Pr_Code are serialized, but GenerateModel ignores their values
        /// here and uses its arguments instead.
        /// </summary>
        [JsonProperty]
        public string Inv_Num { get; set; }

        /// <summary>
        /// Line_Num is a short, so it holds values only from -32768 to 32767, and the lineNumber
        /// argument of GenerateModel has the same range.
        /// </summary>
        [JsonProperty]
        public short Line_Num { get; set; }

        /// <summary>
        /// Commission1 through Commission12 form twelve parallel slots. Each slot maps only to the
        /// member with the same number on LineProductInfo, in both the constructor and
        /// GenerateModel.
        /// </summary>
        [JsonProperty]
        public double Commission1 { get; set; }

        [JsonProperty]
        public double Commission2 { get; set; }

        [JsonProperty]
        public double Commission3 { get; set; }

        [JsonProperty]
        public double Commission4 { get; set; }

        [JsonProperty]
        public double Commission5 { get; set; }

        [JsonProperty]
        public double Commission6 { get; set; }

        [JsonProperty]
        public double Commission7 { get; set; }

        [JsonProperty]
        public double Commission8 { get; set; }

        [JsonProperty]
        public double Commission9 { get; set; }

        [JsonProperty]
        public double Commission10 { get; set; }

        [JsonProperty]
        public double Commission11 { get; set; }

        [JsonProperty]
        public double Commission12 { get; set; }

        /// <summary>
        /// Cut_Price and Freight_Factor are passed through as doubles with no rounding or scaling
        /// in this class.
        /// </summary>
        [JsonProperty]
        public double Cut_Price { get; set; }

        [JsonProperty]
        public double Freight_Factor { get; set; }

        /// <summary>
        /// ItemLength and ItemWidth are strings and are copied without parsing, unlike RollLength
        /// and RollWidth, which are doubles.
        /// </summary>
        [JsonProperty]
        public string ItemLength { get; set; }

        [JsonProperty]
        public string ItemWidth { get; set; }

        [JsonProperty]
        public string StyleNum { get; set; }

        /// <summary>
        /// Load and LoadPercent are copied independently of each other; neither is derived from the
        /// other here.
        /// </summary>
        [JsonProperty]
        public double Load { get; set; }

        [JsonProperty]
        public double FreeNumeric { get; set; }

        [JsonProperty]
        public double MSRP { get; set; }

        [JsonProperty]
        public double NetCalcPercent { get; set; }

        [JsonProperty]
        public string Pr_Code { get; set; }

        /// <summary>
        /// Price1 through Price12 follow the same rule as the commission slots: for example, Price7
        /// is read from and written to Price7 only.
        /// </summary>
        [JsonProperty]
        public double Price1 { get; set; }

        [JsonProperty]
        public double Price2 { get; set; }

        [JsonProperty]
        public double Price3 { get; set; }

        [JsonProperty]
        public double Price4 { get; set; }

        [JsonProperty]
        public double Price5 { get; set; }

        [JsonProperty]
        public double Price6 { get; set; }

        [JsonProperty]
        public double Price7 { get; set; }

        [JsonProperty]
        public double Price8 { get; set; }

        [JsonProperty]
        public double Price9 { get; set; }

        [JsonProperty]
        public double Price10 { get; set; }

        [JsonProperty]
        public double Price11 { get; set; }

        [JsonProperty]
        public double Price12 { get; set; }

        [JsonProperty]
        public string PrivStyleNum { get; set; }

        [JsonProperty]
        public string Private_Style { get; set; }

        [JsonProperty]
        public double Roll_Price { get; set; }

        [JsonProperty]
        public string SerialNo { get; set; }

        [JsonProperty]
        public string Supplier { get; set; }

        [JsonProperty]
        public string Units { get; set; }

        [JsonProperty]
        public double UserReal1 { get; set; }

        [JsonProperty]
        public string PrivSerialNo { get; set; }

        [JsonProperty]
        public double SellConversion { get; set; }

        [JsonProperty]
        public string SellUnit { get; set; }

        /// <summary>
        /// Status defaults to false when the JSON omits it.
        /// </summary>
        [JsonProperty]
        public bool Status { get; set; }

        [JsonProperty]
        public double RollLength { get; set; }

        [JsonProperty]
        public double RollWidth { get; set; }

        [JsonProperty]
        public string PrivateColor { get; set; }

        [JsonProperty]
        public string ColorDesc { get; set; }

        [JsonProperty]
        public string PrivColorNum { get; set; }

        [JsonProperty]
        public int GroupNo { get; set; }

        [JsonProperty]
        public int GroupColor { get; set; }

        /// <summary>
        /// NoteCnt and AttachmentCnt are set only by deserialization or by a caller, and
        /// GenerateModel does not pass either one on. For example, JSON with NoteCnt 3 produces a
        /// LineProductInfo whose note count this method leaves unset.
        /// </summary>
        [JsonProperty]
        public int NoteCnt { get; set; }

        [JsonProperty]
        public int AttachmentCnt { get; set; }

        [JsonProperty]
        public string SupplierStyle { get; set; }

        [JsonProperty]
        public double LoadPercent { get; set; }



        /// <summary>
        /// Builds a new LineProductInfo in which every copied field comes from this object, except
        /// the three key fields, which come from the arguments. For example, if the JSON carried
        /// Inv_Num "X", Line_Num 2 and Pr_Code "P", then GenerateModel("Y", 5, "Q") returns Inv_Num
        /// "Y", Line_Num 5 and Pr_Code "Q", and the JSON values are dropped.
        /// </summary>
        public LineProductInfo GenerateModel(string invoiceNumber, short lineNumber, string productCode) {
            return new LineProductInfo {
                Inv_Num = invoiceNumber,
                Line_Num = lineNumber,
                Commission1 = Commission1,
                Commission2 = Commission2,
                Commission3 = Commission3,
                Commission4 = Commission4,
                Commission5 = Commission5,
                Commission6 = Commission6,
                Commission7 = Commission7,
                Commission8 = Commission8,
                Commission9 = Commission9,
                Commission10 = Commission10,
                Commission11 = Commission11,
                Commission12 = Commission12,
                Cut_Price = Cut_Price,
                Freight_Factor = Freight_Factor,
                ItemLength = ItemLength,
                ItemWidth = ItemWidth,
                StyleNum = StyleNum,
                Load = Load,
                FreeNumeric = FreeNumeric,
                MSRP = MSRP,
                NetCalcPercent = NetCalcPercent,
                Pr_Code = productCode,
                Price1 = Price1,
                Price2 = Price2,
                Price3 = Price3,
                Price4 = Price4,
                Price5 = Price5,
                Price6 = Price6,
                Price7 = Price7,
                Price8 = Price8,
                Price9 = Price9,
                Price10 = Price10,
                Price11 = Price11,
                Price12 = Price12,
                PrivStyleNum = PrivStyleNum,
                Private_Style = Private_Style,
                Roll_Price = Roll_Price,
                SerialNo = SerialNo,
                Supplier = Supplier,
                Units = Units,
                UserReal1 = UserReal1,
                PrivSerialNo = PrivSerialNo,
                SellConversion = SellConversion,
                SellUnit = SellUnit,
                Status = Status,
                RollLength = RollLength,
                RollWidth = RollWidth,
                PrivateColor = PrivateColor,
                ColorDesc = ColorDesc,
                PrivColorNum = PrivColorNum,
                GroupNo = GroupNo,
                GroupColor = GroupColor,
                SupplierStyle = SupplierStyle,
                LoadPercent = LoadPercent
           };
        }
    }
}
