/*
 * Maps one row of the dbo.ItemTagEnhanced table (prompts, prices, notes, a sale phrase and an icon
 * path, each with font, size, color and style settings) to an object that can be loaded, edited,
 * saved and deleted. Each column is held twice: in a public property that callers edit, and in a
 * private underscore field that records the value last read from or written to the database. Get,
 * Refresh and the reader constructor load rows through BASE_QUERY and Init, which fill both copies
 * at once. Save compares the two copies to build an UPDATE of only the changed columns, or an
 * INSERT when SeqNum is 0, and after a successful write calls Refresh so the private copy matches
 * the row again. ResetFromCached goes the other way, copying the private copy back over the
 * properties.
 */
using System;
using System.Collections.Generic;
using Zenlavo.Database;
using System.Data.SqlClient;
using System.Text;
using System.Data.SqlTypes;
using NLog;
using Zenlavo;
using Zenlavo.Utility;


namespace Zenlavo.Model.Common
{
    /// <summary>
    /// Model for a single table row that carries its own data plus its load and store logic,
    /// overriding ExistsInDatabase, IsInsert, DefaultFriendlyIdentity, DefaultFriendlyName, Save,
    /// Refresh and Delete from its base. Identity rests on SeqNum alone, which Equals, GetHashCode
    /// and ExistsInDatabase all read.
    /// </summary>
    public class ItemTagEnhanced : AbstractModel
    {
        #region LOG
        /// <summary>
        /// NLog logger named after the full type name. Every catch block in Save, Refresh, both Get
        /// overloads and Delete writes the caught exception here and then turns the failure into a
        /// return value, so those methods report errors through their results rather than by
        /// throwing.
        /// </summary>
        private static readonly Logger LOG = LogManager.GetLogger(typeof(ItemTagEnhanced).FullName);
        #endregion

        #region Db meta-data
        /// <summary>
        /// Table name, also returned by DefaultFriendlyName. The SQL text in this class spells out
        /// [dbo].[ItemTagEnhanced] literally instead of reading this field, so renaming the table
        /// means editing both.
        /// </summary>
        public static readonly string TABLE = "ItemTagEnhanced";
        /// <summary>
        /// Column-name constants, one for each column that BASE_QUERY selects. The SQL strings in
        /// this class write the names out literally, so renaming a column means changing it here,
        /// in BASE_QUERY and in the UPDATE and INSERT text of Save together.
        /// </summary>
        public static readonly string CN_SeqNum = "SeqNum";
        public static readonly string CN_SystemRefNum = "SystemRefNum";
        public static readonly string CN_SellPricePrompt = "SellPricePrompt";
        public static readonly string CN_SellPriceFont = "SellPriceFont";
        public static readonly string CN_SellPriceSize = "SellPriceSize";
        public static readonly string CN_SellPriceColor = "SellPriceColor";
        public static readonly string CN_SellPriceStyle = "SellPriceStyle";
        public static readonly string CN_SellPromptFont = "SellPromptFont";
        public static readonly string CN_SellPromptSize = "SellPromptSize";
        public static readonly string CN_SellPromptStyle = "SellPromptStyle";
        public static readonly string CN_SellPromptColor = "SellPromptColor";
        public static readonly string CN_ComparePricePrompt = "ComparePricePrompt";
        public static readonly string CN_ComparePrice = "ComparePrice";
        public static readonly string CN_ComparePromptFont = "ComparePromptFont";
        public static readonly string CN_ComparePromptSize = "ComparePromptSize";
        public static readonly string CN_ComparePromptColor = "ComparePromptColor";
        public static readonly string CN_ComparePromptStyle = "ComparePromptStyle";
        public static readonly string CN_ComparePriceFont = "ComparePriceFont";
        public static readonly string CN_ComparePriceSize = "ComparePriceSize";
        public static readonly string CN_ComparePriceColor = "ComparePriceColor";
        public static readonly string CN_ComparePriceStyle = "ComparePriceStyle";
        public static readonly string CN_PromoPricePrompt = "PromoPricePrompt";
        public static readonly string CN_PromoPrice = "PromoPrice";
        public static readonly string CN_PromoPromptFont = "PromoPromptFont";
        public static readonly string CN_PromoPromptSize = "PromoPromptSize";
        public static readonly string CN_PromoPromptColor = "PromoPromptColor";
        public static readonly string CN_PromoPromptStyle = "PromoPromptStyle";
        public static readonly string CN_PromoPriceFont = "PromoPriceFont";
        public static readonly string CN_PromoPriceSize = "PromoPriceSize";
        public static readonly string CN_PromoPriceColor = "PromoPriceColor";
        public static readonly string CN_PromoPriceStyle = "PromoPriceStyle";
        public static readonly string CN_Note1 = "Note1";
        public static readonly string CN_Note2 = "Note2";
        public static readonly string CN_Note3 = "Note3";
        public static readonly string CN_Note4 = "Note4";
        public static readonly string CN_NoteFont = "NoteFont";
        public static readonly string CN_NoteSize = "NoteSize";
        public static readonly string CN_NoteColor = "NoteColor";
        public static readonly string CN_NoteStyle = "NoteStyle";
        public static readonly string CN_SalePhrase = "SalePhrase";
        public static readonly string CN_SalePhraseFont = "SalePhraseFont";
        public static readonly string CN_SalePhraseSize = "SalePhraseSize";
        public static readonly string CN_SalePhraseColor = "SalePhraseColor";
        public static readonly string CN_SalePhraseStyle = "SalePhraseStyle";
        public static readonly string CN_IconPath = "IconPath";
        public static readonly string CN_SellingPrice = "SellingPrice";
        public static readonly string CN_InsertedBy = "InsertedBy";
        public static readonly string CN_InsertedDateTime = "InsertedDateTime";
        public static readonly string CN_LastChangedBy = "LastChangedBy";
        public static readonly string CN_LastChangedDateTime = "LastChangedDateTime";
        /// <summary>
        /// Maximum text lengths, passed as the VarChar length of each column's parameter in Save.
        /// Keep them in step with the table.
        /// </summary>
        public static readonly int SELLPRICEPROMPT_SIZE = 20;
        public static readonly int SELLPRICEFONT_SIZE = 20;
        public static readonly int SELLPROMPTFONT_SIZE = 20;
        public static readonly int COMPAREPRICEPROMPT_SIZE = 20;
        public static readonly int COMPAREPROMPTFONT_SIZE = 20;
        public static readonly int COMPAREPRICEFONT_SIZE = 20;
        public static readonly int PROMOPRICEPROMPT_SIZE = 20;
        public static readonly int PROMOPROMPTFONT_SIZE = 20;
        public static readonly int PROMOPRICEFONT_SIZE = 20;
        public static readonly int NOTE1_SIZE = 40;
        public static readonly int NOTE2_SIZE = 40;
        public static readonly int NOTE3_SIZE = 40;
        public static readonly int NOTE4_SIZE = 40;
        public static readonly int NOTEFONT_SIZE = 20;
        public static readonly int SALEPHRASE_SIZE = 25;
        public static readonly int SALEPHRASEFONT_SIZE = 20;
        /// <summary>
        /// IconPath has the longest text limit, 120 characters, matching the varchar(120) noted
        /// beside its read in Init.
        /// </summary>
        public static readonly int ICONPATH_SIZE = 120;
        public static readonly int INSERTEDBY_SIZE = 100;
        public static readonly int LASTCHANGEDBY_SIZE = 100;
        #endregion

        /// <summary>
        /// Selects the columns in exactly the order Init reads them by ordinal, from 0 for SeqNum
        /// to 49 for LastChangedDateTime. Adding or moving a column here without shifting every
        /// rs.GetXxx index in Init would load values into the wrong properties. The text ends in a
        /// space so that Refresh and both Get overloads can append their WHERE directly.
        /// WITH(NOLOCK) reads without taking shared locks, so a read can see rows that another
        /// transaction has not yet committed.
        /// </summary>
        internal static string BASE_QUERY = "SELECT [ItemTagEnhanced].[SeqNum],[ItemTagEnhanced].[SystemRefNum],[ItemTagEnhanced].[SellPricePrompt],[ItemTagEnhanced].[SellPriceFont],[ItemTagEnhanced].[SellPriceSize],[ItemTagEnhanced].[SellPriceColor],[ItemTagEnhanced].[SellPriceStyle],[ItemTagEnhanced].[SellPromptFont],[ItemTagEnhanced].[SellPromptSize],[ItemTagEnhanced].[SellPromptStyle],[ItemTagEnhanced].[SellPromptColor],[ItemTagEnhanced].[ComparePricePrompt],[ItemTagEnhanced].[ComparePrice],[ItemTagEnhanced].[ComparePromptFont],[ItemTagEnhanced].[ComparePromptSize],[ItemTagEnhanced].[ComparePromptColor],[ItemTagEnhanced].[ComparePromptStyle],[ItemTagEnhanced].[ComparePriceFont],[ItemTagEnhanced].[ComparePriceSize],[ItemTagEnhanced].[ComparePriceColor],[ItemTagEnhanced].[ComparePriceStyle],[ItemTagEnhanced].[PromoPricePrompt],[ItemTagEnhanced].[PromoPrice],[ItemTagEnhanced].[PromoPromptFont],[ItemTagEnhanced].[PromoPromptSize],[ItemTagEnhanced].[PromoPromptColor],[ItemTagEnhanced].[PromoPromptStyle],[ItemTagEnhanced].[PromoPriceFont],[ItemTagEnhanced].[PromoPriceSize],[ItemTagEnhanced].[PromoPriceColor],[ItemTagEnhanced].[PromoPriceStyle],[ItemTagEnhanced].[Note1],[ItemTagEnhanced].[Note2],[ItemTagEnhanced].[Note3],[ItemTagEnhanced].[Note4],[ItemTagEnhanced].[NoteFont],[ItemTagEnhanced].[NoteSize],[ItemTagEnhanced].[NoteColor],[ItemTagEnhanced].[NoteStyle],[ItemTagEnhanced].[SalePhrase],[ItemTagEnhanced].[SalePhraseFont],[ItemTagEnhanced].[SalePhraseSize],[ItemTagEnhanced].[SalePhraseColor],[ItemTagEnhanced].[SalePhraseStyle],[ItemTagEnhanced].[IconPath],[ItemTagEnhanced].[SellingPrice],[ItemTagEnhanced].[InsertedBy],[ItemTagEnhanced].[InsertedDateTime],[ItemTagEnhanced].[LastChangedBy],[ItemTagEnhanced].[LastChangedDateTime] FROM [dbo].[ItemTagEnhanced] WITH(NOLOCK) ";

