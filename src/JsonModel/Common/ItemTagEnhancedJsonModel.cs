/*
 * Carries the pricing and text-formatting fields of an enhanced item tag between
 * Zenlavo.Model.Common.ItemTagEnhanced and JSON through Newtonsoft.Json. The public constructor
 * copies every field from a model, and ToJsonModel does this for a whole list. GenerateModel goes
 * the other way: it fetches the model for SeqNum, or creates one, and writes every field onto it.
 * Newtonsoft builds instances through the private constructor, so any property absent from the
 * JSON keeps the empty-string, zero or null default set there. Equals and GetHashCode rest on
 * SeqNum alone.
 */
using Newtonsoft.Json;
using Zenlavo.JsonModel.Converters;
using Zenlavo.Model.Common;
using Zenlavo.Model.Types;
using System;
using System.Collections.Generic;

namespace Zenlavo.JsonModel.Common
{
    /// <summary>
    /// JSON Model for Common.ItemTagEnhanced.
    /// </summary>
    [JsonObject]
    public class ItemTagEnhancedJsonModel
    {
        #region Constructors

        /// <summary>
        /// The attribute lets Newtonsoft.Json create instances through this private constructor.
        /// The serializer then assigns only the properties present in the input, so every other
        /// property stays at the default set below.
        /// </summary>
        [JsonConstructor]
        private ItemTagEnhancedJsonModel()
        {
            // Strings start as empty strings and numbers at zero, so a model built from sparse
            // JSON or from a null source holds no null text apart from the two timestamps. A
            // property that arrives as an explicit JSON null still becomes null.
            SeqNum = 0;
            SystemRefNum = 0;
            SellPricePrompt = "";
            SellPriceFont = "";
            SellPriceSize = 0;
            SellPriceColor = 0;
            SellPriceStyle = 0;
            SellPromptFont = "";
            SellPromptSize = 0;
            SellPromptStyle = 0;
            SellPromptColor = 0;
            ComparePricePrompt = "";
            ComparePrice = 0D;
            ComparePromptFont = "";
            ComparePromptSize = 0;
            ComparePromptColor = 0;
            ComparePromptStyle = 0;
            ComparePriceFont = "";
            ComparePriceSize = 0;
            ComparePriceColor = 0;
            ComparePriceStyle = 0;
            PromoPricePrompt = "";
            PromoPrice = 0D;
            PromoPromptFont = "";
            PromoPromptSize = 0;
            PromoPromptColor = 0;
            PromoPromptStyle = 0;
            PromoPriceFont = "";
            PromoPriceSize = 0;
            PromoPriceColor = 0;
            PromoPriceStyle = 0;
            Note1 = "";
            Note2 = "";
            Note3 = "";
            Note4 = "";
            NoteFont = "";
            NoteSize = 0;
            NoteColor = 0;
            NoteStyle = 0;
            SalePhrase = "";
            SalePhraseFont = "";
            SalePhraseSize = 0;
            SalePhraseColor = 0;
            SalePhraseStyle = 0;
            IconPath = "";
            SellingPrice = 0D;
            InsertedBy = "";
            // The two audit timestamps stay null until a source supplies them, which keeps a
            // missing time distinct from one that was set.
            InsertedDateTime = null;
            LastChangedBy = "";
            LastChangedDateTime = null;

        }

