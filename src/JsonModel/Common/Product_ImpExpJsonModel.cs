/*
 * Converts product import/export records between the domain object
 * Zenlavo.Model.Common.Product_ImpExp and a flat object that Json.NET can read and write.
 * Outbound, the model-taking constructor copies each model value onto a default-filled instance,
 * and ToJsonModel applies that constructor to a whole list. Inbound, Json.NET builds an instance
 * through the private constructor and fills the properties found in the payload. GenerateModel
 * then loads the matching model by Seqnum, or creates one, and writes every property onto it.
 * Seqnum alone decides equality and hashing.
 */
using System;
using System.Collections.Generic;

using Zenlavo.JsonModel.Converters;

using Newtonsoft.Json;


namespace Zenlavo.JsonModel.Common
{
    /// <summary>
    /// JSON transfer form of a product import/export record. It mirrors
    /// Zenlavo.Model.Common.Product_ImpExp field for field. A field added to one side must also be
    /// added to the constructor copy and to GenerateModel, or it is silently dropped.
    /// </summary>
    [JsonObject]
    public class Product_ImpExpJsonModel
    {
        /// <summary>
        /// Json.NET calls this parameterless constructor during deserialisation and only afterwards
        /// assigns the properties present in the payload. Any key missing from the JSON therefore
        /// keeps the default set here. Because it is private, outside code cannot make an empty
        /// instance directly; it has to use the constructor that takes a model, which chains here
        /// first.
        /// </summary>
        [JsonConstructor]
        private Product_ImpExpJsonModel()
        {
            //default numeric values
            Seqnum = 0;
            Tag = false;
            GroupingSeqNum = 0;
            ProductSeqNum = 0;
            ColorSeqNum = 0;

            //default string values
            ProductCode = "";
            Manufacturer = "";
            Supplier = "";
            PrivLabelCo = "";
            Supplier_Style = "";
            Private_Style = "";
            Style_ItemNum = "";
            PrivStyleNum = "";
            Units = "";
            SerialNo = "";
            PrivSerialNo = "";
            Collection = "";
            Private_Collection = "";
            FOBPoint = "";
            // Store is an int even though it sits among the string defaults, so it starts at 0
            // rather than "".
            Store = 0;
            FiberManf = "";
            SampleType = "";
            Quality = "";
            Warranty = "";
            ToxicityNum = "";
            FHANum = "";
            User_Field = "";
            ShippingWeight = 0.0d;
            ShippingUOM = "";
            // The Date-typed fields start as null rather than as some date. An absent date key
            // therefore reaches the model as null through GenerateModel.
            ProductInActiveDate = null;
            RollLength = 0.0d;
            RollWidth = 0.0d;
            Backing = "";
            PileHeight = 0.0d;
            Weight = 0.0d;
            StyleType = "";
            FiberType = "";
            AdhesiveType = "";
            SeamSealer = "";
            ItemLength_RollMin = "";
            ItemWidth = "";
            BuyConversion = 0.0d;
            SellConversion = 0.0d;
            PriceCode = "";
            Species = "";
            CountryofOrigin = "";
            Construction = "";

            //start at zero;
            Roll_ItemCost = 0.0d;
            Roll_ItemStartDate = null;
            Roll_ItemEndDate = null;

            CutCost = 0.0d;
            CutStartDate = null;
            CutEndDate = null;

            // The remaining cost, rebate, load and price-level fields all start at 0.0. A payload
            // that omits, say, Price7 gives 0.0, and GenerateModel writes that 0.0 onto the model.
            PadCost = 0.0d;
            ContractInstallation = 0.0d;
            RetailInstallation = 0.0d;
            FreightFactor = 0.0d;
            SpecialRoll_ItemCost = 0.0d;
            SpecialCutCost = 0.0d;
            PurchaseRebate = 0.0d;
            AdvertisingRebate = 0.0d;
            Load = 0.0d;
            LoadPercent = 0.0d;
            SRP = 0.0d;
            Price1 = 0.0d;
            Price2 = 0.0d;
            Price3 = 0.0d;
            Price4 = 0.0d;
            Price5 = 0.0d;
            Price6 = 0.0d;
            Price7 = 0.0d;
            Price8 = 0.0d;
            Price9 = 0.0d;
            Price10 = 0.0d;
            Price11 = 0.0d;
            Price12 = 0.0d;
            // The color descriptors follow the same rule as the product strings: "" by default and
            // null only for an explicit JSON null.
            Color            = "";
            PrivateColor     = "";
            ColorNum         = "";
            PrivColorNum     = "";
            ColorCategory    = "";
            InActiveColorDate = null;
            ReOrderLevel     = 0.0d;
            ReOrderQty       = 0.0d;
            // The flags MeasureProduct, CutSquare and NHMSProduct default to false, and the
            // estimating measurements default to 0.0. Tseams is the one int in this group and
            // starts at 0.
            MeasureProduct               = false;
            EstimatingUnit               = "";
            PatternLength                = 0.0d;
            PatternWidth                 = 0.0d;
            PatternDrop                  = 0.0d;
            CutGap                       = 0.0d;
            CutSquare                    = false;
            CutGapType                   = "";
            Tseams                       = 0;
            SeamWidth                    = 0.0d;
            WasteFactor                  = 0.0d;
            ActualWidth                  = 0.0d;
            ActualLength                 = 0.0d;
            NHMSProduct                  = false;

            //Shipping Quantities        
            QtyPerCarton                 = 0.0d;
            UnitCostPerCarton            = 0.0d;
            CartonStartDate              = null;
            CartonEndDate                = null;
            QtyPerPallet                 = 0.0d;
            UnitCostPerPallet            = 0.0d;
            PalletStartDate              = null;
            PalletEndDate                = null;
            QtyPerTruck                  = 0.0d;
            UnitCostPerTruck             = 0.0d;
            TruckStartDate               = null;
            TruckEndDate                 = null;
            QtyPerContainer              = 0.0d;
            UnitCostPerContainer         = 0.0d;
            ContainerStartDate           = null;
            ContainerEndDate             = null;
            // Notes is the one text field that starts as null instead of "". A payload without
            // "Notes" gives null, while e.g. a missing "UserName" gives "".
            Notes                        = null;

            // The audit fields (user, creation date, inserted/changed by and when) start empty.
            // Only the payload or the copied model fills them.
            UserName                    = "";
            ImportExport                = false;
            DateCreated                 = null;
            InsertedBy                  = "";
            // These are plain nullable DateTime values, without ZenlavoDateConverter, so
            // Json.NET's default date handling applies to them rather than the converter used for
            // the Date fields.
            InsertedDateTime            = null;
            LastChangedBy               = "";
            LastChangedDateTime         = null;
            // ItemThickness is a nullable float and starts as null. "Not supplied" stays distinct
            // from a thickness of 0, unlike the double fields, which cannot hold null.
            ItemThickness               = null;

            // RecoveryFee and the two color conversion factors start at 0.0, like the other
            // doubles.
            RecoveryFee = 0.0d;
            BuyConversionColor = 0.0d;
            SellConversionColor = 0.0d;
        }

