/*
 * Maps one APCheckConfig row to a model and reads, inserts, updates and deletes it with hand-built
 * SQL. Each column is held twice, as a public property callers edit and as a private copy of the
 * value last read, and Save compares them so an UPDATE sets only changed columns. Rows enter
 * through BASE_QUERY and Init, whose reader indexes must follow the query's column order, and a
 * successful Save ends in Refresh so both copies match the row again. A SeqNum of zero marks an
 * unsaved model, which Save inserts with a key of MAX+1; Delete sets it back to zero.
 */
using Zenlavo.Utility;               
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using NLog;
using Zenlavo.Database;
using Zenlavo.Model.Validation;

namespace Zenlavo.Model.Common
{   
    /// <summary>
    /// Save and Delete catch every exception, log it and report it in the returned
    /// OperationResponseList. Get and Refresh turn failures into null, an empty list or false.
    /// Callers must check these results, because nothing here throws to signal a failed database
    /// call.
    /// </summary>
    public class APCheckConfig : AbstractModel
    {            
                                    
        //Declare data table and column names
        private static readonly Logger LOG = LogManager.GetLogger(typeof(APCheckConfig).FullName);
        /// <summary>
        /// The table name is also returned as DefaultFriendlyName. The SQL in this class writes
        /// table and column names out literally instead of building them from these CN_ constants.
        /// Renaming a column therefore means editing BASE_QUERY, Init's indexes, the UPDATE and
        /// INSERT text and the matching constant together.
        /// </summary>
        public static readonly string TABLE = "APCheckConfig";
        public static readonly string CN_SeqNum = "SeqNum";
        public static readonly string CN_TextX = "TextX";
        public static readonly string CN_TextY = "TextY";
        public static readonly string CN_AlphaX = "AlphaX";
        public static readonly string CN_AlphaY = "AlphaY";
        public static readonly string CN_DateX = "DateX";
        public static readonly string CN_DateY = "DateY";
        public static readonly string CN_AmtX = "AmtX";
        public static readonly string CN_AmtY = "AmtY";
        public static readonly string CN_NumX = "NumX";
        public static readonly string CN_NumY = "NumY";
        public static readonly string CN_StubType = "StubType";
        public static readonly string CN_PrintDueDate = "PrintDueDate";
        public static readonly string CN_PrintCheckNum = "PrintCheckNum";
        public static readonly string CN_VerboseDollars = "VerboseDollars";
        public static readonly string CN_ShowActNumOnCheck = "ShowActNumOnCheck";
        public static readonly string CN_ActNumX = "ActNumX";
        public static readonly string CN_ActNumY = "ActNumY";
        public static readonly string CN_ExtraPayee = "ExtraPayee";
        public static readonly string CN_ExtraPayeeX = "ExtraPayeeX";
        public static readonly string CN_ExtraPayeeY = "ExtraPayeeY";
        public static readonly string CN_HideCanadaDateLabel = "HideCanadaDateLabel";
        public static readonly string CN_HideDollarSign = "HideDollarSign";
        public static readonly string CN_PrintCoInfo = "PrintCoInfo";
        public static readonly string CN_PrintCoInfoX = "PrintCoInfoX";
        public static readonly string CN_PrintCoInfoY = "PrintCoInfoY";
        public static readonly string CN_PrintMICR = "PrintMICR";
        public static readonly string CN_PrintSignature = "PrintSignature";
        public static readonly string CN_SignX = "SignX";
        public static readonly string CN_SignY = "SignY";
        public static readonly string CN_PrintBankName = "PrintBankName";
        public static readonly string CN_PrintBankNameX = "PrintBankNameX";
        public static readonly string CN_PrintBankNameY = "PrintBankNameY";
        public static readonly string CN_PrintFR = "PrintFR";
        public static readonly string CN_PrintFRX = "PrintFRX";
        public static readonly string CN_PrintFRY = "PrintFRY";
        public static readonly string CN_InsertedBy = "InsertedBy";
        public static readonly string CN_InsertedDateTime = "InsertedDateTime";
        public static readonly string CN_LastChangedBy = "LastChangedBy";
        public static readonly string CN_LastChangedDateTime = "LastChangedDateTime";

        public static readonly int INSERTEDBY_SIZE = 100;
        public static readonly int LASTCHANGEDBY_SIZE = 100;


        //Get base model query and qualified column names
        internal static string BASE_QUERY = "SELECT [APCheckConfig].[SeqNum],[APCheckConfig].[TextX],[APCheckConfig].[TextY],[APCheckConfig].[AlphaX],[APCheckConfig].[AlphaY],[APCheckConfig].[DateX],[APCheckConfig].[DateY],[APCheckConfig].[AmtX],[APCheckConfig].[AmtY],[APCheckConfig].[NumX],[APCheckConfig].[NumY],[APCheckConfig].[StubType],[APCheckConfig].[PrintDueDate],[APCheckConfig].[PrintCheckNum],[APCheckConfig].[VerboseDollars],[APCheckConfig].[ShowActNumOnCheck],[APCheckConfig].[ActNumX],[APCheckConfig].[ActNumY],[APCheckConfig].[ExtraPayee],[APCheckConfig].[ExtraPayeeX],[APCheckConfig].[ExtraPayeeY],[APCheckConfig].[HideCanadaDateLabel],[APCheckConfig].[HideDollarSign],[APCheckConfig].[PrintCoInfo],[APCheckConfig].[PrintCoInfoX],[APCheckConfig].[PrintCoInfoY],[APCheckConfig].[PrintMICR],[APCheckConfig].[PrintSignature],[APCheckConfig].[SignX],[APCheckConfig].[SignY],[APCheckConfig].[PrintBankName],[APCheckConfig].[PrintBankNameX],[APCheckConfig].[PrintBankNameY],[APCheckConfig].[PrintFR],[APCheckConfig].[PrintFRX],[APCheckConfig].[PrintFRY],[APCheckConfig].[InsertedBy],[APCheckConfig].[InsertedDateTime],[APCheckConfig].[LastChangedBy],[APCheckConfig].[LastChangedDateTime] FROM [dbo].[APCheckConfig] WITH(NOLOCK) ";

