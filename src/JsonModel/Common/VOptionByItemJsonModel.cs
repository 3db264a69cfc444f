/*
 * Carries one VOptionByItem record in and out of JSON by mirroring its properties one for one. The
 * public constructor copies a model into this shape for serialization, and ToJsonModel does the
 * same for a whole list. In the other direction, Json.NET builds an instance through the private
 * constructor, and GenerateModel then writes every value onto a model. That model is either the
 * one returned by VOptionByItem.Get for the same OptionByItemID or a new one. Identity for Equals
 * and GetHashCode rests on OptionByItemID alone, so a new property must be added in the
 * constructor defaults, both copy blocks and the property list.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;

namespace Zenlavo.JsonModel.Common
{
    /// <summary>
    /// With a bare JsonObject attribute Json.NET uses its default opt-out member handling, so the
    /// explicit JsonProperty tags below serialize every public property under its own C# name.
    /// Renaming a property therefore changes the JSON key that clients must send and read.
    /// </summary>
    [JsonObject]
    public class VOptionByItemJsonModel
    {
        /// <summary>
        /// Json.NET calls this constructor when deserializing, even though it is private. It runs
        /// before any JSON values are applied, so every property missing from the incoming JSON
        /// keeps the default set here. Code outside the class can only create instances from a
        /// model.
        /// </summary>
        [JsonConstructor]
        private VOptionByItemJsonModel()
        {
            // Identifier defaults are 0. GenerateModel passes OptionByItemID straight to
            // VOptionByItem.Get, so JSON that omits the ID looks up 0.
            OptionByItemID = 0;
            ItemID = 0;
            PlanID = 0;
            // Strings start as empty rather than null, so a fresh or partly filled instance
            // serializes these keys as "" unless JSON or a model supplies something else.
            Option = "";
            Item = "";
            StandardCategory = "";
            Print = false;
            ProjectID = 0;
            OptionCategoryID = 0;
            // All numbered and lettered OBI slots are doubles that default to 0. A slot that is
            // absent from the JSON arrives in GenerateModel as 0, not as "unchanged".
            OBISTD = 0;
            OBIA = 0;
            OBI1 = 0;
            OBI2 = 0;
            OBI3 = 0;
            OBI4 = 0;
            OBI5 = 0;
            OBI6 = 0;
            OBI7 = 0;
            OBI8 = 0;
            OBI9 = 0;
            OBI10 = 0;
            OBI11 = 0;
            OBI12 = 0;
            OBI13 = 0;
            OBI14 = 0;
            OBI15 = 0;
            OBI16 = 0;
            OBI17 = 0;
            OBI18 = 0;
            OBI19 = 0;
            OBI20 = 0;
            OBI21 = 0;
            OBI22 = 0;
            OBI23 = 0;
            OBI24 = 0;
            OBI25 = 0;
            OBI26 = 0;
            OBI27 = 0;
            OBI28 = 0;
            OBI29 = 0;
            OBI30 = 0;
            // Every boolean flag defaults to false. This covers the diag flags, OBIDdctStd and the
            // P-suffixed companions of each OBI slot, so a missing flag comes through as false.
            PrintDiag = false;
            OBIDdctStd = false;
            OBISTDP = false;
            OBIAP = false;
            OBI1P = false;
            OBI2P = false;
            OBI3P = false;
            OBI4P = false;
            OBI5P = false;
            OBI6P = false;
            OBI7P = false;
            OBI8P = false;
            OBI9P = false;
            OBI10P = false;
            OBI11P = false;
            OBI12P = false;
            OBI13P = false;
            OBI14P = false;
            OBI15P = false;
            OBI16P = false;
            OBI17P = false;
            OBI18P = false;
            OBI19P = false;
            OBI20P = false;
            OBI21P = false;
            OBI22P = false;
            OBI23P = false;
            OBI24P = false;
            OBI25P = false;
            OBI26P = false;
            OBI27P = false;
            OBI28P = false;
            OBI29P = false;
            OBI30P = false;
            // UnusedString is carried through both copy blocks like any other property, so it
            // still round-trips in the JSON.
            UnusedString = "";
            // The ten TU values are doubles with the same 0 default as the OBI slots.
            TU1 = 0;
            TU2 = 0;
            TU3 = 0;
            TU4 = 0;
            TU5 = 0;
            TU6 = 0;
            TU7 = 0;
            TU8 = 0;
            TU9 = 0;
            TU10 = 0;
            // The ten PrintPattern flags and their Diag variants all start false, one pair per
            // number from 1 to 10.
            PrintPattern1 = false;
            PrintPattern2 = false;
            PrintPattern3 = false;
            PrintPattern4 = false;
            PrintPattern5 = false;
            PrintPattern6 = false;
            PrintPattern7 = false;
            PrintPattern8 = false;
            PrintPattern9 = false;
            PrintPattern10 = false;
            PrintPattern1Diag = false;
            PrintPattern2Diag = false;
            PrintPattern3Diag = false;
            PrintPattern4Diag = false;
            PrintPattern5Diag = false;
            PrintPattern6Diag = false;
            PrintPattern7Diag = false;
            PrintPattern8Diag = false;
            PrintPattern9Diag = false;
            PrintPattern10Diag = false;
            // The audit names default to "" but the timestamps default to null. A new instance
            // therefore serializes InsertedDateTime and LastChangedDateTime as JSON null, not as
            // DateTime.MinValue.
            InsertedBy = "";
            InsertedDateTime = null;
            LastChangedBy = "";
            LastChangedDateTime = null;
        }

        /// <summary>
        /// Chaining to this() sets every default before the copy runs. When voptionbyitem is null,
        /// the result is an instance with only those defaults, not an exception. ToJsonModel relies
        /// on this for null list elements.
        /// </summary>
        public VOptionByItemJsonModel(Zenlavo.Model.Common.VOptionByItem voptionbyitem) : this()
        {
            // Only this null check guards the copy. Inside it every property is read from the
            // model, so any null the model holds is copied as is and replaces the "" default.
            if (voptionbyitem != null) {
                // The copy order follows the property declarations. Keeping it in step with
                // GenerateModel and the defaults block makes a skipped property easy to spot when
                // adding one.
                OptionByItemID = voptionbyitem.OptionByItemID;
                ItemID = voptionbyitem.ItemID;
                PlanID = voptionbyitem.PlanID;
                // Strings are copied by reference. .NET strings are immutable, so later changes to
                // the model cannot alter the text held here.
                Option = voptionbyitem.Option;
                Item = voptionbyitem.Item;
                StandardCategory = voptionbyitem.StandardCategory;
                Print = voptionbyitem.Print;
                ProjectID = voptionbyitem.ProjectID;
                OptionCategoryID = voptionbyitem.OptionCategoryID;
                OBISTD = voptionbyitem.OBISTD;
                OBIA = voptionbyitem.OBIA;
                OBI1 = voptionbyitem.OBI1;
                OBI2 = voptionbyitem.OBI2;
                OBI3 = voptionbyitem.OBI3;
                OBI4 = voptionbyitem.OBI4;
                OBI5 = voptionbyitem.OBI5;
                OBI6 = voptionbyitem.OBI6;
                OBI7 = voptionbyitem.OBI7;
                OBI8 = voptionbyitem.OBI8;
                OBI9 = voptionbyitem.OBI9;
                OBI10 = voptionbyitem.OBI10;
                OBI11 = voptionbyitem.OBI11;
                OBI12 = voptionbyitem.OBI12;
                OBI13 = voptionbyitem.OBI13;
                OBI14 = voptionbyitem.OBI14;
                OBI15 = voptionbyitem.OBI15;
                OBI16 = voptionbyitem.OBI16;
                OBI17 = voptionbyitem.OBI17;
                OBI18 = voptionbyitem.OBI18;
                OBI19 = voptionbyitem.OBI19;
                OBI20 = voptionbyitem.OBI20;
                OBI21 = voptionbyitem.OBI21;
                OBI22 = voptionbyitem.OBI22;
                OBI23 = voptionbyitem.OBI23;
                OBI24 = voptionbyitem.OBI24;
                OBI25 = voptionbyitem.OBI25;
                OBI26 = voptionbyitem.OBI26;
                OBI27 = voptionbyitem.OBI27;
                OBI28 = voptionbyitem.OBI28;
                OBI29 = voptionbyitem.OBI29;
                OBI30 = voptionbyitem.OBI30;
                // The bool flags follow the doubles. Each OBI slot with a P suffix has its own
                // flag, for 32 flags in all: OBISTDP, OBIAP and OBI1P to OBI30P.
                PrintDiag = voptionbyitem.PrintDiag;
                OBIDdctStd = voptionbyitem.OBIDdctStd;
                OBISTDP = voptionbyitem.OBISTDP;
                OBIAP = voptionbyitem.OBIAP;
                OBI1P = voptionbyitem.OBI1P;
                OBI2P = voptionbyitem.OBI2P;
                OBI3P = voptionbyitem.OBI3P;
                OBI4P = voptionbyitem.OBI4P;
                OBI5P = voptionbyitem.OBI5P;
                OBI6P = voptionbyitem.OBI6P;
                OBI7P = voptionbyitem.OBI7P;
                OBI8P = voptionbyitem.OBI8P;
                OBI9P = voptionbyitem.OBI9P;
                OBI10P = voptionbyitem.OBI10P;
                OBI11P = voptionbyitem.OBI11P;
                OBI12P = voptionbyitem.OBI12P;
                OBI13P = voptionbyitem.OBI13P;
                OBI14P = voptionbyitem.OBI14P;
                OBI15P = voptionbyitem.OBI15P;
                OBI16P = voptionbyitem.OBI16P;
                OBI17P = voptionbyitem.OBI17P;
                OBI18P = voptionbyitem.OBI18P;
                OBI19P = voptionbyitem.OBI19P;
                OBI20P = voptionbyitem.OBI20P;
                OBI21P = voptionbyitem.OBI21P;
                OBI22P = voptionbyitem.OBI22P;
                OBI23P = voptionbyitem.OBI23P;
                OBI24P = voptionbyitem.OBI24P;
                OBI25P = voptionbyitem.OBI25P;
                OBI26P = voptionbyitem.OBI26P;
                OBI27P = voptionbyitem.OBI27P;
                OBI28P = voptionbyitem.OBI28P;
                OBI29P = voptionbyitem.OBI29P;
                OBI30P = voptionbyitem.OBI30P;
                UnusedString = voptionbyitem.UnusedString;
                TU1 = voptionbyitem.TU1;
                TU2 = voptionbyitem.TU2;
                TU3 = voptionbyitem.TU3;
                TU4 = voptionbyitem.TU4;
                TU5 = voptionbyitem.TU5;
                TU6 = voptionbyitem.TU6;
                TU7 = voptionbyitem.TU7;
                TU8 = voptionbyitem.TU8;
                TU9 = voptionbyitem.TU9;
                TU10 = voptionbyitem.TU10;
                PrintPattern1 = voptionbyitem.PrintPattern1;
                PrintPattern2 = voptionbyitem.PrintPattern2;
                PrintPattern3 = voptionbyitem.PrintPattern3;
                PrintPattern4 = voptionbyitem.PrintPattern4;
                PrintPattern5 = voptionbyitem.PrintPattern5;
                PrintPattern6 = voptionbyitem.PrintPattern6;
                PrintPattern7 = voptionbyitem.PrintPattern7;
                PrintPattern8 = voptionbyitem.PrintPattern8;
                PrintPattern9 = voptionbyitem.PrintPattern9;
                PrintPattern10 = voptionbyitem.PrintPattern10;
                PrintPattern1Diag = voptionbyitem.PrintPattern1Diag;
                PrintPattern2Diag = voptionbyitem.PrintPattern2Diag;
                PrintPattern3Diag = voptionbyitem.PrintPattern3Diag;
                PrintPattern4Diag = voptionbyitem.PrintPattern4Diag;
                PrintPattern5Diag = voptionbyitem.PrintPattern5Diag;
                PrintPattern6Diag = voptionbyitem.PrintPattern6Diag;
                PrintPattern7Diag = voptionbyitem.PrintPattern7Diag;
                PrintPattern8Diag = voptionbyitem.PrintPattern8Diag;
                PrintPattern9Diag = voptionbyitem.PrintPattern9Diag;
                PrintPattern10Diag = voptionbyitem.PrintPattern10Diag;
                // The audit fields are copied verbatim as well, so whatever the model holds for
                // who and when inserted or changed is exposed in the JSON.
                InsertedBy = voptionbyitem.InsertedBy;
                InsertedDateTime = voptionbyitem.InsertedDateTime;
                LastChangedBy = voptionbyitem.LastChangedBy;
                LastChangedDateTime = voptionbyitem.LastChangedDateTime;
            }
        }

        /// <summary>
        /// The whole identity of this object for Equals and GetHashCode rests on this ID, and
        /// GenerateModel also uses it to find the existing model.
        /// </summary>
        [JsonProperty]
        public int OptionByItemID { get; set; }
        [JsonProperty]
        public int ItemID { get; set; }
        [JsonProperty]
        public int PlanID { get; set; }
        [JsonProperty]
        public string Option { get; set; }
        [JsonProperty]
        public string Item { get; set; }
        [JsonProperty]
        public string StandardCategory { get; set; }
        [JsonProperty]
        public bool Print { get; set; }
        /// <summary>
        /// ProjectID and OptionCategoryID are plain ints with no lookup here. They travel with the
        /// record, and GenerateModel writes them onto the model without checking them.
        /// </summary>
        [JsonProperty]
        public int ProjectID { get; set; }
        [JsonProperty]
        public int OptionCategoryID { get; set; }
        /// <summary>
        /// OBISTD and OBIA come before the numbered OBI1 to OBI30 slots, giving 32 double slots in
        /// all. Every one is mirrored in both copy blocks.
        /// </summary>
        [JsonProperty]
        public double OBISTD { get; set; }
        [JsonProperty]
        public double OBIA { get; set; }
        [JsonProperty]
        public double OBI1 { get; set; }
        [JsonProperty]
        public double OBI2 { get; set; }
        [JsonProperty]
        public double OBI3 { get; set; }
        [JsonProperty]
        public double OBI4 { get; set; }
        [JsonProperty]
        public double OBI5 { get; set; }
        [JsonProperty]
        public double OBI6 { get; set; }
        [JsonProperty]
        public double OBI7 { get; set; }
        [JsonProperty]
        public double OBI8 { get; set; }
        [JsonProperty]
        public double OBI9 { get; set; }
        [JsonProperty]
        public double OBI10 { get; set; }
        [JsonProperty]
        public double OBI11 { get; set; }
        [JsonProperty]
        public double OBI12 { get; set; }
        [JsonProperty]
        public double OBI13 { get; set; }
        [JsonProperty]
        public double OBI14 { get; set; }
        [JsonProperty]
        public double OBI15 { get; set; }
        [JsonProperty]
        public double OBI16 { get; set; }
        [JsonProperty]
        public double OBI17 { get; set; }
        [JsonProperty]
        public double OBI18 { get; set; }
        [JsonProperty]
        public double OBI19 { get; set; }
        [JsonProperty]
        public double OBI20 { get; set; }
        [JsonProperty]
        public double OBI21 { get; set; }
        [JsonProperty]
        public double OBI22 { get; set; }
        [JsonProperty]
        public double OBI23 { get; set; }
        [JsonProperty]
        public double OBI24 { get; set; }
        [JsonProperty]
        public double OBI25 { get; set; }
        [JsonProperty]
        public double OBI26 { get; set; }
        [JsonProperty]
        public double OBI27 { get; set; }
        [JsonProperty]
        public double OBI28 { get; set; }
        [JsonProperty]
        public double OBI29 { get; set; }
        [JsonProperty]
        public double OBI30 { get; set; }
        /// <summary>
        /// PrintDiag and OBIDdctStd are separate flags, not part of the P-suffixed set that starts
        /// at OBISTDP.
        /// </summary>
        [JsonProperty]
        public bool PrintDiag { get; set; }
        [JsonProperty]
        public bool OBIDdctStd { get; set; }
        [JsonProperty]
        public bool OBISTDP { get; set; }
        [JsonProperty]
        public bool OBIAP { get; set; }
        [JsonProperty]
        public bool OBI1P { get; set; }
        [JsonProperty]
        public bool OBI2P { get; set; }
        [JsonProperty]
        public bool OBI3P { get; set; }
        [JsonProperty]
        public bool OBI4P { get; set; }
        [JsonProperty]
        public bool OBI5P { get; set; }
        [JsonProperty]
        public bool OBI6P { get; set; }
        [JsonProperty]
        public bool OBI7P { get; set; }
        [JsonProperty]
        public bool OBI8P { get; set; }
        [JsonProperty]
        public bool OBI9P { get; set; }
        [JsonProperty]
        public bool OBI10P { get; set; }
        [JsonProperty]
        public bool OBI11P { get; set; }
        [JsonProperty]
        public bool OBI12P { get; set; }
        [JsonProperty]
        public bool OBI13P { get; set; }
        [JsonProperty]
        public bool OBI14P { get; set; }
        [JsonProperty]
        public bool OBI15P { get; set; }
        [JsonProperty]
        public bool OBI16P { get; set; }
        [JsonProperty]
        public bool OBI17P { get; set; }
        [JsonProperty]
        public bool OBI18P { get; set; }
        [JsonProperty]
        public bool OBI19P { get; set; }
        [JsonProperty]
        public bool OBI20P { get; set; }
        [JsonProperty]
        public bool OBI21P { get; set; }
        [JsonProperty]
        public bool OBI22P { get; set; }
        [JsonProperty]
        public bool OBI23P { get; set; }
        [JsonProperty]
        public bool OBI24P { get; set; }
        [JsonProperty]
        public bool OBI25P { get; set; }
        [JsonProperty]
        public bool OBI26P { get; set; }
        [JsonProperty]
        public bool OBI27P { get; set; }
        [JsonProperty]
        public bool OBI28P { get; set; }
        [JsonProperty]
        public bool OBI29P { get; set; }
        [JsonProperty]
        public bool OBI30P { get; set; }
        /// <summary>
        /// Declared and serialized like any other property, so renaming or removing it changes the
        /// JSON contract.
        /// </summary>
        [JsonProperty]
        public string UnusedString { get; set; }
        /// <summary>
        /// TU1 to TU10 are doubles, so a JSON integer such as 5 is read as 5.0.
        /// </summary>
        [JsonProperty]
        public double TU1 { get; set; }
        [JsonProperty]
        public double TU2 { get; set; }
        [JsonProperty]
        public double TU3 { get; set; }
        [JsonProperty]
        public double TU4 { get; set; }
        [JsonProperty]
        public double TU5 { get; set; }
        [JsonProperty]
        public double TU6 { get; set; }
        [JsonProperty]
        public double TU7 { get; set; }
        [JsonProperty]
        public double TU8 { get; set; }
        [JsonProperty]
        public double TU9 { get; set; }
        [JsonProperty]
        public double TU10 { get; set; }
        /// <summary>
        /// PrintPattern1 to PrintPattern10 and PrintPattern1Diag to PrintPattern10Diag make twenty
        /// independent flags. No code here ties a pattern to its Diag partner.
        /// </summary>
        [JsonProperty]
        public bool PrintPattern1 { get; set; }
        [JsonProperty]
        public bool PrintPattern2 { get; set; }
        [JsonProperty]
        public bool PrintPattern3 { get; set; }
        [JsonProperty]
        public bool PrintPattern4 { get; set; }
        [JsonProperty]
        public bool PrintPattern5 { get; set; }
        [JsonProperty]
        public bool PrintPattern6 { get; set; }
        [JsonProperty]
        public bool PrintPattern7 { get; set; }
        [JsonProperty]
        public bool PrintPattern8 { get; set; }
        [JsonProperty]
        public bool PrintPattern9 { get; set; }
        [JsonProperty]
        public bool PrintPattern10 { get; set; }
        [JsonProperty]
        public bool PrintPattern1Diag { get; set; }
        [JsonProperty]
        public bool PrintPattern2Diag { get; set; }
        [JsonProperty]
        public bool PrintPattern3Diag { get; set; }
        [JsonProperty]
        public bool PrintPattern4Diag { get; set; }
        [JsonProperty]
        public bool PrintPattern5Diag { get; set; }
        [JsonProperty]
        public bool PrintPattern6Diag { get; set; }
        [JsonProperty]
        public bool PrintPattern7Diag { get; set; }
        [JsonProperty]
        public bool PrintPattern8Diag { get; set; }
        [JsonProperty]
        public bool PrintPattern9Diag { get; set; }
        [JsonProperty]
        public bool PrintPattern10Diag { get; set; }
        /// <summary>
        /// InsertedBy and LastChangedBy are plain strings that clients can set. GenerateModel
        /// copies them onto the model without changing them.
        /// </summary>
        [JsonProperty]
        public string InsertedBy { get; set; }
        /// <summary>
        /// Nullable so a model with no timestamp round-trips as JSON null. Json.NET reads null or a
        /// missing key as null here.
        /// </summary>
        [JsonProperty]
        public DateTime? InsertedDateTime { get; set; }
        [JsonProperty]
        public string LastChangedBy { get; set; }
        [JsonProperty]
        public DateTime? LastChangedDateTime { get; set; }

        /// <summary>
        /// Turns the deserialized values back into a model. It first asks VOptionByItem.Get for the
        /// record with this OptionByItemID and falls back to a new instance when that returns null.
        /// Then it overwrites every mirrored property. For example, JSON
        /// {"OptionByItemID":7,"ItemID":3} on an existing record 7 leaves OBI1 set to 0 and Option
        /// set to "", because omitted keys kept the constructor defaults. Nothing in this method
        /// saves the result.
        /// </summary>
        public Zenlavo.Model.Common.VOptionByItem GenerateModel()
        {
            // The lookup uses the ID exactly as received, including the default 0 when the JSON
            // omitted it. Whether Get finds anything for that value depends on VOptionByItem.
            Zenlavo.Model.Common.VOptionByItem vOptionByItem = Zenlavo.Model.Common.VOptionByItem.Get(OptionByItemID);
            // A null result means no matching record was returned, so a new model is built. In
            // both cases the assignments below run.
            if (vOptionByItem == null) {
                vOptionByItem = new Zenlavo.Model.Common.VOptionByItem();
            }
            // The ID is written back even on a fetched model, where it already matches. On a new
            // instance it is the only source of the ID.
            vOptionByItem.OptionByItemID = OptionByItemID;
            vOptionByItem.ItemID = ItemID;
            vOptionByItem.PlanID = PlanID;
            vOptionByItem.Option = Option;
            vOptionByItem.Item = Item;
            vOptionByItem.StandardCategory = StandardCategory;
            vOptionByItem.Print = Print;
            vOptionByItem.ProjectID = ProjectID;
            vOptionByItem.OptionCategoryID = OptionCategoryID;
            // The numeric slots replace the model's values outright. A client that wants to keep a
            // value must send it back unchanged.
            vOptionByItem.OBISTD = OBISTD;
            vOptionByItem.OBIA = OBIA;
            vOptionByItem.OBI1 = OBI1;
            vOptionByItem.OBI2 = OBI2;
            vOptionByItem.OBI3 = OBI3;
            vOptionByItem.OBI4 = OBI4;
            vOptionByItem.OBI5 = OBI5;
            vOptionByItem.OBI6 = OBI6;
            vOptionByItem.OBI7 = OBI7;
            vOptionByItem.OBI8 = OBI8;
            vOptionByItem.OBI9 = OBI9;
            vOptionByItem.OBI10 = OBI10;
            vOptionByItem.OBI11 = OBI11;
            vOptionByItem.OBI12 = OBI12;
            vOptionByItem.OBI13 = OBI13;
            vOptionByItem.OBI14 = OBI14;
            vOptionByItem.OBI15 = OBI15;
            vOptionByItem.OBI16 = OBI16;
            vOptionByItem.OBI17 = OBI17;
            vOptionByItem.OBI18 = OBI18;
            vOptionByItem.OBI19 = OBI19;
            vOptionByItem.OBI20 = OBI20;
            vOptionByItem.OBI21 = OBI21;
            vOptionByItem.OBI22 = OBI22;
            vOptionByItem.OBI23 = OBI23;
            vOptionByItem.OBI24 = OBI24;
            vOptionByItem.OBI25 = OBI25;
            vOptionByItem.OBI26 = OBI26;
            vOptionByItem.OBI27 = OBI27;
            vOptionByItem.OBI28 = OBI28;
            vOptionByItem.OBI29 = OBI29;
            vOptionByItem.OBI30 = OBI30;
            vOptionByItem.PrintDiag = PrintDiag;
            vOptionByItem.OBIDdctStd = OBIDdctStd;
            vOptionByItem.OBISTDP = OBISTDP;
            vOptionByItem.OBIAP = OBIAP;
            vOptionByItem.OBI1P = OBI1P;
            vOptionByItem.OBI2P = OBI2P;
            vOptionByItem.OBI3P = OBI3P;
            vOptionByItem.OBI4P = OBI4P;
            vOptionByItem.OBI5P = OBI5P;
            vOptionByItem.OBI6P = OBI6P;
            vOptionByItem.OBI7P = OBI7P;
            vOptionByItem.OBI8P = OBI8P;
            vOptionByItem.OBI9P = OBI9P;
            vOptionByItem.OBI10P = OBI10P;
            vOptionByItem.OBI11P = OBI11P;
            vOptionByItem.OBI12P = OBI12P;
            vOptionByItem.OBI13P = OBI13P;
            vOptionByItem.OBI14P = OBI14P;
            vOptionByItem.OBI15P = OBI15P;
            vOptionByItem.OBI16P = OBI16P;
            vOptionByItem.OBI17P = OBI17P;
            vOptionByItem.OBI18P = OBI18P;
            vOptionByItem.OBI19P = OBI19P;
            vOptionByItem.OBI20P = OBI20P;
            vOptionByItem.OBI21P = OBI21P;
            vOptionByItem.OBI22P = OBI22P;
            vOptionByItem.OBI23P = OBI23P;
            vOptionByItem.OBI24P = OBI24P;
            vOptionByItem.OBI25P = OBI25P;
            vOptionByItem.OBI26P = OBI26P;
            vOptionByItem.OBI27P = OBI27P;
            vOptionByItem.OBI28P = OBI28P;
            vOptionByItem.OBI29P = OBI29P;
            vOptionByItem.OBI30P = OBI30P;
            // UnusedString is also assigned, so whatever the JSON held, or "" by default, replaces
            // the model's value.
            vOptionByItem.UnusedString = UnusedString;
            vOptionByItem.TU1 = TU1;
            vOptionByItem.TU2 = TU2;
            vOptionByItem.TU3 = TU3;
            vOptionByItem.TU4 = TU4;
            vOptionByItem.TU5 = TU5;
            vOptionByItem.TU6 = TU6;
            vOptionByItem.TU7 = TU7;
            vOptionByItem.TU8 = TU8;
            vOptionByItem.TU9 = TU9;
            vOptionByItem.TU10 = TU10;
            vOptionByItem.PrintPattern1 = PrintPattern1;
            vOptionByItem.PrintPattern2 = PrintPattern2;
            vOptionByItem.PrintPattern3 = PrintPattern3;
            vOptionByItem.PrintPattern4 = PrintPattern4;
            vOptionByItem.PrintPattern5 = PrintPattern5;
            vOptionByItem.PrintPattern6 = PrintPattern6;
            vOptionByItem.PrintPattern7 = PrintPattern7;
            vOptionByItem.PrintPattern8 = PrintPattern8;
            vOptionByItem.PrintPattern9 = PrintPattern9;
            vOptionByItem.PrintPattern10 = PrintPattern10;
            vOptionByItem.PrintPattern1Diag = PrintPattern1Diag;
            vOptionByItem.PrintPattern2Diag = PrintPattern2Diag;
            vOptionByItem.PrintPattern3Diag = PrintPattern3Diag;
            vOptionByItem.PrintPattern4Diag = PrintPattern4Diag;
            vOptionByItem.PrintPattern5Diag = PrintPattern5Diag;
            vOptionByItem.PrintPattern6Diag = PrintPattern6Diag;
            vOptionByItem.PrintPattern7Diag = PrintPattern7Diag;
            vOptionByItem.PrintPattern8Diag = PrintPattern8Diag;
            vOptionByItem.PrintPattern9Diag = PrintPattern9Diag;
            vOptionByItem.PrintPattern10Diag = PrintPattern10Diag;
            // The audit fields are overwritten from the JSON too. A client that omits them sends
            // "" and null timestamps onto a fetched record.
            vOptionByItem.InsertedBy = InsertedBy;
            vOptionByItem.InsertedDateTime = InsertedDateTime;
            vOptionByItem.LastChangedBy = LastChangedBy;
            vOptionByItem.LastChangedDateTime = LastChangedDateTime;
            // The returned model may be the instance returned by Get, now changed, or a brand-new
            // one. Callers cannot tell which from the return value alone.
            return vOptionByItem;
        }

        /// <summary>
        /// Always returns the type name and no field values, so log output shows no ID.
        /// </summary>
        public override string ToString()
        {
            return "VOptionByItemJsonModel";
        }

        /// <summary>
        /// Two instances are equal when both are this type and share an OptionByItemID, even if
        /// every other property differs. Instances still holding the default ID of 0 all compare
        /// equal, so a HashSet or Distinct keeps only one of them.
        /// </summary>
        public override bool Equals(object obj)
        {
            // The is test also accepts subclasses, and a null obj returns false before the cast.
            // The cast is safe once is has passed.
            return obj != null && obj is VOptionByItemJsonModel && ((VOptionByItemJsonModel)obj).OptionByItemID==OptionByItemID;
        }

        /// <summary>
        /// Hashes on the same single ID that Equals compares, which keeps equal objects in the same
        /// hash bucket.
        /// </summary>
        public override int GetHashCode()
        {
            // int.GetHashCode returns the value itself, so the hash for ID 42 is 42.
            return OptionByItemID.GetHashCode();
        }

        /// <summary>
        /// Wraps each model in the list with the copying constructor, keeping the input order. For
        /// a list of three models, one of them null, it returns three entries, and the null one
        /// holds only defaults.
        /// </summary>
        public static List<VOptionByItemJsonModel> ToJsonModel(List<Zenlavo.Model.Common.VOptionByItem> models)
        {
            var list = new List<VOptionByItemJsonModel>();
            // A null input list gives an empty list, not null, so callers can serialize the result
            // as [] without a check.
            if (models != null) {
                foreach (var model in models)
                {
                    // Null elements are not skipped. The constructor's own null check turns each
                    // one into a default-valued entry.
                    list.Add(new VOptionByItemJsonModel(model));
                }
            }

            // Always a new list owned by the caller. Later changes to the input list do not affect
            // it.
            return list;
        }
    }
}