        /// <summary>
        /// Because of the chaining to this(), every default above is set first. A null argument
        /// therefore returns a fully default-filled instance rather than throwing. With a real
        /// model, each property is replaced by the model's value as it stands. A null string on the
        /// model overwrites the "" default, so null can come out even for fields that default to
        /// "".
        /// </summary>
        public Product_ImpExpJsonModel( Zenlavo.Model.Common.Product_ImpExp product_impexp ) : this()
        {
            // This guard is what makes a null argument safe. Without it, the first read of
            // product_impexp would throw a NullReferenceException.
            if ( product_impexp != null )
            {
                // The assignments don't depend on each other, so their order carries no meaning.
                // The list must stay complete, though: a property left out here serialises with
                // its default, not the model's value.
                Seqnum = product_impexp.Seqnum;
                Tag = product_impexp.Tag;
                GroupingSeqNum = product_impexp.GroupingSeqNum;
                ProductSeqNum = product_impexp.ProductSeqNum;
                ColorSeqNum = product_impexp.ColorSeqNum;
                ProductCode = product_impexp.ProductCode;
                Manufacturer = product_impexp.Manufacturer;
                Supplier = product_impexp.Supplier;
                PrivLabelCo = product_impexp.PrivLabelCo;
                Supplier_Style = product_impexp.Supplier_Style;
                Private_Style = product_impexp.Private_Style;
                Style_ItemNum = product_impexp.Style_ItemNum;
                PrivStyleNum = product_impexp.PrivStyleNum;
                Units = product_impexp.Units;
                SerialNo = product_impexp.SerialNo;
                PrivSerialNo = product_impexp.PrivSerialNo;
                Collection = product_impexp.Collection;
                Private_Collection = product_impexp.Private_Collection;
                FOBPoint = product_impexp.FOBPoint;
                Store = product_impexp.Store;
                FiberManf = product_impexp.FiberManf;
                SampleType = product_impexp.SampleType;
                Quality = product_impexp.Quality;
                Warranty = product_impexp.Warranty;
                ToxicityNum = product_impexp.ToxicityNum;
                FHANum = product_impexp.FHANum;
                User_Field = product_impexp.User_Field;
                ShippingWeight = product_impexp.ShippingWeight;
                ShippingUOM = product_impexp.ShippingUOM;
                // Date values are assigned directly, with no conversion. The formatting to JSON
                // happens later, in ZenlavoDateConverter, when the instance is serialised.
                ProductInActiveDate = product_impexp.ProductInActiveDate;
                RollLength = product_impexp.RollLength;
                RollWidth = product_impexp.RollWidth;
                Backing = product_impexp.Backing;
                PileHeight = product_impexp.PileHeight;
                Weight = product_impexp.Weight;
                StyleType = product_impexp.StyleType;
                FiberType = product_impexp.FiberType;
                AdhesiveType = product_impexp.AdhesiveType;
                SeamSealer = product_impexp.SeamSealer;
                ItemLength_RollMin = product_impexp.ItemLength_RollMin;
                ItemWidth = product_impexp.ItemWidth;
                BuyConversion = product_impexp.BuyConversion;
                SellConversion = product_impexp.SellConversion;
                PriceCode = product_impexp.PriceCode;
                Species = product_impexp.Species;
                CountryofOrigin = product_impexp.CountryofOrigin;
                Construction = product_impexp.Construction;
                Roll_ItemCost = product_impexp.Roll_ItemCost;
                Roll_ItemStartDate = product_impexp.Roll_ItemStartDate;
                Roll_ItemEndDate = product_impexp.Roll_ItemEndDate;
                CutCost = product_impexp.CutCost;
                CutStartDate = product_impexp.CutStartDate;
                CutEndDate = product_impexp.CutEndDate;
                PadCost = product_impexp.PadCost;
                ContractInstallation = product_impexp.ContractInstallation;
                RetailInstallation = product_impexp.RetailInstallation;
                FreightFactor = product_impexp.FreightFactor;
                SpecialRoll_ItemCost = product_impexp.SpecialRoll_ItemCost;
                SpecialCutCost = product_impexp.SpecialCutCost;
                PurchaseRebate = product_impexp.PurchaseRebate;
                AdvertisingRebate = product_impexp.AdvertisingRebate;
                Load = product_impexp.Load;
                LoadPercent = product_impexp.LoadPercent;
                SRP = product_impexp.SRP;
                Price1 = product_impexp.Price1;
                Price2 = product_impexp.Price2;
                Price3 = product_impexp.Price3;
                Price4 = product_impexp.Price4;
                Price5 = product_impexp.Price5;
                Price6 = product_impexp.Price6;
                Price7 = product_impexp.Price7;
                Price8 = product_impexp.Price8;
                Price9 = product_impexp.Price9;
                Price10 = product_impexp.Price10;
                Price11 = product_impexp.Price11;
                Price12 = product_impexp.Price12;
                Color = product_impexp.Color;
                PrivateColor = product_impexp.PrivateColor;
                ColorNum = product_impexp.ColorNum;
                PrivColorNum = product_impexp.PrivColorNum;
                ColorCategory = product_impexp.ColorCategory;
                InActiveColorDate = product_impexp.InActiveColorDate;
                ReOrderLevel = product_impexp.ReOrderLevel;
                ReOrderQty = product_impexp.ReOrderQty;
                MeasureProduct = product_impexp.MeasureProduct;
                EstimatingUnit = product_impexp.EstimatingUnit;
                PatternLength = product_impexp.PatternLength;
                PatternWidth = product_impexp.PatternWidth;
                PatternDrop = product_impexp.PatternDrop;
                CutGap = product_impexp.CutGap;
                CutSquare = product_impexp.CutSquare;
                CutGapType = product_impexp.CutGapType;
                Tseams = product_impexp.Tseams;
                SeamWidth = product_impexp.SeamWidth;
                WasteFactor = product_impexp.WasteFactor;
                ActualWidth = product_impexp.ActualWidth;
                ActualLength = product_impexp.ActualLength;
                NHMSProduct = product_impexp.NHMSProduct;
                QtyPerCarton = product_impexp.QtyPerCarton;
                UnitCostPerCarton = product_impexp.UnitCostPerCarton;
                CartonStartDate = product_impexp.CartonStartDate;
                CartonEndDate = product_impexp.CartonEndDate;
                QtyPerPallet = product_impexp.QtyPerPallet;
                UnitCostPerPallet = product_impexp.UnitCostPerPallet;
                PalletStartDate = product_impexp.PalletStartDate;
                PalletEndDate = product_impexp.PalletEndDate;
                QtyPerTruck = product_impexp.QtyPerTruck;
                UnitCostPerTruck = product_impexp.UnitCostPerTruck;
                TruckStartDate = product_impexp.TruckStartDate;
                TruckEndDate = product_impexp.TruckEndDate;
                QtyPerContainer = product_impexp.QtyPerContainer;
                UnitCostPerContainer = product_impexp.UnitCostPerContainer;
                ContainerStartDate = product_impexp.ContainerStartDate;
                ContainerEndDate = product_impexp.ContainerEndDate;
                Notes = product_impexp.Notes;
                UserName = product_impexp.UserName;
                ImportExport = product_impexp.ImportExport;
                DateCreated = product_impexp.DateCreated;
                InsertedBy = product_impexp.InsertedBy;
                // The audit timestamps are plain DateTime? on both sides and pass straight across;
                // Json.NET's own date handling formats them when the instance is written.
                InsertedDateTime = product_impexp.InsertedDateTime;
                LastChangedBy = product_impexp.LastChangedBy;
                LastChangedDateTime = product_impexp.LastChangedDateTime;
                // ItemThickness is copied as a nullable float, so a null on the model stays null
                // here instead of becoming 0.
                ItemThickness = product_impexp.ItemThickness;
                RecoveryFee = product_impexp.RecoveryFee;
                // The color conversions are filled from the model's BuyConversionColor and
                // SellConversionColor.
                BuyConversionColor = product_impexp.BuyConversionColor;
                SellConversionColor = product_impexp.SellConversionColor;
            }
        }