        #region Member Variables
        /// <summary>
        /// These private fields are the snapshot of the row as last loaded or stored, kept beside
        /// the public auto-properties below. Save compares each property with its field here to
        /// decide which columns to write, and ResetFromCached copies these values back over the
        /// properties. Only the constructors, Init and a successful Delete assign them, so edits
        /// made through the properties never touch this snapshot.
        /// </summary>
        private int _seqNum;
        private int _systemRefNum;
        private string _sellPricePrompt;
        private string _sellPriceFont;
        private int _sellPriceSize;
        private int _sellPriceColor;
        private int _sellPriceStyle;
        private string _sellPromptFont;
        private int _sellPromptSize;
        private int _sellPromptStyle;
        private int _sellPromptColor;
        private string _comparePricePrompt;
        /// <summary>
        /// The three price snapshots (_comparePrice, _promoPrice, _sellingPrice) are doubles
        /// although the columns are decimal(18,4); Init casts each decimal it reads to double
        /// before storing it here.
        /// </summary>
        private double _comparePrice;
        private string _comparePromptFont;
        private int _comparePromptSize;
        private int _comparePromptColor;
        private int _comparePromptStyle;
        private string _comparePriceFont;
        private int _comparePriceSize;
        private int _comparePriceColor;
        private int _comparePriceStyle;
        private string _promoPricePrompt;
        private double _promoPrice;
        private string _promoPromptFont;
        private int _promoPromptSize;
        private int _promoPromptColor;
        private int _promoPromptStyle;
        private string _promoPriceFont;
        private int _promoPriceSize;
        private int _promoPriceColor;
        private int _promoPriceStyle;
        private string _note1;
        private string _note2;
        private string _note3;
        private string _note4;
        private string _noteFont;
        private int _noteSize;
        private int _noteColor;
        private int _noteStyle;
        private string _salePhrase;
        private string _salePhraseFont;
        private int _salePhraseSize;
        private int _salePhraseColor;
        private int _salePhraseStyle;
        private string _iconPath;
        private double _sellingPrice;
        private string _insertedBy;
        /// <summary>
        /// Nullable because Init reads both dates through SqlHelper.GetNullableDate; the default
        /// constructor starts them at null, meaning no stored time yet.
        /// </summary>
        private DateTime? _insertedDateTime;
        private string _lastChangedBy;
        private DateTime? _lastChangedDateTime;
        #endregion

