/*
 * Mirrors an RXE_Warranty_PriceType_XRef model object as a flat Newtonsoft.Json object and
 * converts it back. The model-taking constructor copies every property into this object, and the
 * list helper maps a whole list the same way. GenerateModel goes the other direction: it loads the
 * stored model with the same SeqNum, or creates one, and overwrites its properties with the values
 * held here. SeqNum is the only key, because equality, hashing and the lookup in GenerateModel all
 * use it alone, so it must hold the right value before a JSON object is turned back into a model.
 */
using Zenlavo.Model.Common;
using System;
using System.Collections.Generic;

namespace Zenlavo.JsonModel.Common
{
    [Newtonsoft.Json.JsonObject]
    public class RXE_Warranty_PriceType_XRefJsonModel
    {
        /// <summary>
        /// Newtonsoft.Json calls this private constructor when deserializing, then sets each
        /// property it finds in the JSON. Any property absent from the JSON keeps the default
        /// assigned here, so a missing number reads as 0, a missing name as an empty string and a
        /// missing timestamp as null.
        /// </summary>
        [Newtonsoft.Json.JsonConstructor]
        private RXE_Warranty_PriceType_XRefJsonModel()
        {
            SeqNum = 0;
            ProdTypeSeqNum = 0;
            PriceLevelMapSeqNum = 0;
            WarrantySeqNum = 0;
            Store = 0;
            Margin = 0;
            DefaultMargin = 0;
            FrtLoad = 0;
            // Each amount such as FrtLoad is paired with a string such as FrtLoadName. The strings
            // start empty rather than null, but an explicit null in the JSON, or a null in the
            // source model, still replaces the empty string.
            FrtLoadName = "";
            OverHead = 0;
            OverHeadName = "";
            EverGuard = 0;
            EverGuardName = "";
            Pad = 0;
            PadName = "";
            Labor = 0;
            LaborName = "";
            User1 = 0;
            User1Name = "";
            User2 = 0;
            User2Name = "";
            User3 = 0;
            User3Name = "";
            User4 = 0;
            User4Name = "";
            User5 = 0;
            User5Name = "";
            InsertedBy = "";
            InsertedDateTime = null;
            LastChangedBy = "";
            LastChangedDateTime = null;
        }

        /// <summary>
        /// Chains to the private constructor first, so a null argument yields an object with every
        /// default in place rather than throwing. Otherwise every property, including the audit
        /// fields, is copied from the model.
        /// </summary>
        public RXE_Warranty_PriceType_XRefJsonModel(RXE_Warranty_PriceType_XRef rxe_warranty_pricetype_xref) : this()
        {

            if (rxe_warranty_pricetype_xref != null)
            {
                SeqNum = rxe_warranty_pricetype_xref.SeqNum;
                ProdTypeSeqNum = rxe_warranty_pricetype_xref.ProdTypeSeqNum;
                PriceLevelMapSeqNum = rxe_warranty_pricetype_xref.PriceLevelMapSeqNum;
                WarrantySeqNum = rxe_warranty_pricetype_xref.WarrantySeqNum;
                Store = rxe_warranty_pricetype_xref.Store;
                Margin = rxe_warranty_pricetype_xref.Margin;
                DefaultMargin = rxe_warranty_pricetype_xref.DefaultMargin;
                FrtLoad = rxe_warranty_pricetype_xref.FrtLoad;
                FrtLoadName = rxe_warranty_pricetype_xref.FrtLoadName;
                OverHead = rxe_warranty_pricetype_xref.OverHead;
                OverHeadName = rxe_warranty_pricetype_xref.OverHeadName;
                EverGuard = rxe_warranty_pricetype_xref.EverGuard;
                EverGuardName = rxe_warranty_pricetype_xref.EverGuardName;
                Pad = rxe_warranty_pricetype_xref.Pad;
                PadName = rxe_warranty_pricetype_xref.PadName;
                Labor = rxe_warranty_pricetype_xref.Labor;
                LaborName = rxe_warranty_pricetype_xref.LaborName;
                User1 = rxe_warranty_pricetype_xref.User1;
                User1Name = rxe_warranty_pricetype_xref.User1Name;
                User2 = rxe_warranty_pricetype_xref.User2;
                User2Name = rxe_warranty_pricetype_xref.User2Name;
                User3 = rxe_warranty_pricetype_xref.User3;
                User3Name = rxe_warranty_pricetype_xref.User3Name;
                User4 = rxe_warranty_pricetype_xref.User4;
                User4Name = rxe_warranty_pricetype_xref.User4Name;
                User5 = rxe_warranty_pricetype_xref.User5;
                User5Name = rxe_warranty_pricetype_xref.User5Name;
                InsertedBy = rxe_warranty_pricetype_xref.InsertedBy;
                InsertedDateTime = rxe_warranty_pricetype_xref.InsertedDateTime;
                LastChangedBy = rxe_warranty_pricetype_xref.LastChangedBy;
                LastChangedDateTime = rxe_warranty_pricetype_xref.LastChangedDateTime;
            }
        }

