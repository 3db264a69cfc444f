/*
 * Carries a range-edit request that arrives as JSON: whether a header or a line field is edited,
 * which field, the original and new values, and filter lists that pick estimates and lines. The
 * values are one numeric pair, eight string pairs, and price list and color sequence numbers.
 * Deserialize builds the object with Json.NET through the upper-case properties, then turns empty
 * filter lists into null so that an empty list means not passed. Typed read-only properties decode
 * the raw ints into enums through helper classes and parse the date strings. They also convert the
 * numeric pair through UnitQuantityConversionHelper with the fixed argument "01".
 */
using System;
using System.Collections.Generic;
using NLog;
using Newtonsoft.Json;
using Zenlavo.Model.Flags;
using Zenlavo.Model.Types;
using Zenlavo.Utility;

namespace Zenlavo.BusinessLogic.BidPro
{
    /// <summary>
    /// Range Edit from a search or UI.  This is serialized from the values so you don't need to know the items passed in
    /// </summary>
    public class RangeEditFromClarion
    {
        /// <summary>
        /// Logger named after this class; Deserialize logs parse failures here and does not rethrow
        /// them.
        /// </summary>
        private static readonly NLog.Logger LOG = NLog.LogManager.GetLogger(typeof(RangeEditFromClarion).FullName); //for logging

        private int _rangeEditType = 0; //0 = BidProRangeEditType.HeaderEdit   1 = BidProRangeEditType.LineEdit

        /// <summary>
        /// Raw field number. EditHeaderType reads it as a header field and EditLineType reads it as
        /// a line field, depending on RangeEditType.
        /// </summary>
        private int _fieldToChange = 0; //from header or line enum

        /// <summary>
        /// One original/new numeric pair serves whichever numeric field is edited. The values are
        /// held as displayed, and RollValueOrginal and RollValueNew convert them.
        /// </summary>
        private double _originalNumberic = 0.0;
        private double _newNumberic = 0.0;

        /// <summary>
        /// Up to eight original/new string pairs, exposed as ORIGINALSTRINGn and NEWSTRINGn.
        /// </summary>
        private string _originalString1 = "";
        private string _newString1 = "";
        private string _originalString2 = "";
        private string _newString2 = "";
        private string _originalString3 = "";
        private string _newString3 = "";
        private string _originalString4 = "";
        private string _newString4 = "";
        private string _originalString5 = "";
        private string _newString5 = "";
        private string _originalString6 = "";
        private string _newString6 = "";
        private string _originalString7 = "";
        private string _newString7 = "";
        private string _originalString8 = "";
        private string _newString8 = "";

        /// <summary>
        /// Original and new price list and color sequence numbers, kept as passed in.
        /// </summary>
        private int _originalPriceListSeqNum = 0;
        private int _newPriceListSeqNum = 0;
        private int _originalColorSeqNum = 0;
        private int _newColorSeqNum = 0;

        private bool _onlyFor = false;

        /// <summary>
        /// The dates stay as strings and are parsed by Date.DateFromString on each read of
        /// EstimateBeginDate or EstimateEndDate.
        /// </summary>
        private string _estimateBeginDate = ""; //BidProEstimateInfo
        private string _estimateEndDate = ""; //BidProEstimateInfo
        /// <summary>
        /// Estimate filter lists. After Deserialize each one is either null, meaning no filter, or
        /// holds at least one entry.
        /// </summary>
        private List<string> _estimateNumber = null; //BidProEstimateInfo
        private List<string> _customerName = null; //BidProEstimateInfo
        private List<string> _projectName = null; //BidProEstimateInfo
        private List<string> _model = null; //BidProEstimateInfo
        private List<int> _stores = null; //BidProEstimateInfo

        //line part
        private List<string> _productCodes = null; //BidProLineInfo
        /// <summary>
        /// The line filter lists follow the same rule: after Deserialize each is null or non-empty.
        /// </summary>
        private List<string> _style = null; //BidProLineInfo
        private List<string> _itemNumber = null; //BidProLineInfo
        private List<string> _color = null; //BidProLineInfo
        private List<string> _area = null; //BidProLineInfo
        private List<string> _supplier = null; //BidProLineInfo
        private List<string> _serialNumber = null; //BidProLineInfo