        #region Properties
        /// <summary>
        /// Every property carries [JsonProperty] with no name argument, so each JSON key is exactly
        /// the property name as written, including casing and underscores. Renaming a property
        /// changes the wire format.
        /// </summary>
        [JsonProperty]
        public int           Seqnum                         { get; set; }
        [JsonProperty]
        public bool          Tag                            { get; set; }
        [JsonProperty]
        public int           GroupingSeqNum                 { get; set; }
        [JsonProperty]
        public int           ProductSeqNum                  { get; set; }
        [JsonProperty]
        public int           ColorSeqNum                    { get; set; }
        [JsonProperty]
        public string        ProductCode                    { get; set; }
        [JsonProperty]
        public string        Manufacturer                   { get; set; }
        [JsonProperty]
        public string        Supplier                       { get; set; }
        [JsonProperty]
        public string        PrivLabelCo                    { get; set; }
        [JsonProperty]
        public string        Supplier_Style                 { get; set; }
        [JsonProperty]
        public string        Private_Style                  { get; set; }
        [JsonProperty]
        public string        Style_ItemNum                  { get; set; }
        [JsonProperty]
        public string        PrivStyleNum                   { get; set; }
        [JsonProperty]
        public string        Units                          { get; set; }
        [JsonProperty]
        public string        SerialNo                       { get; set; }
        [JsonProperty]
        public string        PrivSerialNo                   { get; set; }
        [JsonProperty]
        public string        Collection                     { get; set; }
        [JsonProperty]
        public string        Private_Collection             { get; set; }
        [JsonProperty]
        public string        FOBPoint                       { get; set; }
        /// <summary>
        /// Store travels as a JSON integer. A payload that gives it a fractional or string value
        /// depends on Json.NET's own coercion to int.
        /// </summary>
        [JsonProperty]
        public int           Store                          { get; set; }
        [JsonProperty]
        public string        FiberManf                      { get; set; }
        [JsonProperty]
        public string        SampleType                     { get; set; }
        [JsonProperty]
        public string        Quality                        { get; set; }
        [JsonProperty]
        public string        Warranty                       { get; set; }
        [JsonProperty]
        public string        ToxicityNum                    { get; set; }
        [JsonProperty]
        public string        FHANum                         { get; set; }
        [JsonProperty]
        public string        User_Field                     { get; set; }
        [JsonProperty]
        public double        ShippingWeight                 { get; set; }
        [JsonProperty]
        public string        ShippingUOM                    { get; set; }
        /// <summary>
        /// Date-typed fields go through ZenlavoDateConverter in both directions. Any new Date
        /// property needs the same attribute to serialise the same way.
        /// </summary>
        [JsonProperty]
        [JsonConverter( typeof(ZenlavoDateConverter))]
        public Zenlavo.Model.Types.Date ProductInActiveDate    { get; set; }
        /// <summary>
        /// The physical size fields (roll length and width, pile height, weight) are doubles. They
        /// serialise as JSON numbers with no unit attached, and ShippingUOM and Units are separate
        /// strings.
        /// </summary>
        [JsonProperty]
        public double        RollLength                     { get; set; }
        [JsonProperty]
        public double        RollWidth                      { get; set; }
        [JsonProperty]
        public string        Backing                        { get; set; }
        [JsonProperty]
        public double        PileHeight                     { get; set; }
        [JsonProperty]
        public double        Weight                         { get; set; }
        [JsonProperty]
        public string        StyleType                      { get; set; }
        [JsonProperty]
        public string        FiberType                      { get; set; }
        [JsonProperty]
        public string        AdhesiveType                   { get; set; }
        [JsonProperty]
        public string        SeamSealer                     { get; set; }
        [JsonProperty]
        public string        ItemLength_RollMin             { get; set; }
        [JsonProperty]
        public string        ItemWidth                      { get; set; }
        [JsonProperty]
        public double        BuyConversion                  { get; set; }
        [JsonProperty]
        public double        SellConversion                 { get; set; }
        [JsonProperty]
        public string        PriceCode                      { get; set; }
        [JsonProperty]
        public string        Species                        { get; set; }
        /// <summary>
        /// The key for this property is "CountryofOrigin" with a lowercase "of", matching the
        /// property name exactly. A payload spelled differently would leave the "" default in
        /// place.
        /// </summary>
        [JsonProperty]
        public string        CountryofOrigin                 { get; set; }
        [JsonProperty]
        public string        Construction                   { get; set; }
        [JsonProperty]
        public double        Roll_ItemCost                  { get; set; }
        /// <summary>
        /// The start and end dates of a pricing period share the converter of every other Date
        /// field. If either attribute is removed, that one date would serialise in a different
        /// shape from its partner.
        /// </summary>
        [JsonProperty]
        [JsonConverter(typeof(ZenlavoDateConverter))]
        public Zenlavo.Model.Types.Date Roll_ItemStartDate      { get; set; }
        [JsonProperty]
        [JsonConverter(typeof(ZenlavoDateConverter))]
        public Zenlavo.Model.Types.Date Roll_ItemEndDate        { get; set; }
        [JsonProperty]
        public double        CutCost                        { get; set; }
        [JsonProperty]
        [JsonConverter(typeof(ZenlavoDateConverter))]
        public Zenlavo.Model.Types.Date CutStartDate            { get; set; }
        [JsonProperty]
        [JsonConverter(typeof(ZenlavoDateConverter))]
        public Zenlavo.Model.Types.Date CutEndDate              { get; set; }
        [JsonProperty]
        public double        PadCost                        { get; set; }
        [JsonProperty]
        public double        ContractInstallation           { get; set; }
        [JsonProperty]
        public double        RetailInstallation             { get; set; }
        [JsonProperty]
        public double        FreightFactor                  { get; set; }
        [JsonProperty]
        public double        SpecialRoll_ItemCost           { get; set; }
        [JsonProperty]
        public double        SpecialCutCost                 { get; set; }
        [JsonProperty]
        public double        PurchaseRebate                 { get; set; }
        [JsonProperty]
        public double        AdvertisingRebate              { get; set; }
        [JsonProperty]
        public double        Load                           { get; set; }
        [JsonProperty]
        public double        LoadPercent                    { get; set; }
        [JsonProperty]
        public double        SRP                            { get; set; }
        /// <summary>
        /// Price1 through Price12 are twelve independent price levels. Nothing here ties them
        /// together or checks them against SRP or the costs; each one is copied in and out as a
        /// bare double.
        /// </summary>
        [JsonProperty]
        public double        Price1                         { get; set; }
        [JsonProperty]
        public double        Price2                         { get; set; }
        [JsonProperty]
        public double        Price3                         { get; set; }
        [JsonProperty]
        public double        Price4                         { get; set; }
        [JsonProperty]
        public double        Price5                         { get; set; }
        [JsonProperty]
        public double        Price6                         { get; set; }
        [JsonProperty]
        public double        Price7                         { get; set; }
        [JsonProperty]
        public double        Price8                         { get; set; }
        [JsonProperty]
        public double        Price9                         { get; set; }
        [JsonProperty]
        public double        Price10                        { get; set; }
        [JsonProperty]
        public double        Price11                        { get; set; }
        [JsonProperty]
        public double        Price12                        { get; set; }
        [JsonProperty]
        public string        Color                          { get; set; }
        [JsonProperty]
        public string        PrivateColor                   { get; set; }
        [JsonProperty]
        public string        ColorNum                       { get; set; }
        [JsonProperty]
        public string        PrivColorNum                   { get; set; }
        [JsonProperty]
        public string        ColorCategory                  { get; set; }
        /// <summary>
        /// InActiveColorDate uses the same converter as ProductInActiveDate, so color and product
        /// inactivity dates take the same JSON form.
        /// </summary>
        [JsonProperty]
        [JsonConverter(typeof(ZenlavoDateConverter))]
        public Zenlavo.Model.Types.Date InActiveColorDate      { get; set; }
        [JsonProperty]
        public double        ReOrderLevel                   { get; set; }
        [JsonProperty]
        public double        ReOrderQty                     { get; set; }
        [JsonProperty]
        public bool          MeasureProduct                 { get; set; }
        [JsonProperty]
        public string        EstimatingUnit                 { get; set; }
        [JsonProperty]
        public double        PatternLength                  { get; set; }
        [JsonProperty]
        public double        PatternWidth                   { get; set; }
        [JsonProperty]
        public double        PatternDrop                    { get; set; }
        [JsonProperty]
        public double        CutGap                         { get; set; }
        [JsonProperty]
        public bool          CutSquare                      { get; set; }
        [JsonProperty]
        public string        CutGapType                      { get; set; }
        /// <summary>
        /// Tseams is an int, unlike the neighbouring seam and cut measurements, which are doubles.
        /// </summary>
        [JsonProperty]
        public int           Tseams                         { get; set; }
        [JsonProperty]
        public double        SeamWidth                      { get; set; }
        [JsonProperty]
        public double        WasteFactor                    { get; set; }
        [JsonProperty]
        public double        ActualWidth                    { get; set; }
        [JsonProperty]
        public double        ActualLength                   { get; set; }
        [JsonProperty]
        public bool          NHMSProduct                    { get; set; }
        /// <summary>
        /// Each shipping tier is four separate properties, not a nested object. In JSON they appear
        /// as flat keys such as "QtyPerPallet" and "PalletStartDate".
        /// </summary>
        [JsonProperty]
        public double        QtyPerCarton                   { get; set; }
        [JsonProperty]
        public double        UnitCostPerCarton              { get; set; }
        [JsonProperty]
        [JsonConverter(typeof(ZenlavoDateConverter))]
        public Zenlavo.Model.Types.Date CartonStartDate         { get; set; }
        [JsonProperty]
        [JsonConverter(typeof(ZenlavoDateConverter))]
        public Zenlavo.Model.Types.Date CartonEndDate           { get; set; }
        [JsonProperty]
        public double        QtyPerPallet                   { get; set; }
        [JsonProperty]
        public double        UnitCostPerPallet              { get; set; }
        [JsonProperty]
        [JsonConverter(typeof(ZenlavoDateConverter))]
        public Zenlavo.Model.Types.Date PalletStartDate         { get; set; }
        [JsonProperty]
        [JsonConverter(typeof(ZenlavoDateConverter))]
        public Zenlavo.Model.Types.Date PalletEndDate           { get; set; }
        [JsonProperty]
        public double        QtyPerTruck                    { get; set; }
        [JsonProperty]
        public double        UnitCostPerTruck               { get; set; }
        [JsonProperty]
        [JsonConverter(typeof(ZenlavoDateConverter))]
        public Zenlavo.Model.Types.Date TruckStartDate          { get; set; }
        [JsonProperty]
        [JsonConverter(typeof(ZenlavoDateConverter))]
        public Zenlavo.Model.Types.Date TruckEndDate            { get; set; }
        [JsonProperty]
        public double        QtyPerContainer                { get; set; }
        [JsonProperty]
        public double        UnitCostPerContainer           { get; set; }
        [JsonProperty]
        [JsonConverter(typeof(ZenlavoDateConverter))]
        public Zenlavo.Model.Types.Date ContainerStartDate      { get; set; }
        [JsonProperty]
        [JsonConverter(typeof(ZenlavoDateConverter))]
        public Zenlavo.Model.Types.Date ContainerEndDate        { get; set; }
        /// <summary>
        /// Notes has no length or content handling here; whatever string the payload holds,
        /// including null, passes through to the model.
        /// </summary>
        [JsonProperty]
        public string        Notes                          { get; set; }
        [JsonProperty]
        public string        UserName                       { get; set; }
        [JsonProperty]
        public bool          ImportExport                   { get; set; }
        [JsonProperty]
        [JsonConverter(typeof(ZenlavoDateConverter))]
        public Zenlavo.Model.Types.Date DateCreated             { get; set; }
        [JsonProperty]
        public string        InsertedBy                     { get; set; }
        /// <summary>
        /// As a DateTime?, this accepts a JSON null or a missing key and leaves null. Any string
        /// Json.NET can parse as a date fills it.
        /// </summary>
        [JsonProperty]
        public DateTime?     InsertedDateTime               { get; set; }
        [JsonProperty]
        public string        LastChangedBy                  { get; set; }
        [JsonProperty]
        public DateTime?     LastChangedDateTime            { get; set; }
        /// <summary>
        /// A float? carries single precision. A JSON number with more significant digits than a
        /// float holds is rounded when read into this property.
        /// </summary>
        [JsonProperty]
        public float?        ItemThickness                  { get; set; }
        [JsonProperty]
        public double RecoveryFee                           { get; set; }