        [Newtonsoft.Json.JsonProperty]
        public int SeqNum { get; set; }

        [Newtonsoft.Json.JsonProperty]
        public int ProdTypeSeqNum { get; set; }

        [Newtonsoft.Json.JsonProperty]
        public int PriceLevelMapSeqNum { get; set; }

        [Newtonsoft.Json.JsonProperty]
        public int WarrantySeqNum { get; set; }

        [Newtonsoft.Json.JsonProperty]
        public int Store { get; set; }

        [Newtonsoft.Json.JsonProperty]
        public double Margin { get; set; }

        [Newtonsoft.Json.JsonProperty]
        public double DefaultMargin { get; set; }

        [Newtonsoft.Json.JsonProperty]
        public double FrtLoad { get; set; }

        [Newtonsoft.Json.JsonProperty]
        public string FrtLoadName { get; set; }

        [Newtonsoft.Json.JsonProperty]
        public double OverHead { get; set; }

        [Newtonsoft.Json.JsonProperty]
        public string OverHeadName { get; set; }

        [Newtonsoft.Json.JsonProperty]
        public double EverGuard { get; set; }

        [Newtonsoft.Json.JsonProperty]
        public string EverGuardName { get; set; }

        [Newtonsoft.Json.JsonProperty]
        public double Pad { get; set; }

        [Newtonsoft.Json.JsonProperty]
        public string PadName { get; set; }

        [Newtonsoft.Json.JsonProperty]
        public double Labor { get; set; }

        [Newtonsoft.Json.JsonProperty]
        public string LaborName { get; set; }

        [Newtonsoft.Json.JsonProperty]
        public double User1 { get; set; }

        [Newtonsoft.Json.JsonProperty]
        public string User1Name { get; set; }

        [Newtonsoft.Json.JsonProperty]
        public double User2 { get; set; }

        [Newtonsoft.Json.JsonProperty]
        public string User2Name { get; set; }

        [Newtonsoft.Json.JsonProperty]
        public double User3 { get; set; }

        [Newtonsoft.Json.JsonProperty]
        public string User3Name { get; set; }

        [Newtonsoft.Json.JsonProperty]
        public double User4 { get; set; }

        [Newtonsoft.Json.JsonProperty]
        public string User4Name { get; set; }

        [Newtonsoft.Json.JsonProperty]
        public double User5 { get; set; }

        [Newtonsoft.Json.JsonProperty]
        public string User5Name { get; set; }

        [Newtonsoft.Json.JsonProperty]
        public string InsertedBy { get; set; }

        [Newtonsoft.Json.JsonProperty]
        public DateTime? InsertedDateTime { get; set; }

        [Newtonsoft.Json.JsonProperty]
        public string LastChangedBy { get; set; }