        private bool _excludedContract = false;
        private bool _isPreview = false;
        private bool _shouldRetotal = false;

        private int _customerSeqNum = 0; //UI does not send but internal ZENLAVO can

        /// <summary>
        /// The public parameterless constructor lets JsonConvert create the instance before it
        /// fills the properties; every field keeps its initializer default.
        /// </summary>
        public RangeEditFromClarion()
        {
        }

        /// <summary>
        /// Decodes the raw edit type through BidProRangeEditTypeHelper;
        /// RangeEditFromClarionProcess.Processor dispatches on this value.
        /// </summary>
        public BidProRangeEditType RangeEditType { get { return BidProRangeEditTypeHelper.Get(this._rangeEditType); } }
        /// <summary>
        /// Returns Unknown unless this is a header edit, so a line field number is never read as a
        /// header field; EditLineType does the reverse.
        /// </summary>
        public BidProRangeEditHeader EditHeaderType { get { return ( this.RangeEditType == BidProRangeEditType.HeaderEdit ) ? BidProRangeEditHeaderHelper.Get(this._fieldToChange) : BidProRangeEditHeader.Unknown; } }
        public BidProRangeEditLine EditLineType { get { return (this.RangeEditType == BidProRangeEditType.LineEdit) ? BidProRangeEditLineHelper.Get(this._fieldToChange) : BidProRangeEditLine.Unknown; } }
        public Date EstimateBeginDate { get { return Date.DateFromString(this._estimateBeginDate); } }//Converted to a proper date instead of double *4 low value high value
        public Date EstimateEndDate { get { return Date.DateFromString(this._estimateEndDate); } }   //Converted to a proper date instead of double *4 low value high value

        /// <summary>
        /// Converts the original display value for the edited line field through
        /// UnitQuantityConversionHelper with the argument "01". Cost and price fields use their own
        /// conversions. Header edits and line fields not listed give 0.0.
        /// </summary>
        public double RollValueOrginal 
        { 
            get 
            { 
                if( this.RangeEditType == BidProRangeEditType.LineEdit)
                {
                    switch(this.EditLineType)
                    {
                        case BidProRangeEditLine.AllowedCost:
                        case BidProRangeEditLine.ActualCost:
                            return UnitQuantityConversionHelper.AdjustCostFromDisplay("01", this.ORIGINALNUMBERIC);

                        case BidProRangeEditLine.AllowedPrice:
                        case BidProRangeEditLine.ActualPrice:
                            return UnitQuantityConversionHelper.AdjustPriceFromDisplay("01", this.ORIGINALNUMBERIC);
                            
                        case BidProRangeEditLine.AllowedQuantity:
                        case BidProRangeEditLine.ActualQuantity:
                            return UnitQuantityConversionHelper.AdjustQuantityFromDisplay("01", this.ORIGINALNUMBERIC);

                        // Width and length use the quantity conversion here, as RollValueNew does.
                        case BidProRangeEditLine.AllowedWidth:
                        case BidProRangeEditLine.ActualWidth:
                        case BidProRangeEditLine.AllowedLength:
                        case BidProRangeEditLine.ActualLength:
                            return UnitQuantityConversionHelper.AdjustQuantityFromDisplay("01", this.ORIGINALNUMBERIC); //needs length multiply

                        case BidProRangeEditLine.AllowedGrossProfitPercent:
                        case BidProRangeEditLine.AcutalGrossProfitPercent:
                            return UnitQuantityConversionHelper.AdjustCostFromDisplay("01", 1.0);

                        default:
                            return 0.0;
                    }               
                }
                return 0.0; 
            } 
        }