        /// <summary>
        /// The color-level conversion factors are separate from BuyConversion and SellConversion
        /// above. Each pair is copied independently in both directions.
        /// </summary>
        [JsonProperty]
        public double BuyConversionColor { get; set; }
        [JsonProperty]
        public double SellConversionColor { get; set; }
        #endregion

        #region Methods
        /// <summary>
        /// Builds the domain object for this record. It first asks Product_ImpExp.Get for the
        /// record with this Seqnum and falls back to a new instance when Get returns null. It then
        /// assigns every property from this object onto it. The result matches this object in full,
        /// so a partial payload acts as a full replacement, not a patch. For example, JSON holding
        /// only Seqnum 7 and Price1 10 gives a model whose ProductCode is "" and whose other prices
        /// are 0.0, whatever record 7 held before.
        /// </summary>
        public Zenlavo.Model.Common.Product_ImpExp GenerateModel()
        {
            // The lookup runs for every Seqnum, including the default 0 of a payload that left it
            // out. What comes back for 0 is up to Get.
            Zenlavo.Model.Common.Product_ImpExp prod = Zenlavo.Model.Common.Product_ImpExp.Get( this.Seqnum );

            // A null from Get is the "not found" case. A new model is made instead, so the method
            // never returns null.
            if ( prod == null )
            {
                prod = new Zenlavo.Model.Common.Product_ImpExp();
            }

            // Seqnum is written back even when the record was found by that same value. On a new
            // instance, this is the step that gives it the payload's Seqnum.
            prod.Seqnum = this.Seqnum;
            prod.Tag = this.Tag;
            prod.GroupingSeqNum = this.GroupingSeqNum;
            prod.ProductSeqNum = this.ProductSeqNum;
            prod.ColorSeqNum = this.ColorSeqNum;
            prod.ProductCode = this.ProductCode;
            prod.Manufacturer = this.Manufacturer;
            prod.Supplier = this.Supplier;
            prod.PrivLabelCo = this.PrivLabelCo;
            prod.Supplier_Style = this.Supplier_Style;
            prod.Private_Style = this.Private_Style;
            prod.Style_ItemNum = this.Style_ItemNum;
            prod.PrivStyleNum = this.PrivStyleNum;
            prod.Units = this.Units;
            prod.SerialNo = this.SerialNo;
            prod.PrivSerialNo = this.PrivSerialNo;
            prod.Collection = this.Collection;
            prod.Private_Collection = this.Private_Collection;
            prod.FOBPoint = this.FOBPoint;
            prod.Store = this.Store;
            prod.FiberManf = this.FiberManf;
            prod.SampleType = this.SampleType;
            prod.Quality = this.Quality;
            prod.Warranty = this.Warranty;
            prod.ToxicityNum = this.ToxicityNum;
            prod.FHANum = this.FHANum;
            prod.User_Field = this.User_Field;
            prod.ShippingWeight = this.ShippingWeight;
            prod.ShippingUOM = this.ShippingUOM;
            // Date properties go across as they are. Any reshaping of dates happened earlier, when
            // ZenlavoDateConverter read the payload.
            prod.ProductInActiveDate = this.ProductInActiveDate;
            prod.RollLength = this.RollLength;
            prod.RollWidth = this.RollWidth;
            prod.Backing = this.Backing;
            prod.PileHeight = this.PileHeight;
            prod.Weight = this.Weight;
            prod.StyleType = this.StyleType;
            prod.FiberType = this.FiberType;
            prod.AdhesiveType = this.AdhesiveType;
            prod.SeamSealer = this.SeamSealer;
            prod.ItemLength_RollMin = this.ItemLength_RollMin;
            prod.ItemWidth = this.ItemWidth;
            prod.BuyConversion = this.BuyConversion;
            prod.SellConversion = this.SellConversion;
            prod.PriceCode = this.PriceCode;
            prod.Species = this.Species;
            prod.CountryofOrigin = this.CountryofOrigin;
            prod.Construction = this.Construction;
            prod.Roll_ItemCost = this.Roll_ItemCost;
            prod.Roll_ItemStartDate = this.Roll_ItemStartDate;
            prod.Roll_ItemEndDate = this.Roll_ItemEndDate;
            prod.CutCost = this.CutCost;
            prod.CutStartDate = this.CutStartDate;
            prod.CutEndDate = this.CutEndDate;
            prod.PadCost = this.PadCost;
            prod.ContractInstallation = this.ContractInstallation;
            prod.RetailInstallation = this.RetailInstallation;
            prod.FreightFactor = this.FreightFactor;
            prod.SpecialRoll_ItemCost = this.SpecialRoll_ItemCost;
            prod.SpecialCutCost = this.SpecialCutCost;
            prod.PurchaseRebate = this.PurchaseRebate;
            prod.AdvertisingRebate = this.AdvertisingRebate;
            prod.Load = this.Load;
            prod.LoadPercent = this.LoadPercent;
            prod.SRP = this.SRP;
            prod.Price1 = this.Price1;
            prod.Price2 = this.Price2;
            prod.Price3 = this.Price3;
            prod.Price4 = this.Price4;
            prod.Price5 = this.Price5;
            prod.Price6 = this.Price6;
            prod.Price7 = this.Price7;
            prod.Price8 = this.Price8;
            prod.Price9 = this.Price9;
            prod.Price10 = this.Price10;
            prod.Price11 = this.Price11;
            prod.Price12 = this.Price12;
            prod.Color = this.Color;
            prod.PrivateColor = this.PrivateColor;
            prod.ColorNum = this.ColorNum;
            prod.PrivColorNum = this.PrivColorNum;
            prod.ColorCategory = this.ColorCategory;
            prod.InActiveColorDate = this.InActiveColorDate;
            prod.ReOrderLevel = this.ReOrderLevel;
            prod.ReOrderQty = this.ReOrderQty;
            prod.MeasureProduct = this.MeasureProduct;
            prod.EstimatingUnit = this.EstimatingUnit;
            prod.PatternLength = this.PatternLength;
            prod.PatternWidth = this.PatternWidth;
            prod.PatternDrop = this.PatternDrop;
            prod.CutGap = this.CutGap;
            prod.CutSquare = this.CutSquare;
            prod.CutGapType = this.CutGapType;
            prod.Tseams = this.Tseams;
            prod.SeamWidth = this.SeamWidth;
            prod.WasteFactor = this.WasteFactor;
            prod.ActualWidth = this.ActualWidth;
            prod.ActualLength = this.ActualLength;
            prod.NHMSProduct = this.NHMSProduct;
            prod.QtyPerCarton = this.QtyPerCarton;
            prod.UnitCostPerCarton = this.UnitCostPerCarton;
            prod.CartonStartDate = this.CartonStartDate;
            prod.CartonEndDate = this.CartonEndDate;
            prod.QtyPerPallet = this.QtyPerPallet;
            prod.UnitCostPerPallet = this.UnitCostPerPallet;
            prod.PalletStartDate = this.PalletStartDate;
            prod.PalletEndDate = this.PalletEndDate;
            prod.QtyPerTruck = this.QtyPerTruck;
            prod.UnitCostPerTruck = this.UnitCostPerTruck;
            prod.TruckStartDate = this.TruckStartDate;
            prod.TruckEndDate = this.TruckEndDate;
            prod.QtyPerContainer = this.QtyPerContainer;
            prod.UnitCostPerContainer = this.UnitCostPerContainer;
            prod.ContainerStartDate = this.ContainerStartDate;
            prod.ContainerEndDate = this.ContainerEndDate;
            prod.Notes = this.Notes;
            prod.UserName = this.UserName;
            prod.ImportExport = this.ImportExport;
            prod.DateCreated = this.DateCreated;
            prod.InsertedBy = this.InsertedBy;
            prod.InsertedDateTime = this.InsertedDateTime;
            prod.LastChangedBy = this.LastChangedBy;
            prod.LastChangedDateTime = this.LastChangedDateTime;
            // ItemThickness carries null across unchanged, so a payload without it clears the
            // value on a loaded record.
            prod.ItemThickness = this.ItemThickness;
            prod.RecoveryFee = this.RecoveryFee;
            // The color conversions are taken from BuyConversionColor and SellConversionColor.
            prod.BuyConversionColor = this.BuyConversionColor;
            prod.SellConversionColor = this.SellConversionColor;

            // No save is called here. The caller receives the populated object and decides whether
            // and how to store it.
            return prod;
        }