        //Cached values the model had when it was loaded
        private int _seqNum;
        /// <summary>
        /// Only the constructors, Init, Delete and a failed insert in Save assign these copies;
        /// property setters and Merge leave them alone. Save's UPDATE branch sends a column only
        /// when its property differs from its copy here, and ResetFromCached copies them back onto
        /// the properties. Example: a row is loaded with TextX 40 and TextX is then set to 55. Save
        /// writes [TextX]=55 and nothing else, while ResetFromCached would instead return TextX to
        /// 40.
        /// </summary>
        private int _textX;
        private int _textY;
        private int _alphaX;
        private int _alphaY;
        private int _dateX;
        private int _dateY;
        private int _amtX;
        private int _amtY;
        private int _numX;
        private int _numY;
        private int _stubType;
        private bool _printDueDate;
        private bool _printCheckNum;
        private bool _verboseDollars;
        private bool _showActNumOnCheck;
        private int _actNumX;
        private int _actNumY;
        private bool _extraPayee;
        private int _extraPayeeX;
        private int _extraPayeeY;
        private bool _hideCanadaDateLabel;
        private bool _hideDollarSign;
        private bool _printCoInfo;
        private int _printCoInfoX;
        private int _printCoInfoY;
        private bool _printMICR;
        private bool _printSignature;
        private int _signX;
        private int _signY;
        private bool _printBankName;
        private int _printBankNameX;
        private int _printBankNameY;
        private bool _printFR;
        private int _printFRX;
        private int _printFRY;
        /// <summary>
        /// Save never compares the four audit copies. They let ResetFromCached restore the audit
        /// properties along with the data fields.
        /// </summary>
        private string _insertedBy;
        private DateTime? _insertedDateTime;
        private string _lastChangedBy;
        private DateTime? _lastChangedDateTime;
        
            
        /// <summary>
        /// Initializing constructor
        /// </summary>
        public APCheckConfig()
            :base()
        {

            // Every property and its copy start equal, at zero, false, empty string or null, so a
            // new model has no pending changes. SeqNum 0 makes ExistsInDatabase false, which sends
            // the first Save down the insert path.
            this.SeqNum = this._seqNum = 0;
            this.TextX = this._textX = 0;
            this.TextY = this._textY = 0;
            this.AlphaX = this._alphaX = 0;
            this.AlphaY = this._alphaY = 0;
            this.DateX = this._dateX = 0;
            this.DateY = this._dateY = 0;
            this.AmtX = this._amtX = 0;
            this.AmtY = this._amtY = 0;
            this.NumX = this._numX = 0;
            this.NumY = this._numY = 0;
            this.StubType = this._stubType = 0;
            this.PrintDueDate = this._printDueDate = false;
            this.PrintCheckNum = this._printCheckNum = false;
            this.VerboseDollars = this._verboseDollars = false;
            this.ShowActNumOnCheck = this._showActNumOnCheck = false;
            this.ActNumX = this._actNumX = 0;
            this.ActNumY = this._actNumY = 0;
            this.ExtraPayee = this._extraPayee = false;
            this.ExtraPayeeX = this._extraPayeeX = 0;
            this.ExtraPayeeY = this._extraPayeeY = 0;
            this.HideCanadaDateLabel = this._hideCanadaDateLabel = false;
            this.HideDollarSign = this._hideDollarSign = false;
            this.PrintCoInfo = this._printCoInfo = false;
            this.PrintCoInfoX = this._printCoInfoX = 0;
            this.PrintCoInfoY = this._printCoInfoY = 0;
            this.PrintMICR = this._printMICR = false;
            this.PrintSignature = this._printSignature = false;
            this.SignX = this._signX = 0;
            this.SignY = this._signY = 0;
            this.PrintBankName = this._printBankName = false;
            this.PrintBankNameX = this._printBankNameX = 0;
            this.PrintBankNameY = this._printBankNameY = 0;
            this.PrintFR = this._printFR = false;
            this.PrintFRX = this._printFRX = 0;
            this.PrintFRY = this._printFRY = 0;
            this.InsertedBy = this._insertedBy = "";
            this.InsertedDateTime = this._insertedDateTime = null;
            this.LastChangedBy = this._lastChangedBy = "";
            this.LastChangedDateTime = this._lastChangedDateTime = null;
                
            // AddOnInit gets true only here; every other constructor and Merge pass false. When
            // another constructor chains through this one with a source to load, AddOnInit
            // therefore runs twice, first with true and then with false.
            this.AddOnInit(true);


        }

            
        /// <summary>
        /// Copy constructor
        /// </summary> 
        /// /// <param name="apcheckconfig">The source APCheckConfig model</param>          
        /// <param name="clearPrimaryKey">Indicates whether or not primary key will
        ///         be retained in the destination model</param>   
        public APCheckConfig(APCheckConfig apcheckconfig, bool clearPrimaryKey = true)
            :this()
        {       
            // A null source leaves the blank model built by this() as it is, and AddOnInit(false)
            // is then not called.
            if (apcheckconfig != null)
            {
                //Copy the primary key fields from source to destination model
                if(!clearPrimaryKey)
                {
                    // With the default clearPrimaryKey of true, SeqNum stays 0. The copy is then a
                    // new model that Save inserts under a fresh key instead of updating the
                    // source's row. Pass false to get a model that Save treats as the same row.
                    this.SeqNum = this._seqNum = apcheckconfig.SeqNum;
                }
                
                //Copy data fields from source to destination model
                this.TextX = this._textX = apcheckconfig.TextX;
                // The property and the cached copy both take the source's current property value,
                // not the source's cached value. Any unsaved edits in the source therefore become
                // the copy's baseline, and a later Save on a copy that kept the key does not send
                // them as changes.
                this.TextY = this._textY = apcheckconfig.TextY;
                this.AlphaX = this._alphaX = apcheckconfig.AlphaX;
                this.AlphaY = this._alphaY = apcheckconfig.AlphaY;
                this.DateX = this._dateX = apcheckconfig.DateX;
                this.DateY = this._dateY = apcheckconfig.DateY;
                this.AmtX = this._amtX = apcheckconfig.AmtX;
                this.AmtY = this._amtY = apcheckconfig.AmtY;
                this.NumX = this._numX = apcheckconfig.NumX;
                this.NumY = this._numY = apcheckconfig.NumY;
                this.StubType = this._stubType = apcheckconfig.StubType;
                this.PrintDueDate = this._printDueDate = apcheckconfig.PrintDueDate;
                this.PrintCheckNum = this._printCheckNum = apcheckconfig.PrintCheckNum;
                this.VerboseDollars = this._verboseDollars = apcheckconfig.VerboseDollars;
                this.ShowActNumOnCheck = this._showActNumOnCheck = apcheckconfig.ShowActNumOnCheck;
                this.ActNumX = this._actNumX = apcheckconfig.ActNumX;
                this.ActNumY = this._actNumY = apcheckconfig.ActNumY;
                this.ExtraPayee = this._extraPayee = apcheckconfig.ExtraPayee;
                this.ExtraPayeeX = this._extraPayeeX = apcheckconfig.ExtraPayeeX;
                this.ExtraPayeeY = this._extraPayeeY = apcheckconfig.ExtraPayeeY;
                this.HideCanadaDateLabel = this._hideCanadaDateLabel = apcheckconfig.HideCanadaDateLabel;
                this.HideDollarSign = this._hideDollarSign = apcheckconfig.HideDollarSign;
                this.PrintCoInfo = this._printCoInfo = apcheckconfig.PrintCoInfo;
                this.PrintCoInfoX = this._printCoInfoX = apcheckconfig.PrintCoInfoX;
                this.PrintCoInfoY = this._printCoInfoY = apcheckconfig.PrintCoInfoY;
                this.PrintMICR = this._printMICR = apcheckconfig.PrintMICR;
                this.PrintSignature = this._printSignature = apcheckconfig.PrintSignature;
                this.SignX = this._signX = apcheckconfig.SignX;
                this.SignY = this._signY = apcheckconfig.SignY;
                this.PrintBankName = this._printBankName = apcheckconfig.PrintBankName;
                this.PrintBankNameX = this._printBankNameX = apcheckconfig.PrintBankNameX;
                this.PrintBankNameY = this._printBankNameY = apcheckconfig.PrintBankNameY;
                this.PrintFR = this._printFR = apcheckconfig.PrintFR;
                this.PrintFRX = this._printFRX = apcheckconfig.PrintFRX;
                this.PrintFRY = this._printFRY = apcheckconfig.PrintFRY;
                // Audit values are copied even when the key is cleared. A new copy therefore
                // carries the source's InsertedBy and dates until a successful insert refreshes it
                // from the new row.
                this.InsertedBy = this._insertedBy = apcheckconfig.InsertedBy;
                this.InsertedDateTime = this._insertedDateTime = apcheckconfig.InsertedDateTime;
                this.LastChangedBy = this._lastChangedBy = apcheckconfig.LastChangedBy;
                this.LastChangedDateTime = this._lastChangedDateTime = apcheckconfig.LastChangedDateTime;
            
                this.AddOnInit(false);
            }
        }

            
        /// <summary>
        /// Initializes a new instance of the <see cref="APCheckConfig"/> class.
        /// </summary>
        /// <param name="rs">The <see cref="SqlDataReader"/> instance with which to initialize the values.</param>
        internal APCheckConfig(SqlDataReader rs)
            :this()
        {            
            
            //Copy data from result set to model fields
            this.Init(rs);
            
            // Init has already filled both the properties and the cached copies from the reader's
            // current row, so the new model starts with no pending changes. The reader must
            // already be positioned on a row by Read before this constructor is called.
            this.AddOnInit(false);
                        

        }
        