        #region Constructors
        /// <summary>
        /// Starts every column at zero, an empty string or null in both the property and its
        /// snapshot field, so a fresh instance has no changed columns and, with SeqNum 0, counts as
        /// not yet stored. AddOnInit(true) runs last, after all values are set. The other two
        /// constructors chain here, so AddOnInit(true) always runs before their own
        /// AddOnInit(false).
        /// </summary>
        public ItemTagEnhanced()
            : base()
        {
            this.SeqNum = _seqNum = 0;
            this.SystemRefNum = _systemRefNum = 0;
            this.SellPricePrompt = _sellPricePrompt = "";
            this.SellPriceFont = _sellPriceFont = "";
            this.SellPriceSize = _sellPriceSize = 0;
            this.SellPriceColor = _sellPriceColor = 0;
            this.SellPriceStyle = _sellPriceStyle = 0;
            this.SellPromptFont = _sellPromptFont = "";
            this.SellPromptSize = _sellPromptSize = 0;
            this.SellPromptStyle = _sellPromptStyle = 0;
            this.SellPromptColor = _sellPromptColor = 0;
            this.ComparePricePrompt = _comparePricePrompt = "";
            this.ComparePrice = _comparePrice = 0D;
            this.ComparePromptFont = _comparePromptFont = "";
            this.ComparePromptSize = _comparePromptSize = 0;
            this.ComparePromptColor = _comparePromptColor = 0;
            this.ComparePromptStyle = _comparePromptStyle = 0;
            this.ComparePriceFont = _comparePriceFont = "";
            this.ComparePriceSize = _comparePriceSize = 0;
            this.ComparePriceColor = _comparePriceColor = 0;
            this.ComparePriceStyle = _comparePriceStyle = 0;
            this.PromoPricePrompt = _promoPricePrompt = "";
            this.PromoPrice = _promoPrice = 0D;
            this.PromoPromptFont = _promoPromptFont = "";
            this.PromoPromptSize = _promoPromptSize = 0;
            this.PromoPromptColor = _promoPromptColor = 0;
            this.PromoPromptStyle = _promoPromptStyle = 0;
            this.PromoPriceFont = _promoPriceFont = "";
            this.PromoPriceSize = _promoPriceSize = 0;
            this.PromoPriceColor = _promoPriceColor = 0;
            this.PromoPriceStyle = _promoPriceStyle = 0;
            this.Note1 = _note1 = "";
            this.Note2 = _note2 = "";
            this.Note3 = _note3 = "";
            this.Note4 = _note4 = "";
            this.NoteFont = _noteFont = "";
            this.NoteSize = _noteSize = 0;
            this.NoteColor = _noteColor = 0;
            this.NoteStyle = _noteStyle = 0;
            this.SalePhrase = _salePhrase = "";
            this.SalePhraseFont = _salePhraseFont = "";
            this.SalePhraseSize = _salePhraseSize = 0;
            this.SalePhraseColor = _salePhraseColor = 0;
            this.SalePhraseStyle = _salePhraseStyle = 0;
            this.IconPath = _iconPath = "";
            this.SellingPrice = _sellingPrice = 0D;
            this.InsertedBy = _insertedBy = "";
            this.InsertedDateTime = _insertedDateTime = null;
            this.LastChangedBy = _lastChangedBy = "";
            this.LastChangedDateTime = _lastChangedDateTime = null;
            this.AddOnInit(true);
        }
        /// <summary>
        /// Copies another instance's current property values into both the properties and the
        /// snapshot, so the source's unsaved edits become this copy's baseline. With
        /// clearPrimaryKey left true, SeqNum stays 0 and the copy saves as a new row. With false it
        /// keeps the source key, and a Save right after copying finds no changed columns, so it
        /// runs validation and the hooks but executes no SQL.
        /// </summary>
        public ItemTagEnhanced(ItemTagEnhanced itemtagenhanced, bool clearPrimaryKey = true)
            : this()
        {
            // A null source leaves the defaults from this() in place and skips the
            // AddOnInit(false) call below, so only AddOnInit(true) will have run.
            if (itemtagenhanced != null)
            {
                if (!clearPrimaryKey)
                {
                    // Keeping the key makes ExistsInDatabase true, so the next Save issues an
                    // UPDATE against the source's row and checks it against the copied
                    // LastChangedDateTime.
                    this.SeqNum = _seqNum = itemtagenhanced.SeqNum;
                }
                this.SystemRefNum = _systemRefNum = itemtagenhanced.SystemRefNum;
                this.SellPricePrompt = _sellPricePrompt = itemtagenhanced.SellPricePrompt;
                this.SellPriceFont = _sellPriceFont = itemtagenhanced.SellPriceFont;
                this.SellPriceSize = _sellPriceSize = itemtagenhanced.SellPriceSize;
                this.SellPriceColor = _sellPriceColor = itemtagenhanced.SellPriceColor;
                this.SellPriceStyle = _sellPriceStyle = itemtagenhanced.SellPriceStyle;
                this.SellPromptFont = _sellPromptFont = itemtagenhanced.SellPromptFont;
                this.SellPromptSize = _sellPromptSize = itemtagenhanced.SellPromptSize;
                this.SellPromptStyle = _sellPromptStyle = itemtagenhanced.SellPromptStyle;
                this.SellPromptColor = _sellPromptColor = itemtagenhanced.SellPromptColor;
                this.ComparePricePrompt = _comparePricePrompt = itemtagenhanced.ComparePricePrompt;
                this.ComparePrice = _comparePrice = itemtagenhanced.ComparePrice;
                this.ComparePromptFont = _comparePromptFont = itemtagenhanced.ComparePromptFont;
                this.ComparePromptSize = _comparePromptSize = itemtagenhanced.ComparePromptSize;
                this.ComparePromptColor = _comparePromptColor = itemtagenhanced.ComparePromptColor;
                this.ComparePromptStyle = _comparePromptStyle = itemtagenhanced.ComparePromptStyle;
                this.ComparePriceFont = _comparePriceFont = itemtagenhanced.ComparePriceFont;
                this.ComparePriceSize = _comparePriceSize = itemtagenhanced.ComparePriceSize;
                this.ComparePriceColor = _comparePriceColor = itemtagenhanced.ComparePriceColor;
                this.ComparePriceStyle = _comparePriceStyle = itemtagenhanced.ComparePriceStyle;
                this.PromoPricePrompt = _promoPricePrompt = itemtagenhanced.PromoPricePrompt;
                this.PromoPrice = _promoPrice = itemtagenhanced.PromoPrice;
                this.PromoPromptFont = _promoPromptFont = itemtagenhanced.PromoPromptFont;
                this.PromoPromptSize = _promoPromptSize = itemtagenhanced.PromoPromptSize;
                this.PromoPromptColor = _promoPromptColor = itemtagenhanced.PromoPromptColor;
                this.PromoPromptStyle = _promoPromptStyle = itemtagenhanced.PromoPromptStyle;
                this.PromoPriceFont = _promoPriceFont = itemtagenhanced.PromoPriceFont;
                this.PromoPriceSize = _promoPriceSize = itemtagenhanced.PromoPriceSize;
                this.PromoPriceColor = _promoPriceColor = itemtagenhanced.PromoPriceColor;
                this.PromoPriceStyle = _promoPriceStyle = itemtagenhanced.PromoPriceStyle;
                this.Note1 = _note1 = itemtagenhanced.Note1;
                this.Note2 = _note2 = itemtagenhanced.Note2;
                this.Note3 = _note3 = itemtagenhanced.Note3;
                this.Note4 = _note4 = itemtagenhanced.Note4;
                this.NoteFont = _noteFont = itemtagenhanced.NoteFont;
                this.NoteSize = _noteSize = itemtagenhanced.NoteSize;
                this.NoteColor = _noteColor = itemtagenhanced.NoteColor;
                this.NoteStyle = _noteStyle = itemtagenhanced.NoteStyle;
                this.SalePhrase = _salePhrase = itemtagenhanced.SalePhrase;
                this.SalePhraseFont = _salePhraseFont = itemtagenhanced.SalePhraseFont;
                this.SalePhraseSize = _salePhraseSize = itemtagenhanced.SalePhraseSize;
                this.SalePhraseColor = _salePhraseColor = itemtagenhanced.SalePhraseColor;
                this.SalePhraseStyle = _salePhraseStyle = itemtagenhanced.SalePhraseStyle;
                this.IconPath = _iconPath = itemtagenhanced.IconPath;
                this.SellingPrice = _sellingPrice = itemtagenhanced.SellingPrice;
                // Audit values are copied too. On the insert path Save does not write them, and
                // the Refresh after a successful insert replaces them with whatever the new row
                // holds.
                this.InsertedBy = _insertedBy = itemtagenhanced.InsertedBy;
                this.InsertedDateTime = _insertedDateTime = itemtagenhanced.InsertedDateTime;
                this.LastChangedBy = _lastChangedBy = itemtagenhanced.LastChangedBy;
                this.LastChangedDateTime = _lastChangedDateTime = itemtagenhanced.LastChangedDateTime;
                this.AddOnInit(false);
            }
        }
        /// <summary>
        /// Builds an instance from the reader's current row, so Read must already have returned
        /// true. The reader must come from BASE_QUERY or a query with the same column order,
        /// because Init reads by position. The constructor is internal, so only code in this
        /// assembly, such as the Get overloads, creates loaded instances this way.
        /// </summary>
        internal ItemTagEnhanced(SqlDataReader rs)
            : this()
        {
            // Init overwrites every default that this() set, in both properties and snapshot, so
            // the instance starts with no changes relative to the row it came from.
            Init(rs);
            AddOnInit(false);
        }
        /// <summary>
        /// Copies all 50 columns of the current row into the properties and the snapshot fields
        /// together, which is what leaves a freshly loaded or refreshed instance with no pending
        /// changes. Text columns pass through Utilities.EvalStringIgnoreTab before being stored, so
        /// Save later compares against that result rather than the raw column text. The typed
        /// getters GetInt32, GetString and GetDecimal require non-NULL values and throw on a NULL,
        /// which the NOT NULL notes on each line rely on.
        /// </summary>
        private void Init(SqlDataReader rs)
        {
            // Ordinal 0 is SeqNum. Refresh and Get rely on it to give the instance the key its row
            // actually has.
            this.SeqNum = _seqNum = rs.GetInt32(0);//SeqNum - int - NOT NULL
            this.SystemRefNum = _systemRefNum = rs.GetInt32(1);//SystemRefNum - int - NOT NULL
            this.SellPricePrompt = _sellPricePrompt = Utilities.EvalStringIgnoreTab(rs.GetString(2));//SellPricePrompt - varchar(20) - NOT NULL
            this.SellPriceFont = _sellPriceFont = Utilities.EvalStringIgnoreTab(rs.GetString(3));//SellPriceFont - varchar(20) - NOT NULL
            this.SellPriceSize = _sellPriceSize = rs.GetInt32(4);//SellPriceSize - int - NOT NULL
            this.SellPriceColor = _sellPriceColor = rs.GetInt32(5);//SellPriceColor - int - NOT NULL
            this.SellPriceStyle = _sellPriceStyle = rs.GetInt32(6);//SellPriceStyle - int - NOT NULL
            this.SellPromptFont = _sellPromptFont = Utilities.EvalStringIgnoreTab(rs.GetString(7));//SellPromptFont - varchar(20) - NOT NULL
            this.SellPromptSize = _sellPromptSize = rs.GetInt32(8);//SellPromptSize - int - NOT NULL
            this.SellPromptStyle = _sellPromptStyle = rs.GetInt32(9);//SellPromptStyle - int - NOT NULL
            // SellPromptColor is ordinal 10, after SellPromptStyle at 9, whereas the SellPrice,
            // ComparePrompt and PromoPrompt groups put Color before Style. The ordinals follow
            // BASE_QUERY's order rather than a common pattern, so check the query when editing any
            // index here.
            this.SellPromptColor = _sellPromptColor = rs.GetInt32(10);//SellPromptColor - int - NOT NULL
            this.ComparePricePrompt = _comparePricePrompt = Utilities.EvalStringIgnoreTab(rs.GetString(11));//ComparePricePrompt - varchar(20) - NOT NULL
            // The price columns hold four decimal places, but the properties are doubles and Save
            // sends the double back. A price set with more than four decimal places therefore
            // cannot be stored as given, and the value that Refresh reads back after a save can
            // differ from the one that was set.
            this.ComparePrice = _comparePrice = (double)rs.GetDecimal(12);//ComparePrice - decimal(18_4) - NOT NULL
            this.ComparePromptFont = _comparePromptFont = Utilities.EvalStringIgnoreTab(rs.GetString(13));//ComparePromptFont - varchar(20) - NOT NULL
            this.ComparePromptSize = _comparePromptSize = rs.GetInt32(14);//ComparePromptSize - int - NOT NULL
            this.ComparePromptColor = _comparePromptColor = rs.GetInt32(15);//ComparePromptColor - int - NOT NULL
            this.ComparePromptStyle = _comparePromptStyle = rs.GetInt32(16);//ComparePromptStyle - int - NOT NULL
            this.ComparePriceFont = _comparePriceFont = Utilities.EvalStringIgnoreTab(rs.GetString(17));//ComparePriceFont - varchar(20) - NOT NULL
            this.ComparePriceSize = _comparePriceSize = rs.GetInt32(18);//ComparePriceSize - int - NOT NULL
            this.ComparePriceColor = _comparePriceColor = rs.GetInt32(19);//ComparePriceColor - int - NOT NULL
            this.ComparePriceStyle = _comparePriceStyle = rs.GetInt32(20);//ComparePriceStyle - int - NOT NULL
            this.PromoPricePrompt = _promoPricePrompt = Utilities.EvalStringIgnoreTab(rs.GetString(21));//PromoPricePrompt - varchar(20) - NOT NULL
            this.PromoPrice = _promoPrice = (double)rs.GetDecimal(22);//PromoPrice - decimal(18_4) - NOT NULL
            this.PromoPromptFont = _promoPromptFont = Utilities.EvalStringIgnoreTab(rs.GetString(23));//PromoPromptFont - varchar(20) - NOT NULL
            this.PromoPromptSize = _promoPromptSize = rs.GetInt32(24);//PromoPromptSize - int - NOT NULL
            this.PromoPromptColor = _promoPromptColor = rs.GetInt32(25);//PromoPromptColor - int - NOT NULL
            this.PromoPromptStyle = _promoPromptStyle = rs.GetInt32(26);//PromoPromptStyle - int - NOT NULL
            this.PromoPriceFont = _promoPriceFont = Utilities.EvalStringIgnoreTab(rs.GetString(27));//PromoPriceFont - varchar(20) - NOT NULL
            this.PromoPriceSize = _promoPriceSize = rs.GetInt32(28);//PromoPriceSize - int - NOT NULL
            this.PromoPriceColor = _promoPriceColor = rs.GetInt32(29);//PromoPriceColor - int - NOT NULL
            this.PromoPriceStyle = _promoPriceStyle = rs.GetInt32(30);//PromoPriceStyle - int - NOT NULL
            // Each note column is varchar(40), the length that NOTE1_SIZE to NOTE4_SIZE give when
            // Save writes them.
            this.Note1 = _note1 = Utilities.EvalStringIgnoreTab(rs.GetString(31));//Note1 - varchar(40) - NOT NULL
            this.Note2 = _note2 = Utilities.EvalStringIgnoreTab(rs.GetString(32));//Note2 - varchar(40) - NOT NULL
            this.Note3 = _note3 = Utilities.EvalStringIgnoreTab(rs.GetString(33));//Note3 - varchar(40) - NOT NULL
            this.Note4 = _note4 = Utilities.EvalStringIgnoreTab(rs.GetString(34));//Note4 - varchar(40) - NOT NULL
            this.NoteFont = _noteFont = Utilities.EvalStringIgnoreTab(rs.GetString(35));//NoteFont - varchar(20) - NOT NULL
            this.NoteSize = _noteSize = rs.GetInt32(36);//NoteSize - int - NOT NULL
            this.NoteColor = _noteColor = rs.GetInt32(37);//NoteColor - int - NOT NULL
            this.NoteStyle = _noteStyle = rs.GetInt32(38);//NoteStyle - int - NOT NULL
            this.SalePhrase = _salePhrase = Utilities.EvalStringIgnoreTab(rs.GetString(39));//SalePhrase - varchar(25) - NOT NULL
            this.SalePhraseFont = _salePhraseFont = Utilities.EvalStringIgnoreTab(rs.GetString(40));//SalePhraseFont - varchar(20) - NOT NULL
            this.SalePhraseSize = _salePhraseSize = rs.GetInt32(41);//SalePhraseSize - int - NOT NULL
            this.SalePhraseColor = _salePhraseColor = rs.GetInt32(42);//SalePhraseColor - int - NOT NULL
            this.SalePhraseStyle = _salePhraseStyle = rs.GetInt32(43);//SalePhraseStyle - int - NOT NULL
            this.IconPath = _iconPath = Utilities.EvalStringIgnoreTab(rs.GetString(44));//IconPath - varchar(120) - NOT NULL
            // SellingPrice at ordinal 45 is the last column that Save writes. Ordinals 46 to 49
            // are the audit columns, which Save never writes and which reach the object only
            // through reads like these.
            this.SellingPrice = _sellingPrice = (double)rs.GetDecimal(45);//SellingPrice - decimal(18_4) - NOT NULL
            this.InsertedBy = _insertedBy = Utilities.EvalStringIgnoreTab(rs.GetString(46));//InsertedBy - varchar(100) - NOT NULL
            // Both date columns are read through SqlHelper.GetNullableDate with the reader and
            // ordinal instead of a typed getter, producing the DateTime? that the properties and
            // snapshot hold.
            this.InsertedDateTime = _insertedDateTime = SqlHelper.GetNullableDate(rs, 47);//InsertedDateTime - datetime - NULL
            this.LastChangedBy = _lastChangedBy = Utilities.EvalStringIgnoreTab(rs.GetString(48));//LastChangedBy - varchar(100) - NOT NULL
            // This value is what Save later puts in its UPDATE's WHERE clause, so each read here
            // sets the LastChangedDateTime the next update expects to find in the row.
            this.LastChangedDateTime = _lastChangedDateTime = SqlHelper.GetNullableDate(rs, 49);//LastChangedDateTime - timestamp - NOT NULL
        }