        [Newtonsoft.Json.JsonProperty]
        public DateTime? LastChangedDateTime { get; set; }

        /// <summary>
        /// Builds the domain model from this object. When Get returns a stored record for SeqNum,
        /// the result is that existing instance with its listed properties overwritten; when Get
        /// returns null, a new instance is filled instead.
        /// </summary>
        public RXE_Warranty_PriceType_XRef GenerateModel()
        {
            var result = RXE_Warranty_PriceType_XRef.Get(SeqNum) ?? new RXE_Warranty_PriceType_XRef();

            result.SeqNum                = SeqNum;
            result.ProdTypeSeqNum        = ProdTypeSeqNum;
            result.PriceLevelMapSeqNum   = PriceLevelMapSeqNum;
            result.WarrantySeqNum        = WarrantySeqNum;
            result.Store                 = Store;
            result.Margin                = Margin;
            result.DefaultMargin         = DefaultMargin;
            result.FrtLoad               = FrtLoad;
            result.FrtLoadName           = FrtLoadName;
            result.OverHead              = OverHead;
            result.OverHeadName          = OverHeadName;
            result.EverGuard             = EverGuard;
            result.EverGuardName         = EverGuardName;
            result.Pad                   = Pad;
            result.PadName               = PadName;
            result.Labor                 = Labor;
            result.LaborName             = LaborName;
            result.User1                 = User1;
            result.User1Name             = User1Name;
            result.User2                 = User2;
            result.User2Name             = User2Name;
            result.User3                 = User3;
            result.User3Name             = User3Name;
            result.User4                 = User4;
            result.User4Name             = User4Name;
            result.User5                 = User5;
            result.User5Name             = User5Name;
            // The audit fields are copied from the JSON as well, so whatever values arrived,
            // including nulls, replace those on the loaded record.
            result.InsertedBy            = InsertedBy;
            result.InsertedDateTime      = InsertedDateTime;
            result.LastChangedBy         = LastChangedBy;
            result.LastChangedDateTime   = LastChangedDateTime;
            return result;
        }

        /// <summary>
        /// Returns the fixed class name with no field values, so logs that print this object cannot
        /// tell two records apart.
        /// </summary>
        public override string ToString()
        {
            return "RXE_Warranty_PriceType_XRefJsonModel";
        }

        /// <summary>
        /// Two objects are equal when both are this type, or a type derived from it, and share
        /// SeqNum, whatever their other fields hold. For example, two new records that both still
        /// have SeqNum 0 compare equal even if their Margin values differ.
        /// </summary>
        public override bool Equals(object obj)
        {
            return obj != null && obj is RXE_Warranty_PriceType_XRefJsonModel && ((RXE_Warranty_PriceType_XRefJsonModel)obj).SeqNum == SeqNum;
        }

        /// <summary>
        /// Hashes SeqNum alone to stay consistent with Equals, so a HashSet or Dictionary key keeps
        /// only one entry per SeqNum. Changing SeqNum while an object sits in such a collection
        /// makes it unreachable there.
        /// </summary>
        public override int GetHashCode()
        {
            return SeqNum.GetHashCode();
        }

        /// <summary>
        /// Maps a list of models to JSON objects in the same order, one per element. A null list
        /// gives an empty list, and a null element becomes a default-valued object with SeqNum 0,
        /// because the constructor ignores null input.
        /// </summary>
        public static List<RXE_Warranty_PriceType_XRefJsonModel> ToJsonModel(List<RXE_Warranty_PriceType_XRef> models)
        {
            List<RXE_Warranty_PriceType_XRefJsonModel> result = new List<RXE_Warranty_PriceType_XRefJsonModel>();
            if (models != null)
            {
                foreach (var model in models)
                {
                    result.Add(new RXE_Warranty_PriceType_XRefJsonModel(model));
                }
            }
            return result;
        }
    }
}