        /// <summary>
        /// Init model from <see cref="SqlDataReader"/> instance
        /// </summary>
        /// <param name="rs">The <see cref="SqlDataReader"/> instance with which to initialize the values</param>
        private void Init(SqlDataReader rs)
        {
           
            //See APCheckConfig.BASE_QUERY to see column order for rs.GetXXX()           
            this.SeqNum = this._seqNum = rs.GetInt32(0);               
            // Each index is the column's position in BASE_QUERY, from 0 for SeqNum through 39 for
            // LastChangedDateTime. Adding, removing or reordering a column there shifts every
            // later index here. GetInt32 and GetString throw on a database NULL, so these columns
            // must hold values in every row read.
            this.TextX = this._textX = rs.GetInt32(1);               
            this.TextY = this._textY = rs.GetInt32(2);               
            this.AlphaX = this._alphaX = rs.GetInt32(3);               
            this.AlphaY = this._alphaY = rs.GetInt32(4);               
            this.DateX = this._dateX = rs.GetInt32(5);               
            this.DateY = this._dateY = rs.GetInt32(6);               
            this.AmtX = this._amtX = rs.GetInt32(7);               
            this.AmtY = this._amtY = rs.GetInt32(8);               
            this.NumX = this._numX = rs.GetInt32(9);               
            this.NumY = this._numY = rs.GetInt32(10);               
            this.StubType = this._stubType = rs.GetInt32(11);               
            // Flag columns are read with GetByte, so the column must come back from the server as
            // a single byte. The byte is converted to bool through Utilities.ConvertType, with
            // false given as the fallback argument.
            this.PrintDueDate = this._printDueDate = Utilities.ConvertType<bool>(rs.GetByte(12), false);               
            this.PrintCheckNum = this._printCheckNum = Utilities.ConvertType<bool>(rs.GetByte(13), false);               
            this.VerboseDollars = this._verboseDollars = Utilities.ConvertType<bool>(rs.GetByte(14), false);               
            this.ShowActNumOnCheck = this._showActNumOnCheck = Utilities.ConvertType<bool>(rs.GetByte(15), false);               
            this.ActNumX = this._actNumX = rs.GetInt32(16);               
            this.ActNumY = this._actNumY = rs.GetInt32(17);               
            this.ExtraPayee = this._extraPayee = Utilities.ConvertType<bool>(rs.GetByte(18), false);               
            this.ExtraPayeeX = this._extraPayeeX = rs.GetInt32(19);               
            this.ExtraPayeeY = this._extraPayeeY = rs.GetInt32(20);               
            this.HideCanadaDateLabel = this._hideCanadaDateLabel = Utilities.ConvertType<bool>(rs.GetByte(21), false);               
            this.HideDollarSign = this._hideDollarSign = Utilities.ConvertType<bool>(rs.GetByte(22), false);               
            this.PrintCoInfo = this._printCoInfo = Utilities.ConvertType<bool>(rs.GetByte(23), false);               
            this.PrintCoInfoX = this._printCoInfoX = rs.GetInt32(24);               
            this.PrintCoInfoY = this._printCoInfoY = rs.GetInt32(25);               
            this.PrintMICR = this._printMICR = Utilities.ConvertType<bool>(rs.GetByte(26), false);               
            this.PrintSignature = this._printSignature = Utilities.ConvertType<bool>(rs.GetByte(27), false);               
            this.SignX = this._signX = rs.GetInt32(28);               
            this.SignY = this._signY = rs.GetInt32(29);               
            this.PrintBankName = this._printBankName = Utilities.ConvertType<bool>(rs.GetByte(30), false);               
            this.PrintBankNameX = this._printBankNameX = rs.GetInt32(31);               
            this.PrintBankNameY = this._printBankNameY = rs.GetInt32(32);               
            this.PrintFR = this._printFR = Utilities.ConvertType<bool>(rs.GetByte(33), false);               
            this.PrintFRX = this._printFRX = rs.GetInt32(34);               
            this.PrintFRY = this._printFRY = rs.GetInt32(35);               
            // Text columns pass through Utilities.EvalStringIgnoreTab. The two timestamps come
            // through SqlHelper.GetNullableDate and are stored as DateTime?, so the audit dates
            // may be null.
            this.InsertedBy = this._insertedBy = Utilities.EvalStringIgnoreTab(rs.GetString(36));               
            this.InsertedDateTime = this._insertedDateTime = SqlHelper.GetNullableDate(rs, 37);               
            this.LastChangedBy = this._lastChangedBy = Utilities.EvalStringIgnoreTab(rs.GetString(38));               
            this.LastChangedDateTime = this._lastChangedDateTime = SqlHelper.GetNullableDate(rs, 39);               
            
        }

        
        
        /// <summary>
        /// Copy data from APCheckConfig instance to this instance
        /// </summary>
        /// <param name="apcheckconfig">The APCheckConfig instance to merge into this instance</param>        
        public void Merge(APCheckConfig apcheckconfig)
        {
            // Merge copies every property except SeqNum onto this model and leaves the cached
            // copies untouched, so the merged values count as pending changes. A later Save sends
            // every column whose merged value differs from what was loaded, and ResetFromCached
            // undoes the whole merge.
            if (apcheckconfig != null)
            {
                
                //Copy data fields from source to destination model                  
                this.TextX = apcheckconfig.TextX;
                this.TextY = apcheckconfig.TextY;
                this.AlphaX = apcheckconfig.AlphaX;
                this.AlphaY = apcheckconfig.AlphaY;
                this.DateX = apcheckconfig.DateX;
                this.DateY = apcheckconfig.DateY;
                this.AmtX = apcheckconfig.AmtX;
                this.AmtY = apcheckconfig.AmtY;
                this.NumX = apcheckconfig.NumX;
                this.NumY = apcheckconfig.NumY;
                this.StubType = apcheckconfig.StubType;
                this.PrintDueDate = apcheckconfig.PrintDueDate;
                this.PrintCheckNum = apcheckconfig.PrintCheckNum;
                this.VerboseDollars = apcheckconfig.VerboseDollars;
                this.ShowActNumOnCheck = apcheckconfig.ShowActNumOnCheck;
                this.ActNumX = apcheckconfig.ActNumX;
                this.ActNumY = apcheckconfig.ActNumY;
                this.ExtraPayee = apcheckconfig.ExtraPayee;
                this.ExtraPayeeX = apcheckconfig.ExtraPayeeX;
                this.ExtraPayeeY = apcheckconfig.ExtraPayeeY;
                this.HideCanadaDateLabel = apcheckconfig.HideCanadaDateLabel;
                this.HideDollarSign = apcheckconfig.HideDollarSign;
                this.PrintCoInfo = apcheckconfig.PrintCoInfo;
                this.PrintCoInfoX = apcheckconfig.PrintCoInfoX;
                this.PrintCoInfoY = apcheckconfig.PrintCoInfoY;
                this.PrintMICR = apcheckconfig.PrintMICR;
                this.PrintSignature = apcheckconfig.PrintSignature;
                this.SignX = apcheckconfig.SignX;
                this.SignY = apcheckconfig.SignY;
                this.PrintBankName = apcheckconfig.PrintBankName;
                this.PrintBankNameX = apcheckconfig.PrintBankNameX;
                this.PrintBankNameY = apcheckconfig.PrintBankNameY;
                this.PrintFR = apcheckconfig.PrintFR;
                this.PrintFRX = apcheckconfig.PrintFRX;
                this.PrintFRY = apcheckconfig.PrintFRY;
                // The audit properties are merged too. Save's WHERE clause uses
                // this.LastChangedDateTime, so merging from a source read at another time changes
                // which row version the next UPDATE requires.
                this.InsertedBy = apcheckconfig.InsertedBy;
                this.InsertedDateTime = apcheckconfig.InsertedDateTime;
                this.LastChangedBy = apcheckconfig.LastChangedBy;
                this.LastChangedDateTime = apcheckconfig.LastChangedDateTime;
                
            }
                
            // This call sits outside the null check, so AddOnInit(false) runs whether or not
            // anything was copied.
            this.AddOnInit(false);

        }