        /// <summary>
        /// Copies every editable and audit property from another instance onto this one but leaves
        /// the snapshot fields alone, so the merged values show up as pending changes for the next
        /// Save. Save never writes InsertedBy, InsertedDateTime or LastChangedBy, but the merged
        /// LastChangedDateTime replaces the value that the next UPDATE checks in its WHERE clause.
        /// AddOnInit(false) runs even when the argument is null.
        /// </summary>
        public void Merge(ItemTagEnhanced itemtagenhanced)
        {
            if (itemtagenhanced != null)
            {//don't set primary key(s)
                this.SystemRefNum = itemtagenhanced.SystemRefNum;
                this.SellPricePrompt = itemtagenhanced.SellPricePrompt;
                this.SellPriceFont = itemtagenhanced.SellPriceFont;
                this.SellPriceSize = itemtagenhanced.SellPriceSize;
                this.SellPriceColor = itemtagenhanced.SellPriceColor;
                this.SellPriceStyle = itemtagenhanced.SellPriceStyle;
                this.SellPromptFont = itemtagenhanced.SellPromptFont;
                this.SellPromptSize = itemtagenhanced.SellPromptSize;
                this.SellPromptStyle = itemtagenhanced.SellPromptStyle;
                this.SellPromptColor = itemtagenhanced.SellPromptColor;
                this.ComparePricePrompt = itemtagenhanced.ComparePricePrompt;
                this.ComparePrice = itemtagenhanced.ComparePrice;
                this.ComparePromptFont = itemtagenhanced.ComparePromptFont;
                this.ComparePromptSize = itemtagenhanced.ComparePromptSize;
                this.ComparePromptColor = itemtagenhanced.ComparePromptColor;
                this.ComparePromptStyle = itemtagenhanced.ComparePromptStyle;
                this.ComparePriceFont = itemtagenhanced.ComparePriceFont;
                this.ComparePriceSize = itemtagenhanced.ComparePriceSize;
                this.ComparePriceColor = itemtagenhanced.ComparePriceColor;
                this.ComparePriceStyle = itemtagenhanced.ComparePriceStyle;
                this.PromoPricePrompt = itemtagenhanced.PromoPricePrompt;
                this.PromoPrice = itemtagenhanced.PromoPrice;
                this.PromoPromptFont = itemtagenhanced.PromoPromptFont;
                this.PromoPromptSize = itemtagenhanced.PromoPromptSize;
                this.PromoPromptColor = itemtagenhanced.PromoPromptColor;
                this.PromoPromptStyle = itemtagenhanced.PromoPromptStyle;
                this.PromoPriceFont = itemtagenhanced.PromoPriceFont;
                this.PromoPriceSize = itemtagenhanced.PromoPriceSize;
                this.PromoPriceColor = itemtagenhanced.PromoPriceColor;
                this.PromoPriceStyle = itemtagenhanced.PromoPriceStyle;
                this.Note1 = itemtagenhanced.Note1;
                this.Note2 = itemtagenhanced.Note2;
                this.Note3 = itemtagenhanced.Note3;
                this.Note4 = itemtagenhanced.Note4;
                this.NoteFont = itemtagenhanced.NoteFont;
                this.NoteSize = itemtagenhanced.NoteSize;
                this.NoteColor = itemtagenhanced.NoteColor;
                this.NoteStyle = itemtagenhanced.NoteStyle;
                this.SalePhrase = itemtagenhanced.SalePhrase;
                this.SalePhraseFont = itemtagenhanced.SalePhraseFont;
                this.SalePhraseSize = itemtagenhanced.SalePhraseSize;
                this.SalePhraseColor = itemtagenhanced.SalePhraseColor;
                this.SalePhraseStyle = itemtagenhanced.SalePhraseStyle;
                this.IconPath = itemtagenhanced.IconPath;
                this.SellingPrice = itemtagenhanced.SellingPrice;
                this.InsertedBy = itemtagenhanced.InsertedBy;
                this.InsertedDateTime = itemtagenhanced.InsertedDateTime;
                this.LastChangedBy = itemtagenhanced.LastChangedBy;
                this.LastChangedDateTime = itemtagenhanced.LastChangedDateTime;
            }
            AddOnInit(false);
        }
        #endregion

        #region Member Properties
        /// <summary>
        /// Identity key of the row; 0 means not stored yet, which ExistsInDatabase tests. Code
        /// outside this assembly cannot set it. Within this class it changes in the constructors,
        /// Init, the insert path of Save, ResetFromCached and Delete.
        /// </summary>
        public int SeqNum { get; internal set; }

        public int SystemRefNum { get; set; }

        /// <summary>
        /// Nothing in this class checks a text property's length when it is set; the limit appears
        /// only as the parameter size that Save passes.
        /// </summary>
        public string SellPricePrompt { get; set; }

        public string SellPriceFont { get; set; }

        /// <summary>
        /// Size, color and style values are plain ints, stored and written as given with no range
        /// check in this class.
        /// </summary>
        public int SellPriceSize { get; set; }

        public int SellPriceColor { get; set; }

        public int SellPriceStyle { get; set; }

        public string SellPromptFont { get; set; }

        public int SellPromptSize { get; set; }

        public int SellPromptStyle { get; set; }

        public int SellPromptColor { get; set; }

        public string ComparePricePrompt { get; set; }

        /// <summary>
        /// Save compares this double with its snapshot using exact !=, so any difference in the
        /// double, however small, puts the column into the UPDATE.
        /// </summary>
        public double ComparePrice { get; set; }

        public string ComparePromptFont { get; set; }

        public int ComparePromptSize { get; set; }

        public int ComparePromptColor { get; set; }

        public int ComparePromptStyle { get; set; }

        public string ComparePriceFont { get; set; }

        public int ComparePriceSize { get; set; }

        public int ComparePriceColor { get; set; }

        public int ComparePriceStyle { get; set; }

        public string PromoPricePrompt { get; set; }

        public double PromoPrice { get; set; }

        public string PromoPromptFont { get; set; }

        public int PromoPromptSize { get; set; }

        public int PromoPromptColor { get; set; }

        public int PromoPromptStyle { get; set; }

        public string PromoPriceFont { get; set; }

        public int PromoPriceSize { get; set; }

        public int PromoPriceColor { get; set; }

        public int PromoPriceStyle { get; set; }

        public string Note1 { get; set; }

        public string Note2 { get; set; }

        public string Note3 { get; set; }

        public string Note4 { get; set; }

        public string NoteFont { get; set; }

        public int NoteSize { get; set; }

        public int NoteColor { get; set; }

        public int NoteStyle { get; set; }

        public string SalePhrase { get; set; }

        public string SalePhraseFont { get; set; }

        public int SalePhraseSize { get; set; }

        public int SalePhraseColor { get; set; }

        public int SalePhraseStyle { get; set; }

        public string IconPath { get; set; }

        public double SellingPrice { get; set; }

        /// <summary>
        /// The audit properties have internal setters and are left out of both the INSERT and the
        /// UPDATE in Save. Init fills them from the row, so after a save they hold whatever the row
        /// contains when Refresh reads it.
        /// </summary>
        public string InsertedBy { get; internal set; }

        public DateTime? InsertedDateTime { get; internal set; }

        public string LastChangedBy { get; internal set; }

        /// <summary>
        /// Save treats this as the expected stored value of the row's LastChangedDateTime; when it
        /// is null, the UPDATE requires IS NULL instead.
        /// </summary>
        public DateTime? LastChangedDateTime { get; internal set; }
        #endregion

        #region override
        /// <summary>
        /// Decided from SeqNum alone, without a query. A row deleted elsewhere still reports true
        /// here, and Save on such an instance takes the UPDATE path, whose WHERE then matches no
        /// row.
        /// </summary>
        public override bool ExistsInDatabase
        {
            get { return (this.SeqNum != 0); }
        }
        /// <summary>
        /// Inverse of ExistsInDatabase, so an instance with SeqNum 0 is an insert; Save makes the
        /// same choice by reading ExistsInDatabase directly.
        /// </summary>
        public override bool IsInsert
        {
            get
            {
                return (!ExistsInDatabase);
            }
        }

        /// <summary>
        /// The key as text, for example "42" for SeqNum 42 and "0" for an instance not yet stored.
        /// </summary>
        public override string DefaultFriendlyIdentity
        {
            get
            {
                return this.SeqNum.ToString();
            }
        }

        /// <summary>
        /// Returns the TABLE constant, "ItemTagEnhanced".
        /// </summary>
        public override string DefaultFriendlyName
        {
            get
            {
                return ItemTagEnhanced.TABLE;
            }
        }