        /// <summary>
        /// Chains to the private constructor first so every property already holds its default. A
        /// null argument therefore yields the same state as an empty JSON object, with SeqNum 0.
        /// </summary>
        public ItemTagEnhancedJsonModel(Zenlavo.Model.Common.ItemTagEnhanced itemtagenhanced)
            : this()
        {
            if (itemtagenhanced != null)
            {
                // Each field is assigned as it stands, so a null string on the source replaces the
                // empty-string default, and the nullable timestamps carry over whether or not they
                // are set.
                SeqNum = itemtagenhanced.SeqNum;
                SystemRefNum = itemtagenhanced.SystemRefNum;
                SellPricePrompt = itemtagenhanced.SellPricePrompt;
                SellPriceFont = itemtagenhanced.SellPriceFont;
                SellPriceSize = itemtagenhanced.SellPriceSize;
                SellPriceColor = itemtagenhanced.SellPriceColor;
                SellPriceStyle = itemtagenhanced.SellPriceStyle;
                SellPromptFont = itemtagenhanced.SellPromptFont;
                SellPromptSize = itemtagenhanced.SellPromptSize;
                SellPromptStyle = itemtagenhanced.SellPromptStyle;
                SellPromptColor = itemtagenhanced.SellPromptColor;
                ComparePricePrompt = itemtagenhanced.ComparePricePrompt;
                ComparePrice = itemtagenhanced.ComparePrice;
                ComparePromptFont = itemtagenhanced.ComparePromptFont;
                ComparePromptSize = itemtagenhanced.ComparePromptSize;
                ComparePromptColor = itemtagenhanced.ComparePromptColor;
                ComparePromptStyle = itemtagenhanced.ComparePromptStyle;
                ComparePriceFont = itemtagenhanced.ComparePriceFont;
                ComparePriceSize = itemtagenhanced.ComparePriceSize;
                ComparePriceColor = itemtagenhanced.ComparePriceColor;
                ComparePriceStyle = itemtagenhanced.ComparePriceStyle;
                PromoPricePrompt = itemtagenhanced.PromoPricePrompt;
                PromoPrice = itemtagenhanced.PromoPrice;
                PromoPromptFont = itemtagenhanced.PromoPromptFont;
                PromoPromptSize = itemtagenhanced.PromoPromptSize;
                PromoPromptColor = itemtagenhanced.PromoPromptColor;
                PromoPromptStyle = itemtagenhanced.PromoPromptStyle;
                PromoPriceFont = itemtagenhanced.PromoPriceFont;
                PromoPriceSize = itemtagenhanced.PromoPriceSize;
                PromoPriceColor = itemtagenhanced.PromoPriceColor;
                PromoPriceStyle = itemtagenhanced.PromoPriceStyle;
                Note1 = itemtagenhanced.Note1;
                Note2 = itemtagenhanced.Note2;
                Note3 = itemtagenhanced.Note3;
                Note4 = itemtagenhanced.Note4;
                NoteFont = itemtagenhanced.NoteFont;
                NoteSize = itemtagenhanced.NoteSize;
                NoteColor = itemtagenhanced.NoteColor;
                NoteStyle = itemtagenhanced.NoteStyle;
                SalePhrase = itemtagenhanced.SalePhrase;
                SalePhraseFont = itemtagenhanced.SalePhraseFont;
                SalePhraseSize = itemtagenhanced.SalePhraseSize;
                SalePhraseColor = itemtagenhanced.SalePhraseColor;
                SalePhraseStyle = itemtagenhanced.SalePhraseStyle;
                IconPath = itemtagenhanced.IconPath;
                SellingPrice = itemtagenhanced.SellingPrice;
                InsertedBy = itemtagenhanced.InsertedBy;
                InsertedDateTime = itemtagenhanced.InsertedDateTime;
                LastChangedBy = itemtagenhanced.LastChangedBy;
                LastChangedDateTime = itemtagenhanced.LastChangedDateTime;
            }
        }

        #endregion

        #region Properties