        /// <summary>
        /// Returns only the type name and no field values, so two different records print the same
        /// way in logs or a debugger.
        /// </summary>
        public override string ToString()
        {
            return "Product_ImpExpJsonModel";
        }

        /// <summary>
        /// Equality rests on Seqnum alone. Two instances with different prices but the same Seqnum
        /// are equal, and two new records that both still have Seqnum 0 are also equal. This
        /// affects List.Contains, Distinct and dictionary keys. The "is" test also accepts
        /// instances of any derived type.
        /// </summary>
        public override bool Equals( object obj )
        {
            return ( obj != null && obj is Product_ImpExpJsonModel && ( (Product_ImpExpJsonModel)obj ).Seqnum == Seqnum );
        }

        /// <summary>
        /// The hash uses the same single field as Equals, so equal instances always hash alike.
        /// Changing Seqnum after adding an instance to a HashSet or Dictionary leaves it filed
        /// under the old hash.
        /// </summary>
        public override int GetHashCode()
        {
            return Seqnum.GetHashCode();
        }


        /// <summary>
        /// Maps a list of models to JSON objects, one for one and in the same order. A null list
        /// gives an empty list rather than null, so callers can serialise the result without a null
        /// check.
        /// </summary>
        public static List<Product_ImpExpJsonModel> ToJsonModel( List<Zenlavo.Model.Common.Product_ImpExp> models )
        {
            List<Product_ImpExpJsonModel> items = new List<Product_ImpExpJsonModel>();
            if ( models != null )
            {
                foreach ( Zenlavo.Model.Common.Product_ImpExp model in models )
                {
                    // A null element in the list does not throw. The constructor's null guard
                    // turns it into a default-filled entry with Seqnum 0.
                    items.Add( new Product_ImpExpJsonModel( model ) );
                }
            }
            // A new list is returned on every call. Changing it does not touch the input list.
            return items;
        }


        #endregion Methods
    }
}