        /// <summary>
        /// Writes the instance and returns an OperationResponseList describing the attempt;
        /// exceptions from the try block are logged and added to that list rather than thrown.
        /// SeqNum 0 leads to an INSERT and any other key to an UPDATE. Both paths follow the same
        /// order: PreSave, then validation unless skipValidation is true, then the SQL only if the
        /// list holds no error at that point, then Refresh on success, and PostSave only when that
        /// error check passed. With skipValidation true, no validator is created at all.
        /// </summary>
        public override OperationResponseList Save(bool skipValidation = false)
        {
            // Stays null until one of the paths creates it. The catch block checks this so it can
            // build a list when the failure happened earlier, for example while DbLogon.SqlCommand
            // was supplying the command.
            OperationResponseList opList = null;
            Validation.IDataValidator dataValidator = null;
            try
            {
                // A single command serves the whole save and is disposed when this block ends.
                // Parameters are added to it as the SQL text grows, so each piece of text and its
                // parameter must stay paired.
                using (SqlCommand sqlCmd = DbLogon.SqlCommand)
                {
                    if (this.ExistsInDatabase)
                    {
                        opList = new OperationResponseList(ModelOperation.Update, skipValidation, this);

                        //plugin to do before Update
                        this.PreSave(opList, skipValidation);
                        
                        // Validation results are stored in opList.Validation; the IsError check
                        // that follows then decides whether any SQL runs.
                        if (!skipValidation)
                        {//validation
                            dataValidator = GetDataValidator();
                            opList.Validation = dataValidator.Validate(ModelOperation.Update);
                        }

                        // When the list already reports an error at this point, such as one from
                        // PreSave or validation, neither the UPDATE nor PostSave runs, and the
                        // properties keep their edited values.
                        if (!opList.IsError)
                        {
                            // isFirstColumn puts commas only between SET items, and changesFound
                            // records whether any column differs from its snapshot. For example,
                            // if only SellPriceSize and Note1 changed, the text becomes UPDATE
                            // [dbo].[ItemTagEnhanced] SET
                            // [SellPriceSize]=@SellPriceSize,[Note1]=@Note1 WHERE [SeqNum]=@SeqNum
                            // AND [LastChangedDateTime]=@LastChangedDateTime.
                            bool isFirstColumn = true;
                            bool changesFound = false;
                            sqlCmd.CommandText = "UPDATE [dbo].[ItemTagEnhanced] SET ";

                            // Every block below follows one pattern: compare the property with its
                            // snapshot field, and only when they differ append the column and add
                            // its parameter. Columns that have not changed are neither sent nor
                            // overwritten.
                            if (this.SystemRefNum != _systemRefNum)
                            {
                                sqlCmd.CommandText += ((isFirstColumn ? "" : ",")) + "[SystemRefNum]=@SystemRefNum";
                                SqlHelper.AddWithValue(sqlCmd, "@SystemRefNum", this.SystemRefNum);
                                changesFound = true;
                                isFirstColumn = false;
                            }
                            // Text values go through AbstractBaseModel.EvalSqlString(false, true,
                            // …) before being bound. C# string != compares content, so assigning
                            // the same text again does not count as a change.
                            if (this.SellPricePrompt != _sellPricePrompt)
                            {
                                sqlCmd.CommandText += ((isFirstColumn ? "" : ",")) + "[SellPricePrompt]=@SellPricePrompt";
                                SqlHelper.AddWithValue(sqlCmd, "@SellPricePrompt", System.Data.SqlDbType.VarChar, SELLPRICEPROMPT_SIZE, AbstractBaseModel.EvalSqlString(false, true, this.SellPricePrompt));
                                changesFound = true;
                                isFirstColumn = false;
                            }
                            if (this.SellPriceFont != _sellPriceFont)
                            {
                                sqlCmd.CommandText += ((isFirstColumn ? "" : ",")) + "[SellPriceFont]=@SellPriceFont";
                                SqlHelper.AddWithValue(sqlCmd, "@SellPriceFont", System.Data.SqlDbType.VarChar, SELLPRICEFONT_SIZE, AbstractBaseModel.EvalSqlString(false, true, this.SellPriceFont));
                                changesFound = true;
                                isFirstColumn = false;
                            }
                            // Int columns are bound through the AddWithValue overload that takes
                            // no type or size, so SqlHelper chooses the parameter type.
                            if (this.SellPriceSize != _sellPriceSize)
                            {
                                sqlCmd.CommandText += ((isFirstColumn ? "" : ",")) + "[SellPriceSize]=@SellPriceSize";
                                SqlHelper.AddWithValue(sqlCmd, "@SellPriceSize", this.SellPriceSize);
                                changesFound = true;
                                isFirstColumn = false;
                            }
                            if (this.SellPriceColor != _sellPriceColor)
                            {
                                sqlCmd.CommandText += ((isFirstColumn ? "" : ",")) + "[SellPriceColor]=@SellPriceColor";
                                SqlHelper.AddWithValue(sqlCmd, "@SellPriceColor", this.SellPriceColor);
                                changesFound = true;
                                isFirstColumn = false;
                            }
                            if (this.SellPriceStyle != _sellPriceStyle)
                            {
                                sqlCmd.CommandText += ((isFirstColumn ? "" : ",")) + "[SellPriceStyle]=@SellPriceStyle";
                                SqlHelper.AddWithValue(sqlCmd, "@SellPriceStyle", this.SellPriceStyle);
                                changesFound = true;
                                isFirstColumn = false;
                            }
                            if (this.SellPromptFont != _sellPromptFont)
                            {
                                sqlCmd.CommandText += ((isFirstColumn ? "" : ",")) + "[SellPromptFont]=@SellPromptFont";
                                SqlHelper.AddWithValue(sqlCmd, "@SellPromptFont", System.Data.SqlDbType.VarChar, SELLPROMPTFONT_SIZE, AbstractBaseModel.EvalSqlString(false, true, this.SellPromptFont));
                                changesFound = true;
                                isFirstColumn = false;
                            }
                            if (this.SellPromptSize != _sellPromptSize)
                            {
                                sqlCmd.CommandText += ((isFirstColumn ? "" : ",")) + "[SellPromptSize]=@SellPromptSize";
                                SqlHelper.AddWithValue(sqlCmd, "@SellPromptSize", this.SellPromptSize);
                                changesFound = true;
                                isFirstColumn = false;
                            }
                            if (this.SellPromptStyle != _sellPromptStyle)
                            {
                                sqlCmd.CommandText += ((isFirstColumn ? "" : ",")) + "[SellPromptStyle]=@SellPromptStyle";
                                SqlHelper.AddWithValue(sqlCmd, "@SellPromptStyle", this.SellPromptStyle);
                                changesFound = true;
                                isFirstColumn = false;
                            }
                            if (this.SellPromptColor != _sellPromptColor)
                            {
                                sqlCmd.CommandText += ((isFirstColumn ? "" : ",")) + "[SellPromptColor]=@SellPromptColor";
                                SqlHelper.AddWithValue(sqlCmd, "@SellPromptColor", this.SellPromptColor);
                                changesFound = true;
                                isFirstColumn = false;
                            }
                            if (this.ComparePricePrompt != _comparePricePrompt)
                            {
                                sqlCmd.CommandText += ((isFirstColumn ? "" : ",")) + "[ComparePricePrompt]=@ComparePricePrompt";
                                SqlHelper.AddWithValue(sqlCmd, "@ComparePricePrompt", System.Data.SqlDbType.VarChar, COMPAREPRICEPROMPT_SIZE, AbstractBaseModel.EvalSqlString(false, true, this.ComparePricePrompt));
                                changesFound = true;
                                isFirstColumn = false;
                            }
                            // Prices are compared exactly as doubles and bound, like the int
                            // columns, through the untyped AddWithValue overload.
                            if (this.ComparePrice != _comparePrice)
                            {
                                sqlCmd.CommandText += ((isFirstColumn ? "" : ",")) + "[ComparePrice]=@ComparePrice";
                                SqlHelper.AddWithValue(sqlCmd, "@ComparePrice", this.ComparePrice);
                                changesFound = true;
                                isFirstColumn = false;
                            }
                            if (this.ComparePromptFont != _comparePromptFont)
                            {
                                sqlCmd.CommandText += ((isFirstColumn ? "" : ",")) + "[ComparePromptFont]=@ComparePromptFont";
                                SqlHelper.AddWithValue(sqlCmd, "@ComparePromptFont", System.Data.SqlDbType.VarChar, COMPAREPROMPTFONT_SIZE, AbstractBaseModel.EvalSqlString(false, true, this.ComparePromptFont));
                                changesFound = true;
                                isFirstColumn = false;
                            }
                            if (this.ComparePromptSize != _comparePromptSize)
                            {
                                sqlCmd.CommandText += ((isFirstColumn ? "" : ",")) + "[ComparePromptSize]=@ComparePromptSize";
                                SqlHelper.AddWithValue(sqlCmd, "@ComparePromptSize", this.ComparePromptSize);
                                changesFound = true;
                                isFirstColumn = false;
                            }
                            if (this.ComparePromptColor != _comparePromptColor)
                            {
                                sqlCmd.CommandText += ((isFirstColumn ? "" : ",")) + "[ComparePromptColor]=@ComparePromptColor";
                                SqlHelper.AddWithValue(sqlCmd, "@ComparePromptColor", this.ComparePromptColor);
                                changesFound = true;
                                isFirstColumn = false;
                            }
                            if (this.ComparePromptStyle != _comparePromptStyle)
                            {
                                sqlCmd.CommandText += ((isFirstColumn ? "" : ",")) + "[ComparePromptStyle]=@ComparePromptStyle";
                                SqlHelper.AddWithValue(sqlCmd, "@ComparePromptStyle", this.ComparePromptStyle);
                                changesFound = true;
                                isFirstColumn = false;
                            }
                            if (this.ComparePriceFont != _comparePriceFont)
                            {
                                sqlCmd.CommandText += ((isFirstColumn ? "" : ",")) + "[ComparePriceFont]=@ComparePriceFont";
                                SqlHelper.AddWithValue(sqlCmd, "@ComparePriceFont", System.Data.SqlDbType.VarChar, COMPAREPRICEFONT_SIZE, AbstractBaseModel.EvalSqlString(false, true, this.ComparePriceFont));
                                changesFound = true;
                                isFirstColumn = false;
                            }
                            if (this.ComparePriceSize != _comparePriceSize)
                            {
                                sqlCmd.CommandText += ((isFirstColumn ? "" : ",")) + "[ComparePriceSize]=@ComparePriceSize";
                                SqlHelper.AddWithValue(sqlCmd, "@ComparePriceSize", this.ComparePriceSize);
                                changesFound = true;
                                isFirstColumn = false;
                            }
                            if (this.ComparePriceColor != _comparePriceColor)
                            {
                                sqlCmd.CommandText += ((isFirstColumn ? "" : ",")) + "[ComparePriceColor]=@ComparePriceColor";
                                SqlHelper.AddWithValue(sqlCmd, "@ComparePriceColor", this.ComparePriceColor);
                                changesFound = true;
                                isFirstColumn = false;
                            }
                            if (this.ComparePriceStyle != _comparePriceStyle)
                            {
                                sqlCmd.CommandText += ((isFirstColumn ? "" : ",")) + "[ComparePriceStyle]=@ComparePriceStyle";
                                SqlHelper.AddWithValue(sqlCmd, "@ComparePriceStyle", this.ComparePriceStyle);
                                changesFound = true;
                                isFirstColumn = false;
                            }
                            if (this.PromoPricePrompt != _promoPricePrompt)
                            {
                                sqlCmd.CommandText += ((isFirstColumn ? "" : ",")) + "[PromoPricePrompt]=@PromoPricePrompt";
                                SqlHelper.AddWithValue(sqlCmd, "@PromoPricePrompt", System.Data.SqlDbType.VarChar, PROMOPRICEPROMPT_SIZE, AbstractBaseModel.EvalSqlString(false, true, this.PromoPricePrompt));
                                changesFound = true;
                                isFirstColumn = false;
                            }
                            if (this.PromoPrice != _promoPrice)
                            {
                                sqlCmd.CommandText += ((isFirstColumn ? "" : ",")) + "[PromoPrice]=@PromoPrice";
                                SqlHelper.AddWithValue(sqlCmd, "@PromoPrice", this.PromoPrice);
                                changesFound = true;
                                isFirstColumn = false;
                            }
                            if (this.PromoPromptFont != _promoPromptFont)
                            {
                                sqlCmd.CommandText += ((isFirstColumn ? "" : ",")) + "[PromoPromptFont]=@PromoPromptFont";
                                SqlHelper.AddWithValue(sqlCmd, "@PromoPromptFont", System.Data.SqlDbType.VarChar, PROMOPROMPTFONT_SIZE, AbstractBaseModel.EvalSqlString(false, true, this.PromoPromptFont));
                                changesFound = true;
                                isFirstColumn = false;
                            }
                            if (this.PromoPromptSize != _promoPromptSize)
                            {
                                sqlCmd.CommandText += ((isFirstColumn ? "" : ",")) + "[PromoPromptSize]=@PromoPromptSize";
                                SqlHelper.AddWithValue(sqlCmd, "@PromoPromptSize", this.PromoPromptSize);
                                changesFound = true;
                                isFirstColumn = false;
                            }
                            if (this.PromoPromptColor != _promoPromptColor)
                            {
                                sqlCmd.CommandText += ((isFirstColumn ? "" : ",")) + "[PromoPromptColor]=@PromoPromptColor";
                                SqlHelper.AddWithValue(sqlCmd, "@PromoPromptColor", this.PromoPromptColor);
                                changesFound = true;
                                isFirstColumn = false;
                            }
                            if (this.PromoPromptStyle != _promoPromptStyle)
                            {
                                sqlCmd.CommandText += ((isFirstColumn ? "" : ",")) + "[PromoPromptStyle]=@PromoPromptStyle";
                                SqlHelper.AddWithValue(sqlCmd, "@PromoPromptStyle", this.PromoPromptStyle);
                                changesFound = true;
                                isFirstColumn = false;
                            }
                            if (this.PromoPriceFont != _promoPriceFont)
                            {
                                sqlCmd.CommandText += ((isFirstColumn ? "" : ",")) + "[PromoPriceFont]=@PromoPriceFont";
                                SqlHelper.AddWithValue(sqlCmd, "@PromoPriceFont", System.Data.SqlDbType.VarChar, PROMOPRICEFONT_SIZE, AbstractBaseModel.EvalSqlString(false, true, this.PromoPriceFont));
                                changesFound = true;
                                isFirstColumn = false;
                            }
                            if (this.PromoPriceSize != _promoPriceSize)
                            {
                                sqlCmd.CommandText += ((isFirstColumn ? "" : ",")) + "[PromoPriceSize]=@PromoPriceSize";
                                SqlHelper.AddWithValue(sqlCmd, "@PromoPriceSize", this.PromoPriceSize);
                                changesFound = true;
                                isFirstColumn = false;
                            }
                            if (this.PromoPriceColor != _promoPriceColor)
                            {
                                sqlCmd.CommandText += ((isFirstColumn ? "" : ",")) + "[PromoPriceColor]=@PromoPriceColor";
                                SqlHelper.AddWithValue(sqlCmd, "@PromoPriceColor", this.PromoPriceColor);
                                changesFound = true;
                                isFirstColumn = false;
                            }
                            if (this.PromoPriceStyle != _promoPriceStyle)
                            {
                                sqlCmd.CommandText += ((isFirstColumn ? "" : ",")) + "[PromoPriceStyle]=@PromoPriceStyle";
                                SqlHelper.AddWithValue(sqlCmd, "@PromoPriceStyle", this.PromoPriceStyle);
                                changesFound = true;
                                isFirstColumn = false;
                            }
                            if (this.Note1 != _note1)
                            {
                                sqlCmd.CommandText += ((isFirstColumn ? "" : ",")) + "[Note1]=@Note1";
                                SqlHelper.AddWithValue(sqlCmd, "@Note1", System.Data.SqlDbType.VarChar, NOTE1_SIZE, AbstractBaseModel.EvalSqlString(false, true, this.Note1));
                                changesFound = true;
                                isFirstColumn = false;
                            }
                            if (this.Note2 != _note2)
                            {
                                sqlCmd.CommandText += ((isFirstColumn ? "" : ",")) + "[Note2]=@Note2";
                                SqlHelper.AddWithValue(sqlCmd, "@Note2", System.Data.SqlDbType.VarChar, NOTE2_SIZE, AbstractBaseModel.EvalSqlString(false, true, this.Note2));
                                changesFound = true;
                                isFirstColumn = false;
                            }
                            if (this.Note3 != _note3)
                            {
                                sqlCmd.CommandText += ((isFirstColumn ? "" : ",")) + "[Note3]=@Note3";
                                SqlHelper.AddWithValue(sqlCmd, "@Note3", System.Data.SqlDbType.VarChar, NOTE3_SIZE, AbstractBaseModel.EvalSqlString(false, true, this.Note3));
                                changesFound = true;
                                isFirstColumn = false;
                            }
                            if (this.Note4 != _note4)
                            {
                                sqlCmd.CommandText += ((isFirstColumn ? "" : ",")) + "[Note4]=@Note4";
                                SqlHelper.AddWithValue(sqlCmd, "@Note4", System.Data.SqlDbType.VarChar, NOTE4_SIZE, AbstractBaseModel.EvalSqlString(false, true, this.Note4));
                                changesFound = true;
                                isFirstColumn = false;
                            }
                            if (this.NoteFont != _noteFont)
                            {
                                sqlCmd.CommandText += ((isFirstColumn ? "" : ",")) + "[NoteFont]=@NoteFont";
                                SqlHelper.AddWithValue(sqlCmd, "@NoteFont", System.Data.SqlDbType.VarChar, NOTEFONT_SIZE, AbstractBaseModel.EvalSqlString(false, true, this.NoteFont));
                                changesFound = true;
                                isFirstColumn = false;
                            }
                            if (this.NoteSize != _noteSize)
                            {
                                sqlCmd.CommandText += ((isFirstColumn ? "" : ",")) + "[NoteSize]=@NoteSize";
                                SqlHelper.AddWithValue(sqlCmd, "@NoteSize", this.NoteSize);
                                changesFound = true;
                                isFirstColumn = false;
                            }
                            if (this.NoteColor != _noteColor)
                            {
                                sqlCmd.CommandText += ((isFirstColumn ? "" : ",")) + "[NoteColor]=@NoteColor";
                                SqlHelper.AddWithValue(sqlCmd, "@NoteColor", this.NoteColor);
                                changesFound = true;
                                isFirstColumn = false;
                            }
                            if (this.NoteStyle != _noteStyle)
                            {
                                sqlCmd.CommandText += ((isFirstColumn ? "" : ",")) + "[NoteStyle]=@NoteStyle";
                                SqlHelper.AddWithValue(sqlCmd, "@NoteStyle", this.NoteStyle);
                                changesFound = true;
                                isFirstColumn = false;
                            }
                            if (this.SalePhrase != _salePhrase)
                            {
                                sqlCmd.CommandText += ((isFirstColumn ? "" : ",")) + "[SalePhrase]=@SalePhrase";
                                SqlHelper.AddWithValue(sqlCmd, "@SalePhrase", System.Data.SqlDbType.VarChar, SALEPHRASE_SIZE, AbstractBaseModel.EvalSqlString(false, true, this.SalePhrase));
                                changesFound = true;
                                isFirstColumn = false;
                            }
                            if (this.SalePhraseFont != _salePhraseFont)
                            {
                                sqlCmd.CommandText += ((isFirstColumn ? "" : ",")) + "[SalePhraseFont]=@SalePhraseFont";
                                SqlHelper.AddWithValue(sqlCmd, "@SalePhraseFont", System.Data.SqlDbType.VarChar, SALEPHRASEFONT_SIZE, AbstractBaseModel.EvalSqlString(false, true, this.SalePhraseFont));
                                changesFound = true;
                                isFirstColumn = false;
                            }
                            if (this.SalePhraseSize != _salePhraseSize)
                            {
                                sqlCmd.CommandText += ((isFirstColumn ? "" : ",")) + "[SalePhraseSize]=@SalePhraseSize";
                                SqlHelper.AddWithValue(sqlCmd, "@SalePhraseSize", this.SalePhraseSize);
                                changesFound = true;
                                isFirstColumn = false;
                            }
                            if (this.SalePhraseColor != _salePhraseColor)
                            {
                                sqlCmd.CommandText += ((isFirstColumn ? "" : ",")) + "[SalePhraseColor]=@SalePhraseColor";
                                SqlHelper.AddWithValue(sqlCmd, "@SalePhraseColor", this.SalePhraseColor);
                                changesFound = true;
                                isFirstColumn = false;
                            }
                            if (this.SalePhraseStyle != _salePhraseStyle)
                            {
                                sqlCmd.CommandText += ((isFirstColumn ? "" : ",")) + "[SalePhraseStyle]=@SalePhraseStyle";
                                SqlHelper.AddWithValue(sqlCmd, "@SalePhraseStyle", this.SalePhraseStyle);
                                changesFound = true;
                                isFirstColumn = false;
                            }
                            // IconPath is bound with length 120, the longest of the text columns
                            // written here.
                            if (this.IconPath != _iconPath)
                            {
                                sqlCmd.CommandText += ((isFirstColumn ? "" : ",")) + "[IconPath]=@IconPath";
                                SqlHelper.AddWithValue(sqlCmd, "@IconPath", System.Data.SqlDbType.VarChar, ICONPATH_SIZE, AbstractBaseModel.EvalSqlString(false, true, this.IconPath));
                                changesFound = true;
                                isFirstColumn = false;
                            }
                            // SellingPrice is the last column that can join the SET list. The
                            // WHERE clause below is appended whether or not anything was added,
                            // which is why the execute step depends on changesFound rather than on
                            // the text.
                            if (this.SellingPrice != _sellingPrice)
                            {
                                sqlCmd.CommandText += ((isFirstColumn ? "" : ",")) + "[SellingPrice]=@SellingPrice";
                                SqlHelper.AddWithValue(sqlCmd, "@SellingPrice", this.SellingPrice);
                                changesFound = true;
                                isFirstColumn = false;
                            }
                            // The key parameter is added even when nothing changed, although in
                            // that case the command never runs.
                            sqlCmd.CommandText += " WHERE [SeqNum]=@SeqNum ";
                            SqlHelper.AddWithValue(sqlCmd, "@SeqNum", this.SeqNum);

                            // Concurrency check: the UPDATE matches the row only while its
                            // LastChangedDateTime still equals the value this instance holds. A
                            // separate IS NULL branch is needed because, under the default
                            // ANSI_NULLS setting, a comparison with = against NULL is never true,
                            // so a NULL parameter would match nothing. If the stored value changed
                            // after this instance loaded it, the statement updates no row.
                            if (!LastChangedDateTime.HasValue)
                            {
                                sqlCmd.CommandText += "AND [LastChangedDateTime] IS NULL";
                            }
                            else
                            {
                                sqlCmd.CommandText += "AND [LastChangedDateTime]=@LastChangedDateTime";
                                SqlHelper.AddWithValue(sqlCmd, "@LastChangedDateTime", LastChangedDateTime.Value);
                            }

                            // With no changed columns the built text is never executed and Refresh
                            // is skipped, so an unchanged save makes no database round trip, yet
                            // PostSave still runs.
                            if (changesFound)
                            {
                                // The 1 passed here matches the single row that SeqNum selects.
                                // The response, whether success or error, is recorded under the
                                // "Save" key.
                                SqlResponse response = SqlHelper.ExecuteUpdateWithErrorReporting(sqlCmd, 1);
                                opList.AddResult("Save", response);

                                if (!response.IsError)
                                {
                                    // Reloading replaces both properties and snapshot from the
                                    // row. The snapshot then equals what was written, and
                                    // LastChangedDateTime takes whatever the row now holds, ready
                                    // for the next UPDATE's WHERE clause.
                                    this.Refresh();
                                }
                            }

                            //plugin to do after Update
                            this.PostSave(opList, skipValidation);
                        }
                    }
                    else
                    {
                        opList = new OperationResponseList(ModelOperation.Insert, skipValidation, this);

                        //plugin to do before Insert
                        this.PreSave(opList, skipValidation);
                        
                        if (!skipValidation)
                        {//validation
                            dataValidator = GetDataValidator();
                            // The insert path validates with ModelOperation.Insert, so its rules
                            // can differ from those for an update of the same data.
                            opList.Validation = dataValidator.Validate(ModelOperation.Insert);
                        }

                        if (!opList.IsError)
                        {
                            // SeqNum and the four audit columns are not part of the INSERT, so
                            // their values in the new row come from the table itself.
                            sqlCmd.CommandText = "INSERT INTO [dbo].[ItemTagEnhanced] (";
                            // These 45 columns pair by position with the 45 names in the VALUES
                            // list, so both lists must keep the same order. The parameters are
                            // matched by name, so the order in which they are added below does not
                            // matter.
                            sqlCmd.CommandText += "[SystemRefNum],[SellPricePrompt],[SellPriceFont],[SellPriceSize],[SellPriceColor],[SellPriceStyle],[SellPromptFont],[SellPromptSize],[SellPromptStyle],[SellPromptColor],[ComparePricePrompt],[ComparePrice],[ComparePromptFont],[ComparePromptSize],[ComparePromptColor],[ComparePromptStyle],[ComparePriceFont],[ComparePriceSize],[ComparePriceColor],[ComparePriceStyle],[PromoPricePrompt],[PromoPrice],[PromoPromptFont],[PromoPromptSize],[PromoPromptColor],[PromoPromptStyle],[PromoPriceFont],[PromoPriceSize],[PromoPriceColor],[PromoPriceStyle],[Note1],[Note2],[Note3],[Note4],[NoteFont],[NoteSize],[NoteColor],[NoteStyle],[SalePhrase],[SalePhraseFont],[SalePhraseSize],[SalePhraseColor],[SalePhraseStyle],[IconPath],[SellingPrice]";
                            sqlCmd.CommandText += ") VALUES (";
                            sqlCmd.CommandText += "@SystemRefNum,@SellPricePrompt,@SellPriceFont,@SellPriceSize,@SellPriceColor,@SellPriceStyle,@SellPromptFont,@SellPromptSize,@SellPromptStyle,@SellPromptColor,@ComparePricePrompt,@ComparePrice,@ComparePromptFont,@ComparePromptSize,@ComparePromptColor,@ComparePromptStyle,@ComparePriceFont,@ComparePriceSize,@ComparePriceColor,@ComparePriceStyle,@PromoPricePrompt,@PromoPrice,@PromoPromptFont,@PromoPromptSize,@PromoPromptColor,@PromoPromptStyle,@PromoPriceFont,@PromoPriceSize,@PromoPriceColor,@PromoPriceStyle,@Note1,@Note2,@Note3,@Note4,@NoteFont,@NoteSize,@NoteColor,@NoteStyle,@SalePhrase,@SalePhraseFont,@SalePhraseSize,@SalePhraseColor,@SalePhraseStyle,@IconPath,@SellingPrice";
                            sqlCmd.CommandText += ")";
                            // Unlike the UPDATE, the INSERT sends every editable column without
                            // consulting the snapshot, since a new row has no stored values to
                            // compare with.
                            SqlHelper.AddWithValue(sqlCmd, "@SystemRefNum", this.SystemRefNum);
                            SqlHelper.AddWithValue(sqlCmd, "@SellPricePrompt", System.Data.SqlDbType.VarChar, SELLPRICEPROMPT_SIZE, AbstractBaseModel.EvalSqlString(false, true, this.SellPricePrompt));
                            SqlHelper.AddWithValue(sqlCmd, "@SellPriceFont", System.Data.SqlDbType.VarChar, SELLPRICEFONT_SIZE, AbstractBaseModel.EvalSqlString(false, true, this.SellPriceFont));
                            SqlHelper.AddWithValue(sqlCmd, "@SellPriceSize", this.SellPriceSize);
                            SqlHelper.AddWithValue(sqlCmd, "@SellPriceColor", this.SellPriceColor);
                            SqlHelper.AddWithValue(sqlCmd, "@SellPriceStyle", this.SellPriceStyle);
                            SqlHelper.AddWithValue(sqlCmd, "@SellPromptFont", System.Data.SqlDbType.VarChar, SELLPROMPTFONT_SIZE, AbstractBaseModel.EvalSqlString(false, true, this.SellPromptFont));
                            SqlHelper.AddWithValue(sqlCmd, "@SellPromptSize", this.SellPromptSize);
                            SqlHelper.AddWithValue(sqlCmd, "@SellPromptStyle", this.SellPromptStyle);
                            SqlHelper.AddWithValue(sqlCmd, "@SellPromptColor", this.SellPromptColor);
                            SqlHelper.AddWithValue(sqlCmd, "@ComparePricePrompt", System.Data.SqlDbType.VarChar, COMPAREPRICEPROMPT_SIZE, AbstractBaseModel.EvalSqlString(false, true, this.ComparePricePrompt));
                            SqlHelper.AddWithValue(sqlCmd, "@ComparePrice", this.ComparePrice);
                            SqlHelper.AddWithValue(sqlCmd, "@ComparePromptFont", System.Data.SqlDbType.VarChar, COMPAREPROMPTFONT_SIZE, AbstractBaseModel.EvalSqlString(false, true, this.ComparePromptFont));
                            SqlHelper.AddWithValue(sqlCmd, "@ComparePromptSize", this.ComparePromptSize);
                            SqlHelper.AddWithValue(sqlCmd, "@ComparePromptColor", this.ComparePromptColor);
                            SqlHelper.AddWithValue(sqlCmd, "@ComparePromptStyle", this.ComparePromptStyle);
                            SqlHelper.AddWithValue(sqlCmd, "@ComparePriceFont", System.Data.SqlDbType.VarChar, COMPAREPRICEFONT_SIZE, AbstractBaseModel.EvalSqlString(false, true, this.ComparePriceFont));
                            SqlHelper.AddWithValue(sqlCmd, "@ComparePriceSize", this.ComparePriceSize);
                            SqlHelper.AddWithValue(sqlCmd, "@ComparePriceColor", this.ComparePriceColor);
                            SqlHelper.AddWithValue(sqlCmd, "@ComparePriceStyle", this.ComparePriceStyle);
                            SqlHelper.AddWithValue(sqlCmd, "@PromoPricePrompt", System.Data.SqlDbType.VarChar, PROMOPRICEPROMPT_SIZE, AbstractBaseModel.EvalSqlString(false, true, this.PromoPricePrompt));
                            SqlHelper.AddWithValue(sqlCmd, "@PromoPrice", this.PromoPrice);
                            SqlHelper.AddWithValue(sqlCmd, "@PromoPromptFont", System.Data.SqlDbType.VarChar, PROMOPROMPTFONT_SIZE, AbstractBaseModel.EvalSqlString(false, true, this.PromoPromptFont));
                            SqlHelper.AddWithValue(sqlCmd, "@PromoPromptSize", this.PromoPromptSize);
                            SqlHelper.AddWithValue(sqlCmd, "@PromoPromptColor", this.PromoPromptColor);
                            SqlHelper.AddWithValue(sqlCmd, "@PromoPromptStyle", this.PromoPromptStyle);
                            SqlHelper.AddWithValue(sqlCmd, "@PromoPriceFont", System.Data.SqlDbType.VarChar, PROMOPRICEFONT_SIZE, AbstractBaseModel.EvalSqlString(false, true, this.PromoPriceFont));
                            SqlHelper.AddWithValue(sqlCmd, "@PromoPriceSize", this.PromoPriceSize);
                            SqlHelper.AddWithValue(sqlCmd, "@PromoPriceColor", this.PromoPriceColor);
                            SqlHelper.AddWithValue(sqlCmd, "@PromoPriceStyle", this.PromoPriceStyle);
                            SqlHelper.AddWithValue(sqlCmd, "@Note1", System.Data.SqlDbType.VarChar, NOTE1_SIZE, AbstractBaseModel.EvalSqlString(false, true, this.Note1));
                            SqlHelper.AddWithValue(sqlCmd, "@Note2", System.Data.SqlDbType.VarChar, NOTE2_SIZE, AbstractBaseModel.EvalSqlString(false, true, this.Note2));
                            SqlHelper.AddWithValue(sqlCmd, "@Note3", System.Data.SqlDbType.VarChar, NOTE3_SIZE, AbstractBaseModel.EvalSqlString(false, true, this.Note3));
                            SqlHelper.AddWithValue(sqlCmd, "@Note4", System.Data.SqlDbType.VarChar, NOTE4_SIZE, AbstractBaseModel.EvalSqlString(false, true, this.Note4));
                            SqlHelper.AddWithValue(sqlCmd, "@NoteFont", System.Data.SqlDbType.VarChar, NOTEFONT_SIZE, AbstractBaseModel.EvalSqlString(false, true, this.NoteFont));
                            SqlHelper.AddWithValue(sqlCmd, "@NoteSize", this.NoteSize);
                            SqlHelper.AddWithValue(sqlCmd, "@NoteColor", this.NoteColor);
                            SqlHelper.AddWithValue(sqlCmd, "@NoteStyle", this.NoteStyle);
                            SqlHelper.AddWithValue(sqlCmd, "@SalePhrase", System.Data.SqlDbType.VarChar, SALEPHRASE_SIZE, AbstractBaseModel.EvalSqlString(false, true, this.SalePhrase));
                            SqlHelper.AddWithValue(sqlCmd, "@SalePhraseFont", System.Data.SqlDbType.VarChar, SALEPHRASEFONT_SIZE, AbstractBaseModel.EvalSqlString(false, true, this.SalePhraseFont));
                            SqlHelper.AddWithValue(sqlCmd, "@SalePhraseSize", this.SalePhraseSize);
                            SqlHelper.AddWithValue(sqlCmd, "@SalePhraseColor", this.SalePhraseColor);
                            SqlHelper.AddWithValue(sqlCmd, "@SalePhraseStyle", this.SalePhraseStyle);
                            SqlHelper.AddWithValue(sqlCmd, "@IconPath", System.Data.SqlDbType.VarChar, ICONPATH_SIZE, AbstractBaseModel.EvalSqlString(false, true, this.IconPath));
                            SqlHelper.AddWithValue(sqlCmd, "@SellingPrice", this.SellingPrice);
                            // The helper returns the new row's identity in response.Identity,
                            // which becomes SeqNum below and turns ExistsInDatabase true.
                            SqlResponse response = SqlHelper.ExecuteInsertWithIdentityWithErrorReporting(sqlCmd);
                            opList.AddResult("Save", response);

                            // On an error the key stays 0 and nothing is reloaded, so calling Save
                            // again tries the INSERT again.
                            if (!response.IsError)
                            {
                                // SeqNum must be set before Refresh, because Refresh selects by
                                // SeqNum and would otherwise query for key 0. Only the property
                                // takes the new key here; the snapshot _seqNum changes when Init
                                // runs inside Refresh. After that, a second Save takes the UPDATE
                                // path and finds no changes.
                                this.SeqNum = response.Identity;
                                this.Refresh();
                            }

                            //plugin to do after Insert
                            this.PostSave(opList, skipValidation);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Any exception from either path ends up here, including ones thrown by PreSave,
                // the validator or PostSave.
                LOG.Error(ex);
                if (opList == null)
                {
                    // Built here only when the failure came before either path created the list,
                    // with the operation chosen from ExistsInDatabase just as the paths above
                    // choose it.
                    opList = new OperationResponseList(this.ExistsInDatabase ? ModelOperation.Update : ModelOperation.Insert, skipValidation, this);
                }
                opList.AddResult("Save", ex);
            }
            return opList;
        }

        /// <summary>
        /// Reloads this instance from its row by SeqNum through Init, overwriting both properties
        /// and snapshot, so unsaved edits are lost. Returns true only when a row was found. A
        /// missing row leaves the instance unchanged and returns false; an exception is logged and
        /// also returns false.
        /// </summary>
        public override bool Refresh()
        {
            bool isRefreshed = false;
            try
            {
                // Refresh opens its own command, separate from the one Save is still holding when
                // it calls Refresh.
                using (SqlCommand sqlCmd = DbLogon.SqlCommand)
                {
                    sqlCmd.CommandText = BASE_QUERY;
                    sqlCmd.CommandText += "WHERE [SeqNum]=@SeqNum";
                    SqlHelper.AddWithValue(sqlCmd, "@SeqNum", this.SeqNum);
                    using (SqlDataReader rs = sqlCmd.ExecuteReader())
                    {
                        // SeqNum is the key, so only the first row is read.
                        if (rs.Read())
                        {
                            // Init is the same loader the reader constructor uses, so a refreshed
                            // instance ends in the same state as one fetched by Get.
                            Init(rs);
                            isRefreshed = true;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Logged only; callers learn of the failure through the false result.
                LOG.Error(ex);
                isRefreshed = false;
            }
            return isRefreshed;
        }
        /// <summary>
        /// Loads one row by key into a new instance. Returns null both when no row has that key and
        /// when the query throws, so the result alone does not tell the caller which happened.
        /// </summary>
        public static ItemTagEnhanced Get(int SeqNum)
        {
            ItemTagEnhanced itemtagenhanced = null;
            try
            {
                using (SqlCommand sqlCmd = DbLogon.SqlCommand)
                {
                    sqlCmd.CommandText = BASE_QUERY;
                    sqlCmd.CommandText += "WHERE [SeqNum]=@SeqNum";
                    SqlHelper.AddWithValue(sqlCmd, "@SeqNum", SeqNum);
                    using (SqlDataReader rs = sqlCmd.ExecuteReader())
                    {
                        if (rs.Read())
                        {
                            // The reader constructor runs Init and then AddOnInit(false), after
                            // the AddOnInit(true) that the default constructor already ran.
                            itemtagenhanced = new ItemTagEnhanced(rs);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LOG.Error(ex);
                // Cleared again because the exception can come after the instance was built, for
                // example while the reader is being disposed, and a half-finished result must not
                // be returned.
                itemtagenhanced = null;
            }
            return itemtagenhanced;
        }
        /// <summary>
        /// Loads every row whose SeqNum appears in the list, using one query. Keys with no row are
        /// simply absent from the result. With no ORDER BY, rows arrive in whatever order the
        /// database returns them, not in the list's order. Any exception yields an empty list
        /// rather than null, discarding rows already read.
        /// </summary>
        public static List<ItemTagEnhanced> Get(List<int> SeqNum)
        {
            List<ItemTagEnhanced> itemtagenhancedlist = new List<ItemTagEnhanced>();
            try
            {
                using (SqlCommand sqlCmd = DbLogon.SqlCommand)
                {
                    sqlCmd.CommandText = BASE_QUERY;
                    sqlCmd.CommandText += "WHERE ";

                    // SqlHelper.AddSqlInClause appends the condition on [SeqNum] after the "WHERE
                    // " above and adds parameters named from the "@Param" prefix for the listed
                    // values.
                    SqlHelper.AddSqlInClause<int>(sqlCmd, "@Param", "[SeqNum]", SeqNum, false, false);
                    using (SqlDataReader rs = sqlCmd.ExecuteReader())
                    {
                        while (rs.Read())
                        {
                            // Each row gets its own instance through the reader constructor, so
                            // every instance starts with an unchanged snapshot.
                            itemtagenhancedlist.Add(new ItemTagEnhanced(rs));
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LOG.Error(ex);
                itemtagenhancedlist = new List<ItemTagEnhanced>();
            }
            return itemtagenhancedlist;
        }
        /// <summary>
        /// Discards unsaved edits by copying the snapshot back over every property, so a Save right
        /// after finds no changed columns. The snapshot comes from the last constructor, Init or
        /// successful Delete, so values assigned by Merge are undone as well.
        /// </summary>
        public void ResetFromCached()
        {
            // SeqNum is restored too. After a successful insert whose Refresh failed, the snapshot
            // key is still 0, so this call would put the key back to 0.
            this.SeqNum = _seqNum;
            this.SystemRefNum = _systemRefNum;
            this.SellPricePrompt = _sellPricePrompt;
            this.SellPriceFont = _sellPriceFont;
            this.SellPriceSize = _sellPriceSize;
            this.SellPriceColor = _sellPriceColor;
            this.SellPriceStyle = _sellPriceStyle;
            this.SellPromptFont = _sellPromptFont;
            this.SellPromptSize = _sellPromptSize;
            this.SellPromptStyle = _sellPromptStyle;
            this.SellPromptColor = _sellPromptColor;
            this.ComparePricePrompt = _comparePricePrompt;
            this.ComparePrice = _comparePrice;
            this.ComparePromptFont = _comparePromptFont;
            this.ComparePromptSize = _comparePromptSize;
            this.ComparePromptColor = _comparePromptColor;
            this.ComparePromptStyle = _comparePromptStyle;
            this.ComparePriceFont = _comparePriceFont;
            this.ComparePriceSize = _comparePriceSize;
            this.ComparePriceColor = _comparePriceColor;
            this.ComparePriceStyle = _comparePriceStyle;
            this.PromoPricePrompt = _promoPricePrompt;
            this.PromoPrice = _promoPrice;
            this.PromoPromptFont = _promoPromptFont;
            this.PromoPromptSize = _promoPromptSize;
            this.PromoPromptColor = _promoPromptColor;
            this.PromoPromptStyle = _promoPromptStyle;
            this.PromoPriceFont = _promoPriceFont;
            this.PromoPriceSize = _promoPriceSize;
            this.PromoPriceColor = _promoPriceColor;
            this.PromoPriceStyle = _promoPriceStyle;
            this.Note1 = _note1;
            this.Note2 = _note2;
            this.Note3 = _note3;
            this.Note4 = _note4;
            this.NoteFont = _noteFont;
            this.NoteSize = _noteSize;
            this.NoteColor = _noteColor;
            this.NoteStyle = _noteStyle;
            this.SalePhrase = _salePhrase;
            this.SalePhraseFont = _salePhraseFont;
            this.SalePhraseSize = _salePhraseSize;
            this.SalePhraseColor = _salePhraseColor;
            this.SalePhraseStyle = _salePhraseStyle;
            this.IconPath = _iconPath;
            this.SellingPrice = _sellingPrice;
            // The audit values are restored as well, including LastChangedDateTime, which brings
            // back the value the next UPDATE checks against.
            this.InsertedBy = _insertedBy;
            this.InsertedDateTime = _insertedDateTime;
            this.LastChangedBy = _lastChangedBy;
            this.LastChangedDateTime = _lastChangedDateTime;
        }

        /// <summary>
        /// Removes the row by SeqNum and returns an OperationResponseList; exceptions are logged
        /// and added to it rather than thrown. Unlike Save, it has no PreSave step and no
        /// LastChangedDateTime condition in its WHERE. PostDelete runs after the DELETE whether or
        /// not the DELETE reported an error, but only when validation passed.
        /// </summary>
        public override OperationResponseList Delete(bool skipValidation = false)
        {
            // Created up front, unlike in Save, so the catch block can always add to it.
            OperationResponseList opList = new OperationResponseList(ModelOperation.Delete, skipValidation, this);
            Validation.IDataValidator dataValidator = null;
            try
            {
                using (SqlCommand sqlCmd = DbLogon.SqlCommand)
                {
                    // With skipValidation true, the DELETE runs without a validator being created.
                    if (!skipValidation)
                    {//validation
                        dataValidator = GetDataValidator();
                        opList.Validation = dataValidator.Validate(ModelOperation.Delete);
                    }

                    if (!opList.IsError)
                    {
                        // The statement filters on SeqNum only, so whatever key the instance holds
                        // decides which row is removed.
                        sqlCmd.CommandText = "DELETE FROM [dbo].[ItemTagEnhanced] WHERE [SeqNum]=@SeqNum";
                        SqlHelper.AddWithValue(sqlCmd, "@SeqNum", this.SeqNum);
                        // The response, error or not, is recorded under the "Delete" key before
                        // PostDelete sees the list.
                        SqlResponse response = SqlHelper.ExecuteDeleteWithErrorReporting(sqlCmd);
                        opList.AddResult("Delete", response);

                        //plugin to do after Delete
                        this.PostDelete(opList);

                        // On success only the key and the audit values are cleared, in both
                        // property and snapshot. The content properties stay, so calling Save
                        // afterwards inserts a new row with the same content and a new SeqNum.
                        if (!response.IsError)
                        {
                            this.SeqNum = _seqNum = 0;
                            this.InsertedBy = _insertedBy = "";
                            this.InsertedDateTime = _insertedDateTime = null;
                            this.LastChangedBy = _lastChangedBy = "";
                            this.LastChangedDateTime = _lastChangedDateTime = null;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LOG.Error(ex);
                opList.AddResult("Delete", ex);
            }
            return opList;
        }

        /// <summary>
        /// Returns the fixed type name rather than any row data; DefaultFriendlyIdentity gives the
        /// key when a row must be identified.
        /// </summary>
        public override string ToString()
        {
            return "ItemTagEnhanced";
        }

        /// <summary>
        /// Two instances are equal when both are ItemTagEnhanced with the same SeqNum, whatever
        /// their other values. So two unsaved instances, both with SeqNum 0, are equal, and a copy
        /// made with clearPrimaryKey false equals its source even after edits.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj != null && obj is ItemTagEnhanced && ((ItemTagEnhanced)obj).SeqNum == this.SeqNum)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Matches Equals by hashing only SeqNum. Because an insert and a Delete both change
        /// SeqNum, an instance put in a hash set or used as a dictionary key before either call
        /// sits under the wrong hash afterwards.
        /// </summary>
        public override int GetHashCode()
        {
            return this.SeqNum.GetHashCode();
        }
        #endregion
    }
}