        #region Properties

        /// <summary>Identity field</summary>
        public int SeqNum { get; internal set; }
        /// <summary>
        /// These are plain auto-properties, so setting one records nothing. A change is found only
        /// when Save compares the property with its cached copy, so setting a value back to what
        /// was loaded cancels the change.
        /// </summary>
        public int TextX { get; set; }
        public int TextY { get; set; }
        public int AlphaX { get; set; }
        public int AlphaY { get; set; }
        public int DateX { get; set; }
        public int DateY { get; set; }
        public int AmtX { get; set; }
        public int AmtY { get; set; }
        public int NumX { get; set; }
        public int NumY { get; set; }
        public int StubType { get; set; }
        public bool PrintDueDate { get; set; }
        public bool PrintCheckNum { get; set; }
        public bool VerboseDollars { get; set; }
        public bool ShowActNumOnCheck { get; set; }
        public int ActNumX { get; set; }
        public int ActNumY { get; set; }
        public bool ExtraPayee { get; set; }
        public int ExtraPayeeX { get; set; }
        public int ExtraPayeeY { get; set; }
        public bool HideCanadaDateLabel { get; set; }
        public bool HideDollarSign { get; set; }
        public bool PrintCoInfo { get; set; }
        public int PrintCoInfoX { get; set; }
        public int PrintCoInfoY { get; set; }
        public bool PrintMICR { get; set; }
        public bool PrintSignature { get; set; }
        public int SignX { get; set; }
        public int SignY { get; set; }
        public bool PrintBankName { get; set; }
        public int PrintBankNameX { get; set; }
        public int PrintBankNameY { get; set; }
        public bool PrintFR { get; set; }
        public int PrintFRX { get; set; }
        public int PrintFRY { get; set; }
        /// <summary>
        /// The audit properties can only be set inside the assembly. Save never writes them and
        /// Init fills them from the row, so after a successful Save they show whatever the stored
        /// row holds.
        /// </summary>
        public string InsertedBy { get; internal set; }
        public DateTime? InsertedDateTime { get; internal set; }
        public string LastChangedBy { get; internal set; }
        public DateTime? LastChangedDateTime { get; internal set; }

        #endregion
                        
         #region AbstractModel Overrides

         /// <summary>
         /// Indicates whether or not this instance will be inserted as a new record 
         /// if <see cref="Save"/> is called; otherwise, an update will occur.
         /// </summary>
         public override bool IsInsert
         {
            get
            {
                // IsInsert depends on SeqNum alone through ExistsInDatabase: it is true exactly
                // when SeqNum is 0, and no query is made.
                return !(this.ExistsInDatabase);
            }
         }   

         /// <summary>
         /// Get friendly display identity
         /// </summary>
         public override string DefaultFriendlyIdentity
         {
            get
            {
                // The key is shown as text, so an unsaved model shows '0'.
                return this.SeqNum.ToString();
            }
         }

         /// <summary>
         /// Get friendly display name
         /// </summary>
         public override string DefaultFriendlyName
         {
            get
            {
                // Every instance reports the table name as its friendly name, whatever its key.
                return TABLE;
            }
         }
 