        /// <summary>
        /// SeqNum is the key for this type: GenerateModel looks models up by it, and Equals and
        /// GetHashCode compare nothing else.
        /// </summary>
        [JsonProperty]
        public int SeqNum { get; set; }
        [JsonProperty]
        public int SystemRefNum { get; set; }
        [JsonProperty]
        public string SellPricePrompt { get; set; }
        [JsonProperty]
        public string SellPriceFont { get; set; }
        /// <summary>
        /// Each text block (sell price, sell prompt, compare, promo, note and sale phrase) has its
        /// own font name plus integer size, color and style. The constructor and GenerateModel pass
        /// these through unchanged, with no range checks.
        /// </summary>
        [JsonProperty]
        public int SellPriceSize { get; set; }
        [JsonProperty]
        public int SellPriceColor { get; set; }
        [JsonProperty]
        public int SellPriceStyle { get; set; }
        [JsonProperty]
        public string SellPromptFont { get; set; }
        [JsonProperty]
        public int SellPromptSize { get; set; }
        [JsonProperty]
        public int SellPromptStyle { get; set; }
        [JsonProperty]
        public int SellPromptColor { get; set; }
        [JsonProperty]
        public string ComparePricePrompt { get; set; }
        [JsonProperty]
        public double ComparePrice { get; set; }
        [JsonProperty]
        public string ComparePromptFont { get; set; }
        [JsonProperty]
        public int ComparePromptSize { get; set; }
        [JsonProperty]
        public int ComparePromptColor { get; set; }
        [JsonProperty]
        public int ComparePromptStyle { get; set; }
        [JsonProperty]
        public string ComparePriceFont { get; set; }
        [JsonProperty]
        public int ComparePriceSize { get; set; }
        [JsonProperty]
        public int ComparePriceColor { get; set; }
        [JsonProperty]
        public int ComparePriceStyle { get; set; }
        [JsonProperty]
        public string PromoPricePrompt { get; set; }
        [JsonProperty]
        public double PromoPrice { get; set; }
        [JsonProperty]
        public string PromoPromptFont { get; set; }
        [JsonProperty]
        public int PromoPromptSize { get; set; }
        [JsonProperty]
        public int PromoPromptColor { get; set; }
        [JsonProperty]
        public int PromoPromptStyle { get; set; }
        [JsonProperty]
        public string PromoPriceFont { get; set; }
        [JsonProperty]
        public int PromoPriceSize { get; set; }
        [JsonProperty]
        public int PromoPriceColor { get; set; }
        [JsonProperty]
        public int PromoPriceStyle { get; set; }
        [JsonProperty]
        public string Note1 { get; set; }
        [JsonProperty]
        public string Note2 { get; set; }
        [JsonProperty]
        public string Note3 { get; set; }
        [JsonProperty]
        public string Note4 { get; set; }
        [JsonProperty]
        public string NoteFont { get; set; }
        [JsonProperty]
        public int NoteSize { get; set; }
        [JsonProperty]
        public int NoteColor { get; set; }
        [JsonProperty]
        public int NoteStyle { get; set; }
        [JsonProperty]
        public string SalePhrase { get; set; }
        [JsonProperty]
        public string SalePhraseFont { get; set; }
        [JsonProperty]
        public int SalePhraseSize { get; set; }
        [JsonProperty]
        public int SalePhraseColor { get; set; }
        [JsonProperty]
        public int SalePhraseStyle { get; set; }
        [JsonProperty]
        public string IconPath { get; set; }
        /// <summary>
        /// SellingPrice is held apart from ComparePrice and PromoPrice, and nothing in this class
        /// derives one price from another.
        /// </summary>
        [JsonProperty]
        public double SellingPrice { get; set; }
        [JsonProperty]
        public string InsertedBy { get; set; }
        [JsonProperty]
        public DateTime? InsertedDateTime { get; set; }
        [JsonProperty]
        public string LastChangedBy { get; set; }
        [JsonProperty]
        public DateTime? LastChangedDateTime { get; set; }

        #endregion

        #region Functions