        /// <summary>
        /// Uses the same mapping as RollValueOrginal but applies it to NEWNUMBERIC. Any field not
        /// listed, including the gross profit percents, gives 0.0.
        /// </summary>
        public double RollValueNew
        {
            get
            {
                if (this.RangeEditType == BidProRangeEditType.LineEdit)
                {
                    switch (this.EditLineType)
                    {
                        case BidProRangeEditLine.AllowedCost:
                        case BidProRangeEditLine.ActualCost:
                            return UnitQuantityConversionHelper.AdjustCostFromDisplay("01", this.NEWNUMBERIC);

                        case BidProRangeEditLine.AllowedPrice:
                        case BidProRangeEditLine.ActualPrice:
                            return UnitQuantityConversionHelper.AdjustPriceFromDisplay("01", this.NEWNUMBERIC);

                        case BidProRangeEditLine.AllowedQuantity:
                        case BidProRangeEditLine.ActualQuantity:
                            return UnitQuantityConversionHelper.AdjustQuantityFromDisplay("01", this.NEWNUMBERIC);

                        case BidProRangeEditLine.AllowedWidth:
                        case BidProRangeEditLine.ActualWidth:
                        case BidProRangeEditLine.AllowedLength:
                        case BidProRangeEditLine.ActualLength:
                            return UnitQuantityConversionHelper.AdjustQuantityFromDisplay("01", this.NEWNUMBERIC);

                        default:
                            return 0.0;
                    }
                }
                return 0.0;
            }
        }

        /// <summary>
        /// Raw numeric values, passed through with no unit conversion.
        /// </summary>
        public double ItemValueOriginal { get { return this.ORIGINALNUMBERIC; } }
        public double ItemValueNew { get { return this.NEWNUMBERIC; } }

        //----------------------------------
        public int RANGEEDITTYPE { set { this._rangeEditType = value; } }
        /// <summary>
        /// The raw type and field numbers are write-only, so Json.NET can fill them while other
        /// code reads only the decoded enums.
        /// </summary>
        public int FIELDTOCHANGE { set { this._fieldToChange = value; } }

        /// <summary>
        /// These upper-case properties are the JSON-facing surface; each one reads and writes its
        /// matching private field directly, with no checks.
        /// </summary>
        public double ORIGINALNUMBERIC { get { return this._originalNumberic; } set { this._originalNumberic = value; } }
        public double NEWNUMBERIC { get { return this._newNumberic; } set { this._newNumberic = value; } }

        public string ORIGINALSTRING1 { get { return this._originalString1; } set { this._originalString1 = value; } }
        public string ORIGINALSTRING2 { get { return this._originalString2; } set { this._originalString2 = value; } }
        public string ORIGINALSTRING3 { get { return this._originalString3; } set { this._originalString3 = value; } }
        public string ORIGINALSTRING4 { get { return this._originalString4; } set { this._originalString4 = value; } }
        public string ORIGINALSTRING5 { get { return this._originalString5; } set { this._originalString5 = value; } }
        public string ORIGINALSTRING6 { get { return this._originalString6; } set { this._originalString6 = value; } }
        public string ORIGINALSTRING7 { get { return this._originalString7; } set { this._originalString7 = value; } }
        public string ORIGINALSTRING8 { get { return this._originalString8; } set { this._originalString8 = value; } }
        public string NEWSTRING1 { get { return this._newString1; } set { this._newString1 = value; } }
        public string NEWSTRING2 { get { return this._newString2; } set { this._newString2 = value; } }
        public string NEWSTRING3 { get { return this._newString3; } set { this._newString3 = value; } }
        public string NEWSTRING4 { get { return this._newString4; } set { this._newString4 = value; } }
        public string NEWSTRING5 { get { return this._newString5; } set { this._newString5 = value; } }
        public string NEWSTRING6 { get { return this._newString6; } set { this._newString6 = value; } }
        public string NEWSTRING7 { get { return this._newString7; } set { this._newString7 = value; } }
        public string NEWSTRING8 { get { return this._newString8; } set { this._newString8 = value; } }

        public int ORIGINALPRICELISTSEQNUM { get { return this._originalPriceListSeqNum; } set { this._originalPriceListSeqNum = value; } }
        public int NEWPRICELISTSEQNUM { get { return this._newPriceListSeqNum; } set { this._newPriceListSeqNum = value; } }
        public int ORIGINALCOLORSEQNUM { get { return this._originalColorSeqNum; } set { this._originalColorSeqNum = value; } }
        public int NEWCOLORSEQNUM { get { return this._newColorSeqNum; } set { this._newColorSeqNum = value; } }