         /// <summary>
         /// Saves to database; inserts if model is new; otherwise, updates model.
         /// </summary>
         /// <param name="skipValidation">if set to <c>true</c> [skip validation].</param>
         /// <returns><see cref="OperationResponseList"/></returns>
         public override OperationResponseList Save(bool skipValidation = false)
         {                   
             OperationResponseList response = null;
             IDataValidator validator = null;
                
             try
             {

                // The command comes from DbLogon.SqlCommand, and the using block disposes of it
                // when Save leaves. Both branches build their text and parameters on this one
                // command.
                using (SqlCommand cmd = DbLogon.SqlCommand)
                {
                     
                     //Update model?, or Insert model?:
                     if (this.ExistsInDatabase)
                     {
                        response  = new OperationResponseList(ModelOperation.Update, skipValidation, this);
                        // PreSave receives the response before validation runs. If the response
                        // reports an error after validation, no SQL runs and PostSave is not
                        // called for this update.
                        this.PreSave(response, skipValidation);
                        //Validate:                              
                        if (!skipValidation)
                        {                                                    
                            // Validation runs only when skipValidation is false. Its result is
                            // stored on the response, and the IsError check below decides whether
                            // anything is written.
                            validator = this.GetDataValidator();
                            response.Validation = validator.Validate(ModelOperation.Update);                       
                        }

                        if (!response.IsError)
                        {
                                                    
                            bool first = true;                           
                            // updateModel becomes true at the first changed column. If it stays
                            // false, the assembled UPDATE is never executed and no Refresh
                            // happens, but PostSave still runs.
                            bool updateModel = false;

                            // Only the 35 data columns, TextX through PrintFRY, can appear in the
                            // SET list. SeqNum is the key and the four audit columns are never
                            // written here.
                            cmd.CommandText = "UPDATE [dbo].[APCheckConfig] SET ";  
                            // Each block below follows one pattern: compare the property with its
                            // copy and, if they differ, append the column, add its parameter and
                            // set updateModel and first. The SET list follows the order of these
                            // blocks, not the order in which properties were changed.
                            if (this.TextX != this._textX)
                            {                                                                    
                                // first starts true and is cleared after the first changed
                                // column. That puts "," before every assignment except the first.
                                // Example: if TextX and AmtY changed, the text becomes "SET
                                // [TextX]=@TextX,[AmtY]=@AmtY".
                                cmd.CommandText = cmd.CommandText + (!first ? "," : "") + "[TextX]=@TextX";
                                SqlHelper.AddWithValue(cmd, "@TextX", this.TextX);                                                   
                                updateModel = true;
                                first = false;
                            }
                            if (this.TextY != this._textY)
                            {                                                                    
                                cmd.CommandText = cmd.CommandText + (!first ? "," : "") + "[TextY]=@TextY";
                                SqlHelper.AddWithValue(cmd, "@TextY", this.TextY);                                                   
                                updateModel = true;
                                first = false;
                            }
                            if (this.AlphaX != this._alphaX)
                            {                                                                    
                                cmd.CommandText = cmd.CommandText + (!first ? "," : "") + "[AlphaX]=@AlphaX";
                                SqlHelper.AddWithValue(cmd, "@AlphaX", this.AlphaX);                                                   
                                updateModel = true;
                                first = false;
                            }
                            if (this.AlphaY != this._alphaY)
                            {                                                                    
                                cmd.CommandText = cmd.CommandText + (!first ? "," : "") + "[AlphaY]=@AlphaY";
                                SqlHelper.AddWithValue(cmd, "@AlphaY", this.AlphaY);                                                   
                                updateModel = true;
                                first = false;
                            }
                            if (this.DateX != this._dateX)
                            {                                                                    
                                cmd.CommandText = cmd.CommandText + (!first ? "," : "") + "[DateX]=@DateX";
                                SqlHelper.AddWithValue(cmd, "@DateX", this.DateX);                                                   
                                updateModel = true;
                                first = false;
                            }
                            if (this.DateY != this._dateY)
                            {                                                                    
                                cmd.CommandText = cmd.CommandText + (!first ? "," : "") + "[DateY]=@DateY";
                                SqlHelper.AddWithValue(cmd, "@DateY", this.DateY);                                                   
                                updateModel = true;
                                first = false;
                            }
                            if (this.AmtX != this._amtX)
                            {                                                                    
                                cmd.CommandText = cmd.CommandText + (!first ? "," : "") + "[AmtX]=@AmtX";
                                SqlHelper.AddWithValue(cmd, "@AmtX", this.AmtX);                                                   
                                updateModel = true;
                                first = false;
                            }
                            if (this.AmtY != this._amtY)
                            {                                                                    
                                cmd.CommandText = cmd.CommandText + (!first ? "," : "") + "[AmtY]=@AmtY";
                                SqlHelper.AddWithValue(cmd, "@AmtY", this.AmtY);                                                   
                                updateModel = true;
                                first = false;
                            }
                            if (this.NumX != this._numX)
                            {                                                                    
                                cmd.CommandText = cmd.CommandText + (!first ? "," : "") + "[NumX]=@NumX";
                                SqlHelper.AddWithValue(cmd, "@NumX", this.NumX);                                                   
                                updateModel = true;
                                first = false;
                            }
                            if (this.NumY != this._numY)
                            {                                                                    
                                cmd.CommandText = cmd.CommandText + (!first ? "," : "") + "[NumY]=@NumY";
                                SqlHelper.AddWithValue(cmd, "@NumY", this.NumY);                                                   
                                updateModel = true;
                                first = false;
                            }
                            if (this.StubType != this._stubType)
                            {                                                                    
                                cmd.CommandText = cmd.CommandText + (!first ? "," : "") + "[StubType]=@StubType";
                                SqlHelper.AddWithValue(cmd, "@StubType", this.StubType);                                                   
                                updateModel = true;
                                first = false;
                            }
                            // The flag blocks compare bool values, so a flag counts as changed
                            // only when it actually flips between true and false.
                            if (this.PrintDueDate != this._printDueDate)
                            {                                                                    
                                cmd.CommandText = cmd.CommandText + (!first ? "," : "") + "[PrintDueDate]=@PrintDueDate";
                                SqlHelper.AddWithValue(cmd, "@PrintDueDate", this.PrintDueDate);                                                   
                                updateModel = true;
                                first = false;
                            }
                            if (this.PrintCheckNum != this._printCheckNum)
                            {                                                                    
                                cmd.CommandText = cmd.CommandText + (!first ? "," : "") + "[PrintCheckNum]=@PrintCheckNum";
                                SqlHelper.AddWithValue(cmd, "@PrintCheckNum", this.PrintCheckNum);                                                   
                                updateModel = true;
                                first = false;
                            }
                            if (this.VerboseDollars != this._verboseDollars)
                            {                                                                    
                                cmd.CommandText = cmd.CommandText + (!first ? "," : "") + "[VerboseDollars]=@VerboseDollars";
                                SqlHelper.AddWithValue(cmd, "@VerboseDollars", this.VerboseDollars);                                                   
                                updateModel = true;
                                first = false;
                            }
                            if (this.ShowActNumOnCheck != this._showActNumOnCheck)
                            {                                                                    
                                cmd.CommandText = cmd.CommandText + (!first ? "," : "") + "[ShowActNumOnCheck]=@ShowActNumOnCheck";
                                SqlHelper.AddWithValue(cmd, "@ShowActNumOnCheck", this.ShowActNumOnCheck);                                                   
                                updateModel = true;
                                first = false;
                            }
                            if (this.ActNumX != this._actNumX)
                            {                                                                    
                                cmd.CommandText = cmd.CommandText + (!first ? "," : "") + "[ActNumX]=@ActNumX";
                                SqlHelper.AddWithValue(cmd, "@ActNumX", this.ActNumX);                                                   
                                updateModel = true;
                                first = false;
                            }
                            if (this.ActNumY != this._actNumY)
                            {                                                                    
                                cmd.CommandText = cmd.CommandText + (!first ? "," : "") + "[ActNumY]=@ActNumY";
                                SqlHelper.AddWithValue(cmd, "@ActNumY", this.ActNumY);                                                   
                                updateModel = true;
                                first = false;
                            }
                            if (this.ExtraPayee != this._extraPayee)
                            {                                                                    
                                cmd.CommandText = cmd.CommandText + (!first ? "," : "") + "[ExtraPayee]=@ExtraPayee";
                                SqlHelper.AddWithValue(cmd, "@ExtraPayee", this.ExtraPayee);                                                   
                                updateModel = true;
                                first = false;
                            }
                            if (this.ExtraPayeeX != this._extraPayeeX)
                            {                                                                    
                                cmd.CommandText = cmd.CommandText + (!first ? "," : "") + "[ExtraPayeeX]=@ExtraPayeeX";
                                SqlHelper.AddWithValue(cmd, "@ExtraPayeeX", this.ExtraPayeeX);                                                   
                                updateModel = true;
                                first = false;
                            }
                            if (this.ExtraPayeeY != this._extraPayeeY)
                            {                                                                    
                                cmd.CommandText = cmd.CommandText + (!first ? "," : "") + "[ExtraPayeeY]=@ExtraPayeeY";
                                SqlHelper.AddWithValue(cmd, "@ExtraPayeeY", this.ExtraPayeeY);                                                   
                                updateModel = true;
                                first = false;
                            }
                            if (this.HideCanadaDateLabel != this._hideCanadaDateLabel)
                            {                                                                    
                                cmd.CommandText = cmd.CommandText + (!first ? "," : "") + "[HideCanadaDateLabel]=@HideCanadaDateLabel";
                                SqlHelper.AddWithValue(cmd, "@HideCanadaDateLabel", this.HideCanadaDateLabel);                                                   
                                updateModel = true;
                                first = false;
                            }
                            if (this.HideDollarSign != this._hideDollarSign)
                            {                                                                    
                                cmd.CommandText = cmd.CommandText + (!first ? "," : "") + "[HideDollarSign]=@HideDollarSign";
                                SqlHelper.AddWithValue(cmd, "@HideDollarSign", this.HideDollarSign);                                                   
                                updateModel = true;
                                first = false;
                            }
                            if (this.PrintCoInfo != this._printCoInfo)
                            {                                                                    
                                cmd.CommandText = cmd.CommandText + (!first ? "," : "") + "[PrintCoInfo]=@PrintCoInfo";
                                SqlHelper.AddWithValue(cmd, "@PrintCoInfo", this.PrintCoInfo);                                                   
                                updateModel = true;
                                first = false;
                            }
                            if (this.PrintCoInfoX != this._printCoInfoX)
                            {                                                                    
                                cmd.CommandText = cmd.CommandText + (!first ? "," : "") + "[PrintCoInfoX]=@PrintCoInfoX";
                                SqlHelper.AddWithValue(cmd, "@PrintCoInfoX", this.PrintCoInfoX);                                                   
                                updateModel = true;
                                first = false;
                            }
                            if (this.PrintCoInfoY != this._printCoInfoY)
                            {                                                                    
                                cmd.CommandText = cmd.CommandText + (!first ? "," : "") + "[PrintCoInfoY]=@PrintCoInfoY";
                                SqlHelper.AddWithValue(cmd, "@PrintCoInfoY", this.PrintCoInfoY);                                                   
                                updateModel = true;
                                first = false;
                            }
                            if (this.PrintMICR != this._printMICR)
                            {                                                                    
                                cmd.CommandText = cmd.CommandText + (!first ? "," : "") + "[PrintMICR]=@PrintMICR";
                                SqlHelper.AddWithValue(cmd, "@PrintMICR", this.PrintMICR);                                                   
                                updateModel = true;
                                first = false;
                            }
                            if (this.PrintSignature != this._printSignature)
                            {                                                                    
                                cmd.CommandText = cmd.CommandText + (!first ? "," : "") + "[PrintSignature]=@PrintSignature";
                                SqlHelper.AddWithValue(cmd, "@PrintSignature", this.PrintSignature);                                                   
                                updateModel = true;
                                first = false;
                            }
                            if (this.SignX != this._signX)
                            {                                                                    
                                cmd.CommandText = cmd.CommandText + (!first ? "," : "") + "[SignX]=@SignX";
                                SqlHelper.AddWithValue(cmd, "@SignX", this.SignX);                                                   
                                updateModel = true;
                                first = false;
                            }
                            if (this.SignY != this._signY)
                            {                                                                    
                                cmd.CommandText = cmd.CommandText + (!first ? "," : "") + "[SignY]=@SignY";
                                SqlHelper.AddWithValue(cmd, "@SignY", this.SignY);                                                   
                                updateModel = true;
                                first = false;
                            }
                            if (this.PrintBankName != this._printBankName)
                            {                                                                    
                                cmd.CommandText = cmd.CommandText + (!first ? "," : "") + "[PrintBankName]=@PrintBankName";
                                SqlHelper.AddWithValue(cmd, "@PrintBankName", this.PrintBankName);                                                   
                                updateModel = true;
                                first = false;
                            }
                            if (this.PrintBankNameX != this._printBankNameX)
                            {                                                                    
                                cmd.CommandText = cmd.CommandText + (!first ? "," : "") + "[PrintBankNameX]=@PrintBankNameX";
                                SqlHelper.AddWithValue(cmd, "@PrintBankNameX", this.PrintBankNameX);                                                   
                                updateModel = true;
                                first = false;
                            }
                            if (this.PrintBankNameY != this._printBankNameY)
                            {                                                                    
                                cmd.CommandText = cmd.CommandText + (!first ? "," : "") + "[PrintBankNameY]=@PrintBankNameY";
                                SqlHelper.AddWithValue(cmd, "@PrintBankNameY", this.PrintBankNameY);                                                   
                                updateModel = true;
                                first = false;
                            }
                            if (this.PrintFR != this._printFR)
                            {                                                                    
                                cmd.CommandText = cmd.CommandText + (!first ? "," : "") + "[PrintFR]=@PrintFR";
                                SqlHelper.AddWithValue(cmd, "@PrintFR", this.PrintFR);                                                   
                                updateModel = true;
                                first = false;
                            }
                            if (this.PrintFRX != this._printFRX)
                            {                                                                    
                                cmd.CommandText = cmd.CommandText + (!first ? "," : "") + "[PrintFRX]=@PrintFRX";
                                SqlHelper.AddWithValue(cmd, "@PrintFRX", this.PrintFRX);                                                   
                                updateModel = true;
                                first = false;
                            }
                            if (this.PrintFRY != this._printFRY)
                            {                                                                    
                                cmd.CommandText = cmd.CommandText + (!first ? "," : "") + "[PrintFRY]=@PrintFRY";
                                SqlHelper.AddWithValue(cmd, "@PrintFRY", this.PrintFRY);                                                   
                                updateModel = true;
                                first = false;
                            }

                             
                            //Append Where clause to query with optimistic lock field
                            cmd.CommandText += " WHERE [SeqNum]=@SeqNum ";
                            SqlHelper.AddWithValue(cmd, "@SeqNum", this.SeqNum);                                                     
                            // The stored row must still carry the LastChangedDateTime this model
                            // read. If that column changed since the read, for instance from T1 to
                            // T2, no row matches and the UPDATE changes nothing.
                            if (this.LastChangedDateTime == null)
                            {
                               // A null timestamp needs IS NULL, because a comparison with =
                               // against NULL never matches a row in SQL.
                               cmd.CommandText += "AND [LastChangedDateTime] IS NULL";
                            }
                            else
                            {
                                cmd.CommandText += "AND [LastChangedDateTime]=@LastChangedDateTime";
                                SqlHelper.AddWithValue(cmd, "@LastChangedDateTime", this.LastChangedDateTime.Value);                                  
                            }
                            
                            // The WHERE clause and its parameters are built even when nothing
                            // changed, but the command runs only when at least one column was
                            // added to the SET list.
                            if (updateModel)
                            {
                                // The helper's result is stored on the response under the key
                                // Save. On an error the model keeps its edited properties and old
                                // cached copies, so ResetFromCached or another Save can follow.
                                SqlResponse save = SqlHelper.ExecuteUpdateWithErrorReporting(cmd, 1);
                                response.AddResult("Save", save);
                                
                                //Refresh:
                                if (!save.IsError)
                                {
                                    // Refresh re-reads the row by SeqNum and runs Init, which
                                    // resets both properties and cached copies to the stored
                                    // values. The next Save then starts with no pending changes
                                    // and uses whatever LastChangedDateTime the row now holds in
                                    // its WHERE clause.
                                    this.Refresh();
                                }
                            }

                            // PostSave runs after every update attempt that passed validation,
                            // including one with no changed columns and one whose SQL reported an
                            // error.
                            this.PostSave(response, skipValidation);
                        }
                        
                     }
                     else
                     {
                        
                        // The insert path is reached only when SeqNum is 0. A validation error
                        // stops it before a key is taken, so SeqNum then stays 0.
                        response  = new OperationResponseList(ModelOperation.Insert, skipValidation, this);
                        this.PreSave(response, skipValidation);
                        //Validate:
                        if (!skipValidation)
                        {                                                                                  
                            validator = this.GetDataValidator();
                            response.Validation = validator.Validate(ModelOperation.Insert);
                        }

                        if(!response.IsError)
                        {                                                
                            //Insert into db:
                            cmd.CommandText = "INSERT INTO [dbo].[APCheckConfig] ([SeqNum],[TextX],[TextY],[AlphaX],[AlphaY],[DateX],[DateY],[AmtX],[AmtY],[NumX],[NumY],[StubType],[PrintDueDate],[PrintCheckNum],[VerboseDollars],[ShowActNumOnCheck],[ActNumX],[ActNumY],[ExtraPayee],[ExtraPayeeX],[ExtraPayeeY],[HideCanadaDateLabel],[HideDollarSign],[PrintCoInfo],[PrintCoInfoX],[PrintCoInfoY],[PrintMICR],[PrintSignature],[SignX],[SignY],[PrintBankName],[PrintBankNameX],[PrintBankNameY],[PrintFR],[PrintFRX],[PrintFRY]) VALUES (@SeqNum,@TextX,@TextY,@AlphaX,@AlphaY,@DateX,@DateY,@AmtX,@AmtY,@NumX,@NumY,@StubType,@PrintDueDate,@PrintCheckNum,@VerboseDollars,@ShowActNumOnCheck,@ActNumX,@ActNumY,@ExtraPayee,@ExtraPayeeX,@ExtraPayeeY,@HideCanadaDateLabel,@HideDollarSign,@PrintCoInfo,@PrintCoInfoX,@PrintCoInfoY,@PrintMICR,@PrintSignature,@SignX,@SignY,@PrintBankName,@PrintBankNameX,@PrintBankNameY,@PrintFR,@PrintFRX,@PrintFRY)";
                            // The new key is taken just before the insert, so the identity comes
                            // from MAX+1 and not from the database. Example: if rows 1, 2 and 7
                            // exist, this row gets 8. SeqNum is set on the model before the INSERT
                            // runs, and is put back to 0 if the insert reports an error.
                            this.SeqNum = (int)this.GetNextIdentity();
                            // All 36 parameters are always sent, including the default zeros and
                            // false for fields never set. InsertedBy, InsertedDateTime,
                            // LastChangedBy and LastChangedDateTime are not in the column list, so
                            // those columns get whatever the database supplies for omitted
                            // columns.
                            SqlHelper.AddWithValue(cmd, "@SeqNum", this.SeqNum);
                            SqlHelper.AddWithValue(cmd, "@TextX", this.TextX);
                            SqlHelper.AddWithValue(cmd, "@TextY", this.TextY);
                            SqlHelper.AddWithValue(cmd, "@AlphaX", this.AlphaX);
                            SqlHelper.AddWithValue(cmd, "@AlphaY", this.AlphaY);
                            SqlHelper.AddWithValue(cmd, "@DateX", this.DateX);
                            SqlHelper.AddWithValue(cmd, "@DateY", this.DateY);
                            SqlHelper.AddWithValue(cmd, "@AmtX", this.AmtX);
                            SqlHelper.AddWithValue(cmd, "@AmtY", this.AmtY);
                            SqlHelper.AddWithValue(cmd, "@NumX", this.NumX);
                            SqlHelper.AddWithValue(cmd, "@NumY", this.NumY);
                            SqlHelper.AddWithValue(cmd, "@StubType", this.StubType);
                            SqlHelper.AddWithValue(cmd, "@PrintDueDate", this.PrintDueDate);
                            SqlHelper.AddWithValue(cmd, "@PrintCheckNum", this.PrintCheckNum);
                            SqlHelper.AddWithValue(cmd, "@VerboseDollars", this.VerboseDollars);
                            SqlHelper.AddWithValue(cmd, "@ShowActNumOnCheck", this.ShowActNumOnCheck);
                            SqlHelper.AddWithValue(cmd, "@ActNumX", this.ActNumX);
                            SqlHelper.AddWithValue(cmd, "@ActNumY", this.ActNumY);
                            SqlHelper.AddWithValue(cmd, "@ExtraPayee", this.ExtraPayee);
                            SqlHelper.AddWithValue(cmd, "@ExtraPayeeX", this.ExtraPayeeX);
                            SqlHelper.AddWithValue(cmd, "@ExtraPayeeY", this.ExtraPayeeY);
                            SqlHelper.AddWithValue(cmd, "@HideCanadaDateLabel", this.HideCanadaDateLabel);
                            SqlHelper.AddWithValue(cmd, "@HideDollarSign", this.HideDollarSign);
                            SqlHelper.AddWithValue(cmd, "@PrintCoInfo", this.PrintCoInfo);
                            SqlHelper.AddWithValue(cmd, "@PrintCoInfoX", this.PrintCoInfoX);
                            SqlHelper.AddWithValue(cmd, "@PrintCoInfoY", this.PrintCoInfoY);
                            SqlHelper.AddWithValue(cmd, "@PrintMICR", this.PrintMICR);
                            SqlHelper.AddWithValue(cmd, "@PrintSignature", this.PrintSignature);
                            SqlHelper.AddWithValue(cmd, "@SignX", this.SignX);
                            SqlHelper.AddWithValue(cmd, "@SignY", this.SignY);
                            SqlHelper.AddWithValue(cmd, "@PrintBankName", this.PrintBankName);
                            SqlHelper.AddWithValue(cmd, "@PrintBankNameX", this.PrintBankNameX);
                            SqlHelper.AddWithValue(cmd, "@PrintBankNameY", this.PrintBankNameY);
                            SqlHelper.AddWithValue(cmd, "@PrintFR", this.PrintFR);
                            SqlHelper.AddWithValue(cmd, "@PrintFRX", this.PrintFRX);
                            SqlHelper.AddWithValue(cmd, "@PrintFRY", this.PrintFRY);

                            // The insert result is stored under Save. On success, the branch below
                            // re-reads the new row using the key just assigned.
                            SqlResponse save = SqlHelper.ExecuteInsertWithErrorReporting(cmd);
                            response.AddResult("Save", save);
                            
                            //Refresh:
                            if (!save.IsError)
                            {
                                // Refresh loads the row by the new SeqNum and so also sets _seqNum
                                // and the audit values the row received. Before this call, _seqNum
                                // is still 0 although SeqNum already holds the new key.
                                this.Refresh();
                            }
                            else
                            {
                                // After a reported failure, SeqNum and its copy both return to 0.
                                // ExistsInDatabase stays false, and the next Save tries a fresh
                                // insert with a newly computed key.
                                this.SeqNum = this._seqNum = 0;
                            }
                            
                            // PostSave runs after the insert whether it succeeded or not.
                            this.PostSave(response, skipValidation);
                        }
                     }                                   

                }
                  
            }
            catch (Exception ex)
            {
                // Exceptions from validation, key lookup or SQL end up here and are logged. The
                // exception is added to the response under Save, so the caller sees it in the
                // returned list rather than as a throw.
                LOG.Error(ex);
                // If the exception is thrown before the update or insert branch assigns response,
                // a response is created here so the error can be returned.
                if (response == null)
                {
                    // The operation is taken from ExistsInDatabase as it stands when the exception
                    // is caught.
                    response = new OperationResponseList(this.ExistsInDatabase ? ModelOperation.Update : ModelOperation.Insert, skipValidation, this);
                }
                response.AddResult("Save", ex);
            }
                        
            // The response is non-null on every path that reaches this return: each branch creates
            // it before doing any work, and the catch block creates it if needed.
            return response;
         }