        /// <summary>
        /// The fields are written onto the object Get returned, so an existing model with the same
        /// SeqNum is overwritten with every field of this instance, including defaults for
        /// properties the JSON left out. For example, a JSON body holding only SeqNum 7 and
        /// PromoPrice 2.5 sets the other prices of model 7 to 0, its strings to empty and its
        /// timestamps to null.
        /// </summary>
        public Zenlavo.Model.Common.ItemTagEnhanced GenerateModel()
        {
            Zenlavo.Model.Common.ItemTagEnhanced rtn = Zenlavo.Model.Common.ItemTagEnhanced.Get(SeqNum);
            // A null result means Get found no model for this SeqNum, so a fresh instance is
            // created and then filled below.
            if (rtn == null)
            {
                rtn = new Zenlavo.Model.Common.ItemTagEnhanced();
            }
            // SeqNum is assigned even on a fetched model so that a newly created instance also
            // receives its key.
            rtn.SeqNum = SeqNum;
            rtn.SystemRefNum = SystemRefNum;
            rtn.SellPricePrompt = SellPricePrompt;
            rtn.SellPriceFont = SellPriceFont;
            rtn.SellPriceSize = SellPriceSize;
            rtn.SellPriceColor = SellPriceColor;
            rtn.SellPriceStyle = SellPriceStyle;
            rtn.SellPromptFont = SellPromptFont;
            rtn.SellPromptSize = SellPromptSize;
            rtn.SellPromptStyle = SellPromptStyle;
            rtn.SellPromptColor = SellPromptColor;
            rtn.ComparePricePrompt = ComparePricePrompt;
            rtn.ComparePrice = ComparePrice;
            rtn.ComparePromptFont = ComparePromptFont;
            rtn.ComparePromptSize = ComparePromptSize;
            rtn.ComparePromptColor = ComparePromptColor;
            rtn.ComparePromptStyle = ComparePromptStyle;
            rtn.ComparePriceFont = ComparePriceFont;
            rtn.ComparePriceSize = ComparePriceSize;
            rtn.ComparePriceColor = ComparePriceColor;
            rtn.ComparePriceStyle = ComparePriceStyle;
            rtn.PromoPricePrompt = PromoPricePrompt;
            rtn.PromoPrice = PromoPrice;
            rtn.PromoPromptFont = PromoPromptFont;
            rtn.PromoPromptSize = PromoPromptSize;
            rtn.PromoPromptColor = PromoPromptColor;
            rtn.PromoPromptStyle = PromoPromptStyle;
            rtn.PromoPriceFont = PromoPriceFont;
            rtn.PromoPriceSize = PromoPriceSize;
            rtn.PromoPriceColor = PromoPriceColor;
            rtn.PromoPriceStyle = PromoPriceStyle;
            rtn.Note1 = Note1;
            rtn.Note2 = Note2;
            rtn.Note3 = Note3;
            rtn.Note4 = Note4;
            rtn.NoteFont = NoteFont;
            rtn.NoteSize = NoteSize;
            rtn.NoteColor = NoteColor;
            rtn.NoteStyle = NoteStyle;
            rtn.SalePhrase = SalePhrase;
            rtn.SalePhraseFont = SalePhraseFont;
            rtn.SalePhraseSize = SalePhraseSize;
            rtn.SalePhraseColor = SalePhraseColor;
            rtn.SalePhraseStyle = SalePhraseStyle;
            rtn.IconPath = IconPath;
            rtn.SellingPrice = SellingPrice;
            rtn.InsertedBy = InsertedBy;
            // The audit fields are copied back as well, so the inserted and last-changed values in
            // the JSON replace the ones on the model instead of being kept.
            rtn.InsertedDateTime = InsertedDateTime;
            rtn.LastChangedBy = LastChangedBy;
            rtn.LastChangedDateTime = LastChangedDateTime;
            return rtn;
        }

        /// <summary>
        /// Returns a fixed type name with no field values, so log or debugger output cannot tell
        /// one instance from another.
        /// </summary>
        public override string ToString()
        {
            return "ItemTagEnhancedJsonModel";
        }

        /// <summary>
        /// Equality ignores every field except SeqNum, and the is check makes null or any other
        /// type unequal. Deserialized and null-sourced instances both default SeqNum to 0, so all
        /// such unkeyed instances compare equal and would collapse into one entry in a HashSet.
        /// </summary>
        public override bool Equals(object obj)
        {
            return obj is ItemTagEnhancedJsonModel && ((ItemTagEnhancedJsonModel)obj).SeqNum == SeqNum;
        }

        /// <summary>
        /// Hashes the same single field that Equals compares, so the two stay consistent for
        /// dictionary and set use.
        /// </summary>
        public override int GetHashCode()
        {
            return SeqNum.GetHashCode();
        }

        #endregion

        #region Static Functions

        /// <summary>
        /// A null list gives an empty list rather than null, and the output keeps the input's order
        /// and length. A null element becomes a default-filled JSON model with SeqNum 0, because
        /// the copying constructor skips null sources.
        /// </summary>
        public static List<Zenlavo.JsonModel.Common.ItemTagEnhancedJsonModel> ToJsonModel(List<Zenlavo.Model.Common.ItemTagEnhanced> models)
        {
            List<Zenlavo.JsonModel.Common.ItemTagEnhancedJsonModel> rtn = new List<Zenlavo.JsonModel.Common.ItemTagEnhancedJsonModel>();
            if (models != null)
            {
                foreach (Zenlavo.Model.Common.ItemTagEnhanced model in models)
                {
                    rtn.Add(new Zenlavo.JsonModel.Common.ItemTagEnhancedJsonModel(model));
                }
            }
            return rtn;
        }

        #endregion
    }
}