        public bool ONLYFOR { get { return this._onlyFor; } set { this._onlyFor = value; } }
        /// <summary>
        /// The date strings are write-only as well; reads go through the parsed Date properties.
        /// </summary>
        public string ESTIMATEBEGINDATE { set { this._estimateBeginDate = value; } }
        public string ESTIMATEENDDATE { set { this._estimateEndDate = value; } }
        public List<string> ESTIMATENUMBER { get { return this._estimateNumber; } set { this._estimateNumber = value; } }
        public List<string> CUSTOMERNAME { get { return this._customerName; } set { this._customerName = value; } }
        public List<string> PROJECTNAME { get { return this._projectName; } set { this._projectName = value; } }
        public List<string> MODEL { get { return this._model; } set { this._model = value; } }
        public List<int> STORES { get { return this._stores; } set { this._stores = value; } }
        public List<string> PRODUCTCODES { get { return this._productCodes; } set { this._productCodes = value; } }
        public List<string> STYLE { get { return this._style; } set { this._style = value; } }
        public List<string> ITEMNUMBER { get { return this._itemNumber; } set { this._itemNumber = value; } }
        public List<string> COLOR { get { return this._color; } set { this._color = value; } }
        public List<string> AREA { get { return this._area; } set { this._area = value; } }
        public List<string> SUPPLIER { get { return this._supplier; } set { this._supplier = value; } }
        public List<string> SERIALNUMBER { get { return this._serialNumber; } set { this._serialNumber = value; } }


        public bool EXCLUDEDCONTRACT { get { return this._excludedContract; } set { this._excludedContract = value; } }
        public bool ISPREVIEW { get { return this._isPreview; } set { this._isPreview = value; } }
        public bool SHOULDRETOTAL { get { return this._shouldRetotal; } set { this._shouldRetotal = value; } }

        public int NEWCUSTOMERSEQNUM { get { return this._customerSeqNum; } set { this._customerSeqNum = value; } }
        //----------------------------------------
        public static RangeEditFromClarion Deserialize(string inJsonString)
        {
            // Starts from a default instance, so a parse exception still returns an object. If
            // DeserializeObject itself returns null, the first list check below throws, the error
            // is logged, and null is returned.
            RangeEditFromClarion result = new RangeEditFromClarion();

            try
            {
                result = JsonConvert.DeserializeObject<RangeEditFromClarion>(inJsonString);

                //make sure the lists are not empty. empty lists are treated as not being passed
                //so add checks here for extra safety incase
                
                // if is passed blank it will look like this
                if( result.ESTIMATENUMBER != null && result.ESTIMATENUMBER.Count == 0){ result.ESTIMATENUMBER = null; }
                if( result.CUSTOMERNAME != null && result.CUSTOMERNAME.Count == 0){ result.CUSTOMERNAME = null; }
                if( result.PROJECTNAME != null && result.PROJECTNAME.Count == 0){ result.PROJECTNAME = null; }
                if( result.MODEL != null && result.MODEL.Count == 0){ result.MODEL = null; }
                if( result.STORES != null && result.STORES.Count == 0){ result.STORES = null; }

                // The line filter lists get the same empty-to-null treatment.
                if( result.PRODUCTCODES != null && result.PRODUCTCODES.Count == 0){ result.PRODUCTCODES = null; }
                if( result.STYLE != null && result.STYLE.Count == 0){ result.STYLE = null; }
                if( result.ITEMNUMBER != null && result.ITEMNUMBER.Count == 0){ result.ITEMNUMBER = null; }
                if( result.COLOR != null && result.COLOR.Count == 0){ result.COLOR = null; }
                if( result.AREA != null && result.AREA.Count == 0){ result.AREA = null; }
                if( result.SUPPLIER != null && result.SUPPLIER.Count == 0){ result.SUPPLIER = null; }
                if( result.SERIALNUMBER != null && result.SERIALNUMBER.Count == 0){ result.SERIALNUMBER = null; }

            }
            catch (Exception ex)
            {
                // Failures are only logged. The caller gets the default instance, or null as
                // above, and cannot tell from the return value that parsing failed.
                LOG.Error(ex);
            }

            return result;
        }
    }
}