          /// <summary>
         /// This will reassign all properties to the initial values 
         /// the model had at the time of instantiation.
         /// </summary>
         public void ResetFromCached()
         {                 
              // Every property, including SeqNum and the audit fields, is set back from the cached
              // copies. After a failed update this drops the unsaved edits, and after a Merge it
              // undoes the merge. Once Refresh or Init has run, the copies hold the values last
              // read from the database.
              this.SeqNum = this._seqNum; 
              this.TextX = this._textX; 
              this.TextY = this._textY; 
              this.AlphaX = this._alphaX; 
              this.AlphaY = this._alphaY; 
              this.DateX = this._dateX; 
              this.DateY = this._dateY; 
              this.AmtX = this._amtX; 
              this.AmtY = this._amtY; 
              this.NumX = this._numX; 
              this.NumY = this._numY; 
              this.StubType = this._stubType; 
              this.PrintDueDate = this._printDueDate; 
              this.PrintCheckNum = this._printCheckNum; 
              this.VerboseDollars = this._verboseDollars; 
              this.ShowActNumOnCheck = this._showActNumOnCheck; 
              this.ActNumX = this._actNumX; 
              this.ActNumY = this._actNumY; 
              this.ExtraPayee = this._extraPayee; 
              this.ExtraPayeeX = this._extraPayeeX; 
              this.ExtraPayeeY = this._extraPayeeY; 
              this.HideCanadaDateLabel = this._hideCanadaDateLabel; 
              this.HideDollarSign = this._hideDollarSign; 
              this.PrintCoInfo = this._printCoInfo; 
              this.PrintCoInfoX = this._printCoInfoX; 
              this.PrintCoInfoY = this._printCoInfoY; 
              this.PrintMICR = this._printMICR; 
              this.PrintSignature = this._printSignature; 
              this.SignX = this._signX; 
              this.SignY = this._signY; 
              this.PrintBankName = this._printBankName; 
              this.PrintBankNameX = this._printBankNameX; 
              this.PrintBankNameY = this._printBankNameY; 
              this.PrintFR = this._printFR; 
              this.PrintFRX = this._printFRX; 
              this.PrintFRY = this._printFRY; 
              this.InsertedBy = this._insertedBy; 
              this.InsertedDateTime = this._insertedDateTime; 
              this.LastChangedBy = this._lastChangedBy; 
              this.LastChangedDateTime = this._lastChangedDateTime; 
         }


