/*
 * Moves one window-type record between the application model UWindowType and JSON. The copy
 * constructor and ToJsonModel fill instances from models, and Newtonsoft.Json builds them through
 * the private constructor and the property setters. GenerateModel writes every value back onto the
 * model returned by UWindowType.Get for WindowTypeID, or onto a new one. Equals and GetHashCode
 * use only WindowTypeID. Each of the 57 properties, whether text, double, int or bool, appears in
 * the defaults, the copy constructor, the declarations and GenerateModel, and all four must be
 * edited together.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;

namespace Zenlavo.JsonModel.Common
{
    /// <summary>
    /// This class represents the json data model for UWindowType
    /// </summary>
    [ JsonObject ]
    public class UWindowTypeJsonModel
    {
        /// <summary>
        /// this constructor is used by Json deserialization only
        /// </summary>
        [JsonConstructor]
        private UWindowTypeJsonModel()
        {
            // [JsonConstructor] lets Newtonsoft.Json use this private constructor and then set
            // only the keys present in the JSON. Any missing key keeps the value set here: "" for
            // text, 0 for doubles and ints, false for flags and null for the two timestamps. The
            // public constructor chains here, so a null source model ends with exactly these
            // values.
            WindowTypeID = 0;
            ZENLAVOProductCode = "";
            Manufacture = "";
            Supplier = "";
            PrivateSupplier = "";
            Style = "";
            PrivateStyle = "";
            Multiplier = 0;
            WindowSFCost = 0;
            WindowLFCost = 0;
            LaborCost = 0;
            ZENLAVOLaborCostID = 0;
            LaborSFCost = 0;
            ZENLAVOLaborSFCostID = 0;
            LaborLFCost = 0;
            ZENLAVOLaborLFCostID = 0;
            // The flags default to false, so JSON that leaves out MinWidth, for example, yields
            // false, and GenerateModel then writes false to the model.
            MinWidth = false;
            MinLength = false;
            MaxWidth = false;
            MaxLength = false;
            NoGrid = false;
            AddCosts = false;
            // W1 through W25 are 25 separate bool properties with no array or loop. Each one needs
            // its own line here, in the copy constructor and in GenerateModel.
            W1 = false;
            W2 = false;
            W3 = false;
            W4 = false;
            W5 = false;
            W6 = false;
            W7 = false;
            W8 = false;
            W9 = false;
            W10 = false;
            W11 = false;
            W12 = false;
            W13 = false;
            W14 = false;
            W15 = false;
            W16 = false;
            W17 = false;
            W18 = false;
            W19 = false;
            W20 = false;
            W21 = false;
            W22 = false;
            W23 = false;
            W24 = false;
            W25 = false;
            ZENLAVOProductID = 0;
            AddtlCostPerWin = 0;
            LaborPC = "";
            LaborSFPC = "";
            LaborLFPC = "";
            Unused = "";
            InsertedBy = "";
            InsertedDateTime = null;
            LastChangedBy = "";
            LastChangedDateTime = null;
        }

        public UWindowTypeJsonModel ( Zenlavo.Model.Common.UWindowType uwindowtype ) : this()
        {
            // A null source is accepted: the copy is skipped and every property keeps its default
            // from this(), including WindowTypeID 0. ToJsonModel depends on this for null list
            // entries.
            if ( uwindowtype != null )
            {
                // These are plain assignments, so a null string on the model replaces the ""
                // default and is serialized as null rather than "".
                this.WindowTypeID = uwindowtype.WindowTypeID;
                this.ZENLAVOProductCode = uwindowtype.ZENLAVOProductCode;
                this.Manufacture = uwindowtype.Manufacture;
                this.Supplier = uwindowtype.Supplier;
                this.PrivateSupplier = uwindowtype.PrivateSupplier;
                this.Style = uwindowtype.Style;
                this.PrivateStyle = uwindowtype.PrivateStyle;
                this.Multiplier = uwindowtype.Multiplier;
                this.WindowSFCost = uwindowtype.WindowSFCost;
                this.WindowLFCost = uwindowtype.WindowLFCost;
                this.LaborCost = uwindowtype.LaborCost;
                // Each labour cost value travels next to its own ZENLAVO id field: LaborCost,
                // LaborSFCost and LaborLFCost each have one. Keep each pair together when editing.
                this.ZENLAVOLaborCostID = uwindowtype.ZENLAVOLaborCostID;
                this.LaborSFCost = uwindowtype.LaborSFCost;
                this.ZENLAVOLaborSFCostID = uwindowtype.ZENLAVOLaborSFCostID;
                this.LaborLFCost = uwindowtype.LaborLFCost;
                this.ZENLAVOLaborLFCostID = uwindowtype.ZENLAVOLaborLFCostID;
                this.MinWidth = uwindowtype.MinWidth;
                this.MinLength = uwindowtype.MinLength;
                this.MaxWidth = uwindowtype.MaxWidth;
                this.MaxLength = uwindowtype.MaxLength;
                this.NoGrid = uwindowtype.NoGrid;
                this.AddCosts = uwindowtype.AddCosts;
                this.W1 = uwindowtype.W1;
                this.W2 = uwindowtype.W2;
                this.W3 = uwindowtype.W3;
                this.W4 = uwindowtype.W4;
                this.W5 = uwindowtype.W5;
                this.W6 = uwindowtype.W6;
                this.W7 = uwindowtype.W7;
                this.W8 = uwindowtype.W8;
                this.W9 = uwindowtype.W9;
                this.W10 = uwindowtype.W10;
                this.W11 = uwindowtype.W11;
                this.W12 = uwindowtype.W12;
                this.W13 = uwindowtype.W13;
                this.W14 = uwindowtype.W14;
                this.W15 = uwindowtype.W15;
                this.W16 = uwindowtype.W16;
                this.W17 = uwindowtype.W17;
                this.W18 = uwindowtype.W18;
                this.W19 = uwindowtype.W19;
                this.W20 = uwindowtype.W20;
                this.W21 = uwindowtype.W21;
                this.W22 = uwindowtype.W22;
                this.W23 = uwindowtype.W23;
                this.W24 = uwindowtype.W24;
                this.W25 = uwindowtype.W25;
                this.ZENLAVOProductID = uwindowtype.ZENLAVOProductID;
                this.AddtlCostPerWin = uwindowtype.AddtlCostPerWin;
                this.LaborPC = uwindowtype.LaborPC;
                this.LaborSFPC = uwindowtype.LaborSFPC;
                this.LaborLFPC = uwindowtype.LaborLFPC;
                this.Unused = uwindowtype.Unused;
                this.InsertedBy = uwindowtype.InsertedBy;
                this.InsertedDateTime = uwindowtype.InsertedDateTime;
                this.LastChangedBy = uwindowtype.LastChangedBy;
                this.LastChangedDateTime = uwindowtype.LastChangedDateTime;
            }
        }

        /// <summary>
        /// This is the key property: Equals and GetHashCode compare only this value, and
        /// GenerateModel passes it to UWindowType.Get.
        /// </summary>
        [ JsonProperty ]
        public int WindowTypeID { get; set; }


        /// <summary>
        /// The text code here and the int ZENLAVOProductID further down are copied independently;
        /// nothing in this class keeps them consistent.
        /// </summary>
        [ JsonProperty ]
        public string ZENLAVOProductCode { get; set; }


        [ JsonProperty ]
        public string Manufacture { get; set; }


        [ JsonProperty ]
        public string Supplier { get; set; }


        [ JsonProperty ]
        public string PrivateSupplier { get; set; }


        [ JsonProperty ]
        public string Style { get; set; }


        [ JsonProperty ]
        public string PrivateStyle { get; set; }


        /// <summary>
        /// Multiplier and the cost doubles are copied as they are; no arithmetic or range check is
        /// done in this class.
        /// </summary>
        [ JsonProperty ]
        public Double Multiplier { get; set; }


        [ JsonProperty ]
        public Double WindowSFCost { get; set; }


        [ JsonProperty ]
        public Double WindowLFCost { get; set; }


        [ JsonProperty ]
        public Double LaborCost { get; set; }


        [ JsonProperty ]
        public int ZENLAVOLaborCostID { get; set; }


        [ JsonProperty ]
        public Double LaborSFCost { get; set; }


        [ JsonProperty ]
        public int ZENLAVOLaborSFCostID { get; set; }


        [ JsonProperty ]
        public Double LaborLFCost { get; set; }


        [ JsonProperty ]
        public int ZENLAVOLaborLFCostID { get; set; }


        /// <summary>
        /// These four are bool flags, not measurements; the class carries no width or length
        /// values.
        /// </summary>
        [ JsonProperty ]
        public bool MinWidth { get; set; }


        [ JsonProperty ]
        public bool MinLength { get; set; }


        [ JsonProperty ]
        public bool MaxWidth { get; set; }


        [ JsonProperty ]
        public bool MaxLength { get; set; }


        [ JsonProperty ]
        public bool NoGrid { get; set; }


        [ JsonProperty ]
        public bool AddCosts { get; set; }


        [ JsonProperty ]
        public bool W1 { get; set; }


        [ JsonProperty ]
        public bool W2 { get; set; }


        [ JsonProperty ]
        public bool W3 { get; set; }


        [ JsonProperty ]
        public bool W4 { get; set; }


        [ JsonProperty ]
        public bool W5 { get; set; }


        [ JsonProperty ]
        public bool W6 { get; set; }


        [ JsonProperty ]
        public bool W7 { get; set; }


        [ JsonProperty ]
        public bool W8 { get; set; }


        [ JsonProperty ]
        public bool W9 { get; set; }


        [ JsonProperty ]
        public bool W10 { get; set; }


        [ JsonProperty ]
        public bool W11 { get; set; }


        [ JsonProperty ]
        public bool W12 { get; set; }


        [ JsonProperty ]
        public bool W13 { get; set; }


        [ JsonProperty ]
        public bool W14 { get; set; }


        [ JsonProperty ]
        public bool W15 { get; set; }


        [ JsonProperty ]
        public bool W16 { get; set; }


        [ JsonProperty ]
        public bool W17 { get; set; }


        [ JsonProperty ]
        public bool W18 { get; set; }


        [ JsonProperty ]
        public bool W19 { get; set; }


        [ JsonProperty ]
        public bool W20 { get; set; }


        [ JsonProperty ]
        public bool W21 { get; set; }


        [ JsonProperty ]
        public bool W22 { get; set; }


        [ JsonProperty ]
        public bool W23 { get; set; }


        [ JsonProperty ]
        public bool W24 { get; set; }


        [ JsonProperty ]
        public bool W25 { get; set; }


        [ JsonProperty ]
        public int ZENLAVOProductID { get; set; }


        [ JsonProperty ]
        public Double AddtlCostPerWin { get; set; }


        /// <summary>
        /// The three PC strings default to "" and pass through unparsed in both directions.
        /// </summary>
        [ JsonProperty ]
        public string LaborPC { get; set; }


        [ JsonProperty ]
        public string LaborSFPC { get; set; }


        [ JsonProperty ]
        public string LaborLFPC { get; set; }


        [ JsonProperty ]
        public string Unused { get; set; }


        [ JsonProperty ]
        public string InsertedBy { get; set; }


        [ JsonProperty ]
        public Nullable < DateTime > InsertedDateTime { get; set; }


        [ JsonProperty ]
        public string LastChangedBy { get; set; }


        [ JsonProperty ]
        public Nullable<DateTime> LastChangedDateTime { get; set; }


        /// <summary>
        /// Every property is written back, not only those present in the JSON. For example, JSON
        /// {"WindowTypeID":5,"Style":"X"} gives Style "X" on the model from Get(5). It also writes
        /// "" to the other text fields, 0 to all numbers including the three labour id fields,
        /// false to all 31 flags and null to both timestamps.
        /// </summary>
        public Zenlavo.Model.Common.UWindowType GenerateModel()
        {
            Zenlavo.Model.Common.UWindowType uwindowtypes = Zenlavo.Model.Common.UWindowType.Get(WindowTypeID);

            // When Get returns null a new model is used, and the next line gives it this
            // instance's id, which is 0 if the JSON had none.
            if (uwindowtypes == null)
            {
                uwindowtypes = new Zenlavo.Model.Common.UWindowType();
            }
            uwindowtypes.WindowTypeID = WindowTypeID;
            uwindowtypes.ZENLAVOProductCode = ZENLAVOProductCode;
            uwindowtypes.Manufacture = Manufacture;
            uwindowtypes.Supplier = Supplier;
            uwindowtypes.PrivateSupplier = PrivateSupplier;
            uwindowtypes.Style = Style;
            uwindowtypes.PrivateStyle = PrivateStyle;
            uwindowtypes.Multiplier = Multiplier;
            uwindowtypes.WindowSFCost = WindowSFCost;
            uwindowtypes.WindowLFCost = WindowLFCost;
            uwindowtypes.LaborCost = LaborCost;
            // The labour id fields are copied alongside their costs, so each cost and its id
            // always come from the same JSON object.
            uwindowtypes.ZENLAVOLaborCostID = ZENLAVOLaborCostID;
            uwindowtypes.LaborSFCost = LaborSFCost;
            uwindowtypes.ZENLAVOLaborSFCostID = ZENLAVOLaborSFCostID;
            uwindowtypes.LaborLFCost = LaborLFCost;
            uwindowtypes.ZENLAVOLaborLFCostID = ZENLAVOLaborLFCostID;
            uwindowtypes.MinWidth = MinWidth;
            uwindowtypes.MinLength = MinLength;
            uwindowtypes.MaxWidth = MaxWidth;
            uwindowtypes.MaxLength = MaxLength;
            uwindowtypes.NoGrid = NoGrid;
            uwindowtypes.AddCosts = AddCosts;
            uwindowtypes.W1 = W1;
            uwindowtypes.W2 = W2;
            uwindowtypes.W3 = W3;
            uwindowtypes.W4 = W4;
            uwindowtypes.W5 = W5;
            uwindowtypes.W6 = W6;
            uwindowtypes.W7 = W7;
            uwindowtypes.W8 = W8;
            uwindowtypes.W9 = W9;
            uwindowtypes.W10 = W10;
            uwindowtypes.W11 = W11;
            uwindowtypes.W12 = W12;
            uwindowtypes.W13 = W13;
            uwindowtypes.W14 = W14;
            uwindowtypes.W15 = W15;
            uwindowtypes.W16 = W16;
            uwindowtypes.W17 = W17;
            uwindowtypes.W18 = W18;
            uwindowtypes.W19 = W19;
            uwindowtypes.W20 = W20;
            uwindowtypes.W21 = W21;
            uwindowtypes.W22 = W22;
            uwindowtypes.W23 = W23;
            uwindowtypes.W24 = W24;
            uwindowtypes.W25 = W25;
            uwindowtypes.ZENLAVOProductID = ZENLAVOProductID;
            uwindowtypes.AddtlCostPerWin = AddtlCostPerWin;
            uwindowtypes.LaborPC = LaborPC;
            uwindowtypes.LaborSFPC = LaborSFPC;
            uwindowtypes.LaborLFPC = LaborLFPC;
            uwindowtypes.Unused = Unused;
            // The audit fields come from the JSON too, so values already on the fetched model are
            // replaced rather than kept.
            uwindowtypes.InsertedBy = InsertedBy;
            uwindowtypes.InsertedDateTime = InsertedDateTime;
            uwindowtypes.LastChangedBy = LastChangedBy;
            uwindowtypes.LastChangedDateTime = LastChangedDateTime;

            return uwindowtypes;
        }

        /// <summary>
        /// output readable string, override the base class ToString() method
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            // Returns a fixed type name with no field values, so two instances print the same.
            return "UWindowTypeJsonModel";
        }

        /// <summary>
        /// check if the obj equals to the current object
        /// </summary>
        /// <returns></returns>
        public override bool Equals ( object obj )
        {
            // Equality depends only on WindowTypeID. For example, two instances with id 5 but
            // different Style and flag values compare equal.
            return obj != null && obj is UWindowTypeJsonModel && ( ( UWindowTypeJsonModel ) obj).WindowTypeID == this.WindowTypeID;
        }

        /// <summary>
        /// override GetHashCode so it will work properly with LINQ.Distinct() method
        /// </summary>
        /// <returns></returns>
        public override int GetHashCode()
        {
            // Int32.GetHashCode returns the value itself, so id 5 hashes to 5. This matches
            // Equals, so Distinct keeps only the first instance for each id.
            return this.WindowTypeID.GetHashCode();
        }


        /// <summary>
        /// helper method to convert server model data list to client json model data list.
        /// In the giving class, convert application model data list to client json model data list.
        /// Should be only called in this application.
        /// The returning json model data list(with all navigation data objects) will be serialized to be data transfer string object.
        /// Or the returning json model data list(without navigation data objects) will be serialized to be data transfer string object.
        /// </summary>
        /// <param name="models"></param>
        /// <returns></returns>
        public static List<UWindowTypeJsonModel> ToJsonModel ( List<Zenlavo.Model.Common.UWindowType> models )
        {
            // A new list is created on every call, so a null input gives an empty list and never
            // null.
            List<UWindowTypeJsonModel> jsonModels = new List<UWindowTypeJsonModel>();
            if ( models != null )
            {
                foreach ( Zenlavo.Model.Common.UWindowType model in models )
                {
                    // Input order and count are kept. Null elements become default instances with
                    // id 0, and these compare equal to each other.
                    jsonModels.Add(new UWindowTypeJsonModel(model));
                }
            }
            return jsonModels;
        }
    }
}