        /// <summary>
        /// Reloads this instance from the database
        /// </summary>
        /// <returns></returns>
        public override bool Refresh()
        {
            // The result stays false unless a row with the current SeqNum is found and read into
            // the model.
            bool result = false;
            
             try
             {

                using (SqlCommand cmd = DbLogon.SqlCommand)
                {
                  // The lookup uses the model's current SeqNum. For an unsaved model that is 0,
                  // which finds a row only if one is stored with key 0.
                  cmd.CommandText = BASE_QUERY
                    + "WHERE [SeqNum]=@SeqNum";
                  SqlHelper.AddWithValue(cmd, "@SeqNum", this.SeqNum);
                  
                  using (SqlDataReader rs = cmd.ExecuteReader())
                  {
                     // If no row matches, Init is not called and both properties and cached copies
                     // keep their previous values. The only sign of this is the false return.
                     if (rs.Read())
                     {
                        // Init overwrites every property and cached copy, so any unsaved edits are
                        // discarded.
                        this.Init(rs);
                        result = true;
                     }
                  }
               }
             }
             catch (Exception ex)
             {
                 // A database error is logged and reported only as false. If Init throws partway
                 // through, the properties and copies read before the failing column already hold
                 // the new values.
                 LOG.Error(ex);   
                 result = false;
             }

            return result;
        }

       /// <summary>
       /// Read a APCheckConfig instance from the database
       /// </summary>
       /// <param name="SeqNum">Identity field [Int32]</param>
       /// <returns><see cref="APCheckConfig"/> class instance</returns>
        public static APCheckConfig Get(int SeqNum)
        {           
            APCheckConfig apcheckconfig = null;
            
            try
            {
                using (SqlCommand cmd = DbLogon.SqlCommand)
                {
                    cmd.CommandText = BASE_QUERY
                        + "WHERE [SeqNum]=@SeqNum";
                    SqlHelper.AddWithValue(cmd, "@SeqNum", SeqNum);

                    using (SqlDataReader rs = cmd.ExecuteReader())
                    {
                        // Only the first row read is turned into a model.
                        if (rs.Read())
                        {
                            // The reader constructor fills both properties and cached copies, so
                            // the returned model has no pending changes.
                            apcheckconfig = new APCheckConfig(rs);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LOG.Error(ex);
                // A missing row and a database error both return null, and only the log tells them
                // apart.
                apcheckconfig = null;
            }

            return apcheckconfig;
        }

        /// <summary>
        /// Read a set of APCheckConfig instances from the database
        /// </summary>
        /// <param name="SeqNum">Identity field [Int32]</param>
        /// <returns><see cref="APCheckConfig"/> <see cref="T:List{T}"/></returns>
        public static List<APCheckConfig> Get(List<int> SeqNum)
        {           
           // The list is created before the query, so a call that finds no rows returns an empty
           // list, not null.
           List<APCheckConfig> apcheckconfig = new List<APCheckConfig>();
            
            try
            {
                using (SqlCommand cmd = DbLogon.SqlCommand)
                {
                    cmd.CommandText = BASE_QUERY
                        + "WHERE ";

                    // The command text ends in WHERE at this point, so this call must complete the
                    // condition on [SeqNum] for the listed keys. Its parameters are named from the
                    // @Param prefix.
                    SqlHelper.AddSqlInClause<int>(cmd, "@Param", "[SeqNum]", SeqNum, false, false);

                    using (SqlDataReader rs = cmd.ExecuteReader())
                    {
                        // Rows arrive in whatever order the database returns them, which need not
                        // match the order of the keys. Keys with no stored row are simply absent
                        // from the result.
                        while (rs.Read())
                        {
                            apcheckconfig.Add(new APCheckConfig(rs));
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LOG.Error(ex);
                // On error, the partly filled list is replaced by a new empty one, so callers
                // never get a partial result.
                apcheckconfig = new List<APCheckConfig>();
            }

            return apcheckconfig;
        }

        /// <summary>
        /// Deletes this instance
        /// </summary>
        /// <returns></returns>
        public override OperationResponseList  Delete(bool skipValidation = false)
        {
            // Unlike Save, the response exists before the try block, so the catch block can always
            // add to it.
            OperationResponseList response = new OperationResponseList(ModelOperation.Delete, skipValidation, this);
            IDataValidator validator = null;
            
            try
            {
                
                using (SqlCommand cmd = DbLogon.SqlCommand)
                {
                    //Validate:
                    if (!skipValidation)
                    {   
                        validator = this.GetDataValidator();                   
                        response.Validation = validator.Validate(ModelOperation.Delete);
                    }

                    // A validation error skips the DELETE and PostDelete, and the model is left
                    // unchanged.
                    if (!response.IsError)
                    {
                        // The row is matched on SeqNum alone, with no LastChangedDateTime
                        // condition like the one in Save's UPDATE.
                        cmd.CommandText = "DELETE FROM [dbo].[APCheckConfig]"
                            + " WHERE [SeqNum]=@SeqNum";                                                
                        SqlHelper.AddWithValue(cmd, "@SeqNum", this.SeqNum);                                               
                        
                        SqlResponse delete = SqlHelper.ExecuteDeleteWithErrorReporting(cmd);
                        response.AddResult("Delete", delete);
                        // PostDelete is called before the result is checked, so it runs after both
                        // successful and failed deletes.
                        this.PostDelete(response);

                        if (!delete.IsError)
                        {
                            /*Set the identity fields/properties to there default value so isInsert 
                              and ExistsInDatabase will properly indicate the state of the object.*/
                            this.SeqNum = this._seqNum = 0;
                            // Only the key and audit values are cleared. The data properties and
                            // their copies keep the deleted row's values, so a later Save inserts
                            // them again as a new row under a fresh key.
                            this.InsertedBy = this._insertedBy = "";
                            this.InsertedDateTime = this._insertedDateTime = null;
                            this.LastChangedBy = this._lastChangedBy = "";
                            this.LastChangedDateTime = this._lastChangedDateTime = null;
                        }                        
                    }
                }
            }
            catch(Exception ex)
            {
                LOG.Error(ex);
                // The exception is stored under Delete. The model keeps its key, because the
                // clearing above runs only after a successful delete.
                response.AddResult("Delete", ex);
            }
            return response;
        }

        /// <summary>
        /// Returns a <see cref="System.String" /> that represents this instance.
        /// </summary>
        /// <returns>
        /// A <see cref="System.String" /> that represents this instance.
        /// </returns>
        public override string ToString()
        {
            // Every instance returns the same text. DefaultFriendlyIdentity gives the key instead.
            return "APCheckConfig";
        }

        #region IComparable Members

        /// <summary>
        /// Returns a value indicating whether this instance is equal to a specified object.
        /// </summary>
        /// <param name="obj">An object to compare with this instance.</param>
        /// <returns>
        /// true if obj is an instance of <see cref="APCheckConfig" /> and equals the value of this instance; otherwise, false.
        /// </returns>
        public override bool Equals(object obj)
        {
           
            //primary key comparison
            return (obj != null && obj is APCheckConfig && ((APCheckConfig)obj).SeqNum == this.SeqNum);
        }
    
        /// <summary>
        /// Returns the hash code for this instance.
        /// </summary>
        /// <returns>
        /// A 32-bit signed integer that is the hash code for this instance.
        /// </returns>
        public override int GetHashCode()
        {
           // The hash uses SeqNum, matching Equals. Both change when Save assigns a key or Delete
           // clears it, so a model placed in a hashed collection while unsaved hashes differently
           // after its insert. All unsaved models share SeqNum 0 and so compare equal to each
           // other.
           return this.SeqNum.GetHashCode();
        }

        #endregion

            
        /// <summary>
        /// Gets a value indicating whether this instance exists in database.
        /// </summary>
        /// <value>
        /// <c>true</c> if this instance exists in database; otherwise, <c>false</c>.
        /// </value>
        public override bool ExistsInDatabase
        {
            // A non-zero SeqNum is the only test and no query is made, so a row deleted by other
            // code still counts as existing here until this model is refreshed or deleted.
            get
            {
                //primary key check
                return (this.SeqNum != 0);
            }
        }


         /// <summary>
         /// Queries the database for the next valid identity value.
         /// </summary>
         /// <returns></returns>
         protected override object GetNextIdentity()
         {    
            using (SqlCommand cmd = DbLogon.SqlCommand)
            {   
                // Example: with keys 3 and 9 stored, the query returns 10, so gaps left by deletes
                // are never refilled. Deleting the row with the highest key lets that key be
                // handed out again. On an empty table MAX is NULL and NULL+1 stays NULL, so the
                // first key depends on how ExecuteScalar<int> converts NULL.
                cmd.CommandText = "SELECT MAX([SeqNum])+1 FROM [dbo].[APCheckConfig] WITH(NOLOCK)";

                // The int result is boxed by the object return type, and Save casts it back with
                // (int) before storing it in SeqNum.
                return SqlHelper.ExecuteScalar<int>(cmd, 1);
            }
         }
                       
     
            
    #endregion

           
    }


}
