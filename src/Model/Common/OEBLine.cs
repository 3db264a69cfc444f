/*
 * Maps one row of the OEBLine table to an object and handles its reads, inserts, updates and
 * deletes over ADO.NET. Each column is held twice: a public property that callers edit, and a
 * private field that keeps the value last read from or written to the database. Init fills both
 * sides from a reader. Save compares the two sides to build an UPDATE naming only changed columns,
 * or builds an INSERT when SEQNUM is 0, and then calls Refresh so both sides match the stored row
 * again. ResetFromCached copies the fields back onto the properties to drop unsaved edits, and
 * Delete zeroes SEQNUM so a later Save inserts.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Text;
using NLog;
using Zenlavo.Database;
using Zenlavo.Utility;
using Zenlavo.Model.Validation;

namespace Zenlavo.Model.Common
{
   /// <summary>
   /// SEQNUM serves as the row's identity: 0 means not yet stored, and ExistsInDatabase, Equals and
   /// GetHashCode all read it.
   /// </summary>
   public class OEBLine : AbstractModel
   {
      #region Static Fields

      /// <summary>
      /// Every catch block below writes the exception here before turning the failure into a null,
      /// false, empty list or error entry, so the log is the only place the stack trace survives.
      /// </summary>
      private static readonly Logger LOG = LogManager.GetLogger(typeof(OEBLine).FullName);

      /// <summary>
      /// Besides naming the table in comments and SQL, this value is what DefaultFriendlyName
      /// returns.
      /// </summary>
      public static readonly String TABLE = "OEBLine";
      public static readonly String CN_SEQNUM = "SEQNUM";
      public static readonly String CN_PR_CODE = "PR_CODE";
      public static readonly String CN_INV_NUM = "INV_NUM";
      public static readonly String CN_ROLL_ITEM_NUM = "ROLL_ITEM_NUM";
      public static readonly String CN_STYLE = "STYLE";
      public static readonly String CN_COLOR = "COLOR";
      public static readonly String CN_QTY = "QTY";
      public static readonly String CN_NET_COST = "NET_COST";
      public static readonly String CN_GRS_COST = "GRS_COST";
      public static readonly String CN_FREIGHT = "FREIGHT";
      public static readonly String CN_PRICE = "PRICE";
      public static readonly String CN_LINE_TOT = "LINE_TOT";
      public static readonly String CN_WIDTH = "WIDTH";
      public static readonly String CN_PROF_PERC = "PROF_PERC";
      public static readonly String CN_ITEMSEQNUM = "ITEMSEQNUM";
      public static readonly String CN_SUPPLIER = "SUPPLIER";
      public static readonly String CN_SERIALNUM = "SERIALNUM";
      public static readonly String CN_USETAXLINE = "USETAXLINE";
      public static readonly String CN_InsertedBy = "InsertedBy";
      public static readonly String CN_InsertedDateTime = "InsertedDateTime";
      public static readonly String CN_LastChangedBy = "LastChangedBy";
      public static readonly String CN_LastChangedDateTime = "LastChangedDateTime";

      /// <summary>
      /// These widths match the parameter sizes Save passes for the varchar columns, but Save
      /// repeats them as literals, so a change to a column width must be made in both places.
      /// </summary>
      public static readonly int PR_CODE_SIZE = 2;
      public static readonly int INV_NUM_SIZE = 8;
      public static readonly int ROLL_ITEM_NUM_SIZE = 12;
      public static readonly int STYLE_SIZE = 20;
      public static readonly int COLOR_SIZE = 20;
      public static readonly int SUPPLIER_SIZE = 20;
      public static readonly int SERIALNUM_SIZE = 20;
      public static readonly int INSERTEDBY_SIZE = 100;
      public static readonly int LASTCHANGEDBY_SIZE = 100;

      /// <summary>
      /// The column order here fixes the ordinal indexes used by Init (SEQNUM is 0,
      /// LastChangedDateTime is 21), so adding or moving a column means updating both. The trailing
      /// space lets callers append a WHERE clause directly. WITH(NOLOCK) lets reads see uncommitted
      /// rows.
      /// </summary>
      internal static String BASE_QUERY = "SELECT [OEBLine].[SEQNUM],[OEBLine].[PR_CODE],[OEBLine].[INV_NUM],[OEBLine].[ROLL_ITEM_NUM],[OEBLine].[STYLE],[OEBLine].[COLOR],[OEBLine].[QTY],[OEBLine].[NET_COST],[OEBLine].[GRS_COST],[OEBLine].[FREIGHT],[OEBLine].[PRICE],[OEBLine].[LINE_TOT],[OEBLine].[WIDTH],[OEBLine].[PROF_PERC],[OEBLine].[ITEMSEQNUM],[OEBLine].[SUPPLIER],[OEBLine].[SERIALNUM],[OEBLine].[USETAXLINE],[OEBLine].[InsertedBy],[OEBLine].[InsertedDateTime],[OEBLine].[LastChangedBy],[OEBLine].[LastChangedDateTime] FROM [dbo].[OEBLine] WITH(NOLOCK) ";

      #endregion

      #region Fields

      /// <summary>
      /// Snapshot of each column as last loaded or saved; Save diffs the properties against these,
      /// ResetFromCached restores from them, and only Init, the constructors and Delete write them.
      /// </summary>
      private int _sEQNUM;
      private String _pR_CODE;
      private String _iNV_NUM;
      private String _rOLL_ITEM_NUM;
      private String _sTYLE;
      private String _cOLOR;
      private double? _qTY;
      private double? _nET_COST;
      private double? _gRS_COST;
      private double? _fREIGHT;
      private double? _pRICE;
      private double? _lINE_TOT;
      private double? _wIDTH;
      private double? _pROF_PERC;
      private int? _iTEMSEQNUM;
      private String _sUPPLIER;
      private String _sERIALNUM;
      private bool? _uSETAXLINE;
      private String _insertedBy;
      private DateTime? _insertedDateTime;
      private String _lastChangedBy;
      private DateTime? _lastChangedDateTime;

      #endregion

      #region Constructors

      /// <summary>
      /// Sets each property and its snapshot to the same value, so a new object has no pending
      /// differences; SEQNUM 0 makes it an insert candidate.
      /// </summary>
      public OEBLine()
      {
         this.SEQNUM = this._sEQNUM = 0;
         PR_CODE = _pR_CODE = null;
         // INV_NUM and the two user-name columns start as empty strings instead of null, matching
         // how Init reads them with GetString.
         INV_NUM = _iNV_NUM = "";
         ROLL_ITEM_NUM = _rOLL_ITEM_NUM = null;
         STYLE = _sTYLE = null;
         COLOR = _cOLOR = null;
         QTY = _qTY = null;
         NET_COST = _nET_COST = null;
         GRS_COST = _gRS_COST = null;
         FREIGHT = _fREIGHT = null;
         PRICE = _pRICE = null;
         LINE_TOT = _lINE_TOT = null;
         WIDTH = _wIDTH = null;
         PROF_PERC = _pROF_PERC = null;
         ITEMSEQNUM = _iTEMSEQNUM = null;
         SUPPLIER = _sUPPLIER = null;
         SERIALNUM = _sERIALNUM = null;
         USETAXLINE = _uSETAXLINE = null;
         InsertedBy = _insertedBy = "";
         InsertedDateTime = _insertedDateTime = null;
         LastChangedBy = _lastChangedBy = "";
         LastChangedDateTime = _lastChangedDateTime = null;
         // The default constructor passes true here; every other path passes false, and the copy
         // and reader constructors run both because they chain to this one first.
         AddOnInit(true);
      }

      /// <summary>
      /// Copies every column into both property and snapshot. With the default clearPrimaryKey of
      /// true, SEQNUM stays 0, so saving the copy inserts a new row instead of touching the
      /// source's row.
      /// </summary>
      public OEBLine(OEBLine oebline, bool clearPrimaryKey = true)
          : this()
      {
         if (oebline != null)
         {
            if (!clearPrimaryKey)
            {
               // When the key is kept, the copy's snapshot equals the source's values, so a Save
               // right after copying finds no changed columns and sends no UPDATE.
               this.SEQNUM = this._sEQNUM = oebline.SEQNUM;
            }
            PR_CODE = _pR_CODE = oebline.PR_CODE;
            INV_NUM = _iNV_NUM = oebline.INV_NUM;
            ROLL_ITEM_NUM = _rOLL_ITEM_NUM = oebline.ROLL_ITEM_NUM;
            STYLE = _sTYLE = oebline.STYLE;
            COLOR = _cOLOR = oebline.COLOR;
            QTY = _qTY = oebline.QTY;
            NET_COST = _nET_COST = oebline.NET_COST;
            GRS_COST = _gRS_COST = oebline.GRS_COST;
            FREIGHT = _fREIGHT = oebline.FREIGHT;
            PRICE = _pRICE = oebline.PRICE;
            LINE_TOT = _lINE_TOT = oebline.LINE_TOT;
            WIDTH = _wIDTH = oebline.WIDTH;
            PROF_PERC = _pROF_PERC = oebline.PROF_PERC;
            ITEMSEQNUM = _iTEMSEQNUM = oebline.ITEMSEQNUM;
            SUPPLIER = _sUPPLIER = oebline.SUPPLIER;
            SERIALNUM = _sERIALNUM = oebline.SERIALNUM;
            USETAXLINE = _uSETAXLINE = oebline.USETAXLINE;
            InsertedBy = _insertedBy = oebline.InsertedBy;
            InsertedDateTime = _insertedDateTime = oebline.InsertedDateTime;
            LastChangedBy = _lastChangedBy = oebline.LastChangedBy;
            LastChangedDateTime = _lastChangedDateTime = oebline.LastChangedDateTime;
            // Runs only when a source was given; with a null source the object is left as the
            // default constructor built it.
            AddOnInit(false);
         }
      }

      /// <summary>
      /// Used by the Get methods; the reader must already be positioned on a row selected with
      /// BASE_QUERY's column order.
      /// </summary>
      internal OEBLine(SqlDataReader rs)
         : this()
      {
         Init(rs);
         AddOnInit(false);
      }

      #endregion

      #region Database methods

      /// <summary>
      /// Overwrites both properties and snapshot, which is how Refresh discards local edits and
      /// resets the baseline for the next diff.
      /// </summary>
      private void Init(SqlDataReader rs)
      {
         this.SEQNUM = this._sEQNUM = rs.GetInt32(0);
         PR_CODE = _pR_CODE = SqlHelper.GetNullableString(rs, 1);
         // GetString throws on a database NULL, so INV_NUM, InsertedBy and LastChangedBy must hold
         // values in every row read here; the other columns go through nullable helpers.
         INV_NUM = _iNV_NUM = Utilities.EvalStringIgnoreTab(rs.GetString(2));
         ROLL_ITEM_NUM = _rOLL_ITEM_NUM = SqlHelper.GetNullableString(rs, 3);
         STYLE = _sTYLE = SqlHelper.GetNullableString(rs, 4);
         COLOR = _cOLOR = SqlHelper.GetNullableString(rs, 5);
         QTY = _qTY = SqlHelper.GetNullableDouble(rs, 6);
         NET_COST = _nET_COST = SqlHelper.GetNullableDouble(rs, 7);
         GRS_COST = _gRS_COST = SqlHelper.GetNullableDouble(rs, 8);
         FREIGHT = _fREIGHT = SqlHelper.GetNullableDouble(rs, 9);
         PRICE = _pRICE = SqlHelper.GetNullableDouble(rs, 10);
         LINE_TOT = _lINE_TOT = SqlHelper.GetNullableDouble(rs, 11);
         WIDTH = _wIDTH = SqlHelper.GetNullableDouble(rs, 12);
         PROF_PERC = _pROF_PERC = SqlHelper.GetNullableDouble(rs, 13);
         ITEMSEQNUM = _iTEMSEQNUM = SqlHelper.GetNullableInt(rs, 14);
         SUPPLIER = _sUPPLIER = SqlHelper.GetNullableString(rs, 15);
         SERIALNUM = _sERIALNUM = SqlHelper.GetNullableString(rs, 16);
         // The column is read as a tinyint and converted to bool, with false passed as the
         // fallback value for the conversion.
         USETAXLINE = _uSETAXLINE = Utilities.ConvertType<bool>(SqlHelper.GetNullableTinyInt(rs, 17), false);
         InsertedBy = _insertedBy = Utilities.EvalStringIgnoreTab(rs.GetString(18));
         InsertedDateTime = _insertedDateTime = SqlHelper.GetNullableDate(rs, 19);
         LastChangedBy = _lastChangedBy = Utilities.EvalStringIgnoreTab(rs.GetString(20));
         LastChangedDateTime = _lastChangedDateTime = SqlHelper.GetNullableDate(rs, 21);
      }

      /// <summary>
      /// Unlike the copy constructor, this sets only the properties and leaves the snapshot and
      /// SEQNUM alone, so a later Save updates this object's own row with whichever columns now
      /// differ.
      /// </summary>
      public void Merge(OEBLine oebline)
      {
         if (oebline != null)
         {
            PR_CODE = oebline.PR_CODE;
            INV_NUM = oebline.INV_NUM;
            ROLL_ITEM_NUM = oebline.ROLL_ITEM_NUM;
            STYLE = oebline.STYLE;
            COLOR = oebline.COLOR;
            QTY = oebline.QTY;
            NET_COST = oebline.NET_COST;
            GRS_COST = oebline.GRS_COST;
            FREIGHT = oebline.FREIGHT;
            PRICE = oebline.PRICE;
            LINE_TOT = oebline.LINE_TOT;
            WIDTH = oebline.WIDTH;
            PROF_PERC = oebline.PROF_PERC;
            ITEMSEQNUM = oebline.ITEMSEQNUM;
            SUPPLIER = oebline.SUPPLIER;
            SERIALNUM = oebline.SERIALNUM;
            USETAXLINE = oebline.USETAXLINE;
            // The audit values are copied onto the properties too, but Save never writes them, and
            // a successful Save's Refresh replaces them.
            InsertedBy = oebline.InsertedBy;
            InsertedDateTime = oebline.InsertedDateTime;
            LastChangedBy = oebline.LastChangedBy;
            LastChangedDateTime = oebline.LastChangedDateTime;
         }
         // Called even when the argument is null.
         AddOnInit(false);
      }

      #endregion

      #region Fields

      /// <summary>
      /// Setter is internal so outside code cannot point an object at another row; only loading,
      /// inserting and deleting change it.
      /// </summary>
      public int SEQNUM { get; internal set; }
      public String PR_CODE { get; set; }
      public String INV_NUM { get; set; }
      public String ROLL_ITEM_NUM { get; set; }
      public String STYLE { get; set; }
      public String COLOR { get; set; }
      public double? QTY { get; set; }
      public double? NET_COST { get; set; }
      public double? GRS_COST { get; set; }
      public double? FREIGHT { get; set; }
      public double? PRICE { get; set; }
      public double? LINE_TOT { get; set; }
      public double? WIDTH { get; set; }
      public double? PROF_PERC { get; set; }
      public int? ITEMSEQNUM { get; set; }
      public String SUPPLIER { get; set; }
      public String SERIALNUM { get; set; }
      public bool? USETAXLINE { get; set; }
      /// <summary>
      /// None of these four is written by Save's INSERT or UPDATE; their values come only from
      /// reading the row back.
      /// </summary>
      public String InsertedBy { get; internal set; }
      public DateTime? InsertedDateTime { get; internal set; }
      public String LastChangedBy { get; internal set; }
      public DateTime? LastChangedDateTime { get; internal set; }

      /// <summary>
      /// A row counts as stored purely by SEQNUM being non-zero, so an object whose insert failed
      /// still reads as new.
      /// </summary>
      public override bool ExistsInDatabase
      {
         get { return SEQNUM != 0; }
      }

      public override bool IsInsert
      {
         get { return !ExistsInDatabase; }
      }

      public override string DefaultFriendlyIdentity
      {
          // Concatenating with an empty string turns the int into text; an unsaved object yields
          // "0".
          get { return this.SEQNUM + ""; }
      }

      public override string DefaultFriendlyName
      {
         get { return TABLE; }
      }

      #endregion

      #region Public methods

      /// <summary>
      /// Returns a response list instead of throwing; callers inspect it for validation errors,
      /// database errors or a caught exception. PreSave runs before validation on both branches,
      /// and when validation fails no SQL is run and PostSave is skipped.
      /// </summary>
      public override OperationResponseList Save(bool skipValidation = false)
      {
         OperationResponseList orl = null;
         IDataValidator validator = null;
         try
         {
            using (SqlCommand sqlCommand = DbLogon.SqlCommand)
            {
               if (ExistsInDatabase)
               {
                  orl = new OperationResponseList(ModelOperation.Update, skipValidation, this);
                  PreSave(orl, skipValidation);
                  if (!skipValidation)
                  {
                     validator = GetDataValidator();
                     orl.Validation = validator.Validate(ModelOperation.Update);
                  }
                  if (!orl.IsError)
                  {
                     // start controls the comma before each SET item; needsUpdated records whether
                     // any column was added, since the statement text is built even when nothing
                     // changed.
                     bool start = true;
                     bool needsUpdated = false;
                     sqlCommand.CommandText = "UPDATE [dbo].[OEBLine] SET ";
                     // String inequality compares contents, so reassigning an equal string does
                     // not mark the column changed, and null versus empty string does count as a
                     // change.
                     if (PR_CODE != _pR_CODE)
                     {
                        sqlCommand.CommandText += (start ? "" : ",") + "[PR_CODE]=@PR_CODE";
                        sqlCommand.AddWithValue("@PR_CODE", SqlDbType.VarChar, 2, AbstractBaseModel.EvalSqlString(true, true, PR_CODE));
                        needsUpdated = true;
                        start = false;
                     }
                     if (INV_NUM != _iNV_NUM)
                     {
                        sqlCommand.CommandText += (start ? "" : ",") + "[INV_NUM]=@INV_NUM";
                        // INV_NUM is the only string passed false as the first argument, the same
                        // column Init reads without a null check.
                        sqlCommand.AddWithValue("@INV_NUM", SqlDbType.VarChar, 8, AbstractBaseModel.EvalSqlString(false, true, INV_NUM));
                        needsUpdated = true;
                        start = false;
                     }
                     if (ROLL_ITEM_NUM != _rOLL_ITEM_NUM)
                     {
                        sqlCommand.CommandText += (start ? "" : ",") + "[ROLL_ITEM_NUM]=@ROLL_ITEM_NUM";
                        sqlCommand.AddWithValue("@ROLL_ITEM_NUM", SqlDbType.VarChar, 12, AbstractBaseModel.EvalSqlString(true, true, ROLL_ITEM_NUM));
                        needsUpdated = true;
                        start = false;
                     }
                     if (STYLE != _sTYLE)
                     {
                        sqlCommand.CommandText += (start ? "" : ",") + "[STYLE]=@STYLE";
                        sqlCommand.AddWithValue("@STYLE", SqlDbType.VarChar, 20, AbstractBaseModel.EvalSqlString(true, true, STYLE));
                        needsUpdated = true;
                        start = false;
                     }
                     if (COLOR != _cOLOR)
                     {
                        sqlCommand.CommandText += (start ? "" : ",") + "[COLOR]=@COLOR";
                        sqlCommand.AddWithValue("@COLOR", SqlDbType.VarChar, 20, AbstractBaseModel.EvalSqlString(true, true, COLOR));
                        needsUpdated = true;
                        start = false;
                     }
                     // Lifted nullable comparison: null against null is equal, null against any
                     // number differs. Example: if only QTY and PRICE changed, the text becomes
                     // "UPDATE [dbo].[OEBLine] SET [QTY]=@QTY,[PRICE]=@PRICE WHERE ...".
                     if (QTY != _qTY)
                     {
                        sqlCommand.CommandText += (start ? "" : ",") + "[QTY]=@QTY";
                        sqlCommand.AddWithValue("@QTY", QTY);
                        needsUpdated = true;
                        start = false;
                     }
                     if (NET_COST != _nET_COST)
                     {
                        sqlCommand.CommandText += (start ? "" : ",") + "[NET_COST]=@NET_COST";
                        sqlCommand.AddWithValue("@NET_COST", NET_COST);
                        needsUpdated = true;
                        start = false;
                     }
                     if (GRS_COST != _gRS_COST)
                     {
                        sqlCommand.CommandText += (start ? "" : ",") + "[GRS_COST]=@GRS_COST";
                        sqlCommand.AddWithValue("@GRS_COST", GRS_COST);
                        needsUpdated = true;
                        start = false;
                     }
                     if (FREIGHT != _fREIGHT)
                     {
                        sqlCommand.CommandText += (start ? "" : ",") + "[FREIGHT]=@FREIGHT";
                        sqlCommand.AddWithValue("@FREIGHT", FREIGHT);
                        needsUpdated = true;
                        start = false;
                     }
                     if (PRICE != _pRICE)
                     {
                        sqlCommand.CommandText += (start ? "" : ",") + "[PRICE]=@PRICE";
                        sqlCommand.AddWithValue("@PRICE", PRICE);
                        needsUpdated = true;
                        start = false;
                     }
                     if (LINE_TOT != _lINE_TOT)
                     {
                        sqlCommand.CommandText += (start ? "" : ",") + "[LINE_TOT]=@LINE_TOT";
                        sqlCommand.AddWithValue("@LINE_TOT", LINE_TOT);
                        needsUpdated = true;
                        start = false;
                     }
                     if (WIDTH != _wIDTH)
                     {
                        sqlCommand.CommandText += (start ? "" : ",") + "[WIDTH]=@WIDTH";
                        sqlCommand.AddWithValue("@WIDTH", WIDTH);
                        needsUpdated = true;
                        start = false;
                     }
                     if (PROF_PERC != _pROF_PERC)
                     {
                        sqlCommand.CommandText += (start ? "" : ",") + "[PROF_PERC]=@PROF_PERC";
                        sqlCommand.AddWithValue("@PROF_PERC", PROF_PERC);
                        needsUpdated = true;
                        start = false;
                     }
                     if (ITEMSEQNUM != _iTEMSEQNUM)
                     {
                        sqlCommand.CommandText += (start ? "" : ",") + "[ITEMSEQNUM]=@ITEMSEQNUM";
                        sqlCommand.AddWithValue("@ITEMSEQNUM", ITEMSEQNUM);
                        needsUpdated = true;
                        start = false;
                     }
                     if (SUPPLIER != _sUPPLIER)
                     {
                        sqlCommand.CommandText += (start ? "" : ",") + "[SUPPLIER]=@SUPPLIER";
                        sqlCommand.AddWithValue("@SUPPLIER", SqlDbType.VarChar, 20, AbstractBaseModel.EvalSqlString(true, true, SUPPLIER));
                        needsUpdated = true;
                        start = false;
                     }
                     if (SERIALNUM != _sERIALNUM)
                     {
                        sqlCommand.CommandText += (start ? "" : ",") + "[SERIALNUM]=@SERIALNUM";
                        sqlCommand.AddWithValue("@SERIALNUM", SqlDbType.VarChar, 20, AbstractBaseModel.EvalSqlString(true, true, SERIALNUM));
                        needsUpdated = true;
                        start = false;
                     }
                     // The bool is sent as is, while Init reads the same column as a tinyint and
                     // converts it.
                     if (USETAXLINE != _uSETAXLINE)
                     {
                        sqlCommand.CommandText += (start ? "" : ",") + "[USETAXLINE]=@USETAXLINE";
                        sqlCommand.AddWithValue("@USETAXLINE", USETAXLINE);
                        needsUpdated = true;
                        start = false;
                     }
                     // The key is appended whether or not any column changed; without a change the
                     // command is simply never executed.
                     sqlCommand.CommandText += " WHERE [SEQNUM]=@SEQNUM ";
                     sqlCommand.AddWithValue("@SEQNUM", SEQNUM);
                     // Optimistic concurrency: the row is matched only if its LastChangedDateTime
                     // still equals the value last loaded, so an edit made elsewhere since then
                     // leaves no row to update. SQL equality never matches NULL, hence the
                     // separate IS NULL form.
                     if (!LastChangedDateTime.HasValue)
                     {
                        sqlCommand.CommandText += "AND [LastChangedDateTime] IS NULL";
                     }
                     else
                     {
                        sqlCommand.CommandText += "AND [LastChangedDateTime]=@LastChangedDateTime";
                        sqlCommand.AddWithValue("@LastChangedDateTime", LastChangedDateTime.Value);
                     }
                     if (needsUpdated)
                     {
                        // The 1 is passed alongside the command and the outcome comes back as a
                        // response object rather than an exception.
                        SqlResponse dbResp = SqlHelper.ExecuteUpdateWithErrorReporting(sqlCommand, 1);
                        orl.AddResult("Save", dbResp);
                        if (!dbResp.IsError)
                        {
                           // Reloading after a successful update refreshes the snapshot and picks
                           // up the new LastChangedDateTime, which the next Save's concurrency
                           // check depends on.
                           Refresh();
                        }
                     }
                     // Runs after a successful update, a failed one, or none at all, as long as
                     // validation passed.
                     PostSave(orl, skipValidation);
                  }
               }
               else
               {
                  orl = new OperationResponseList(ModelOperation.Insert, skipValidation, this);
                  PreSave(orl, skipValidation);
                  if (!skipValidation)
                  {
                     validator = GetDataValidator();
                     orl.Validation = validator.Validate(ModelOperation.Insert);
                  }
                  if (!orl.IsError)
                  {
                     // SEQNUM is left for the database to assign, and the audit columns are not
                     // listed, so this code never supplies them.
                     sqlCommand.CommandText = "INSERT INTO [dbo].[OEBLine] " +
                           "([PR_CODE],[INV_NUM],[ROLL_ITEM_NUM],[STYLE],[COLOR],[QTY],[NET_COST],[GRS_COST],[FREIGHT],[PRICE],[LINE_TOT],[WIDTH],[PROF_PERC],[ITEMSEQNUM],[SUPPLIER],[SERIALNUM],[USETAXLINE]) " +
                           "VALUES (@PR_CODE,@INV_NUM,@ROLL_ITEM_NUM,@STYLE,@COLOR,@QTY,@NET_COST,@GRS_COST,@FREIGHT,@PRICE,@LINE_TOT,@WIDTH,@PROF_PERC,@ITEMSEQNUM,@SUPPLIER,@SERIALNUM,@USETAXLINE)";
                     sqlCommand.AddWithValue("@PR_CODE", SqlDbType.VarChar, 2, AbstractBaseModel.EvalSqlString(true, true, PR_CODE));
                     sqlCommand.AddWithValue("@INV_NUM", SqlDbType.VarChar, 8, AbstractBaseModel.EvalSqlString(false, true, INV_NUM));
                     sqlCommand.AddWithValue("@ROLL_ITEM_NUM", SqlDbType.VarChar, 12, AbstractBaseModel.EvalSqlString(true, true, ROLL_ITEM_NUM));
                     sqlCommand.AddWithValue("@STYLE", SqlDbType.VarChar, 20, AbstractBaseModel.EvalSqlString(true, true, STYLE));
                     sqlCommand.AddWithValue("@COLOR", SqlDbType.VarChar, 20, AbstractBaseModel.EvalSqlString(true, true, COLOR));
                     sqlCommand.AddWithValue("@QTY", QTY);
                     sqlCommand.AddWithValue("@NET_COST", NET_COST);
                     sqlCommand.AddWithValue("@GRS_COST", GRS_COST);
                     sqlCommand.AddWithValue("@FREIGHT", FREIGHT);
                     sqlCommand.AddWithValue("@PRICE", PRICE);
                     sqlCommand.AddWithValue("@LINE_TOT", LINE_TOT);
                     sqlCommand.AddWithValue("@WIDTH", WIDTH);
                     sqlCommand.AddWithValue("@PROF_PERC", PROF_PERC);
                     sqlCommand.AddWithValue("@ITEMSEQNUM", ITEMSEQNUM);
                     sqlCommand.AddWithValue("@SUPPLIER", SqlDbType.VarChar, 20, AbstractBaseModel.EvalSqlString(true, true, SUPPLIER));
                     sqlCommand.AddWithValue("@SERIALNUM", SqlDbType.VarChar, 20, AbstractBaseModel.EvalSqlString(true, true, SERIALNUM));
                     sqlCommand.AddWithValue("@USETAXLINE", USETAXLINE);
                     // On success the response carries the identity of the new row.
                     SqlResponse dbResp = SqlHelper.ExecuteInsertWithIdentityWithErrorReporting(sqlCommand);
                     orl.AddResult("Save", dbResp);
                     if (!dbResp.IsError)
                     {
                        // SEQNUM must be set before Refresh, because Refresh selects by SEQNUM;
                        // with 0 it would find nothing and the audit columns would stay empty.
                        this.SEQNUM = dbResp.Identity;
                        Refresh();
                     }
                     PostSave(orl, skipValidation);
                  }
               }
            }
         }
         catch (Exception ex)
         {
             LOG.Error(ex);
            // orl is null if the exception was thrown before it was created, for example while the
            // command was being obtained. In that case a list is created here to carry it.
            if (orl == null) orl = new OperationResponseList(ExistsInDatabase ? ModelOperation.Update : ModelOperation.Insert, skipValidation, this);
            orl.AddResult("Save", ex);
         }
         return orl;
      }

      /// <summary>
      /// Reloads this object's row by SEQNUM into properties and snapshot, discarding local edits.
      /// Returns false if no row matches or any error occurs, and in both cases the object is left
      /// as it was.
      /// </summary>
      public override bool Refresh()
      {
         bool saveResp = false;
         try
         {
            using (SqlCommand sqlCommand = DbLogon.SqlCommand)
            {
               sqlCommand.CommandText = BASE_QUERY + "WHERE [SEQNUM]=@SEQNUM";
               sqlCommand.AddWithValue("@SEQNUM", SEQNUM);
               using (SqlDataReader rs = sqlCommand.ExecuteReader())
               {
                  if (rs.Read())
                  {
                     Init(rs);
                     saveResp = true;
                  }
               }
            }
         }
         catch (Exception ex)
         {
             LOG.Error(ex);
            saveResp = false;
         }
         return saveResp;
      }

      /// <summary>
      /// Returns null both when no row has this SEQNUM and when the query fails; only the log tells
      /// the two apart.
      /// </summary>
      public static OEBLine Get(int SEQNUM)
      {
         OEBLine ret = null;
         try
         {
            using (SqlCommand sqlCommand = DbLogon.SqlCommand)
            {
               sqlCommand.CommandText = BASE_QUERY + "WHERE [SEQNUM]=@SEQNUM";
               sqlCommand.AddWithValue("@SEQNUM", SEQNUM);
               using (SqlDataReader rs = sqlCommand.ExecuteReader())
               {
                  if (rs.Read())
                  {
                     ret = new OEBLine(rs);
                  }
               }
            }
         }
         catch (Exception ex)
         {
             LOG.Error(ex);
            ret = null;
         }
         return ret;
      }

      /// <summary>
      /// Rows come back in whatever order the database returns them, and missing ids are simply
      /// absent. Any failure returns an empty list, even if some rows had already been read.
      /// </summary>
      public static List<OEBLine> Get(List<int> SEQNUM)
      {
         List<OEBLine> ret = new List<OEBLine>();
         try
         {
            using (SqlCommand sqlCommand = DbLogon.SqlCommand)
            {
               // The text ends in "WHERE ", so AddSqlInClause has to append the SEQNUM predicate
               // and its parameters for the statement to be complete.
               sqlCommand.CommandText = BASE_QUERY + "WHERE ";
               sqlCommand.AddSqlInClause("@Param", "[SEQNUM]", SEQNUM, false, false);
               using (SqlDataReader rs = sqlCommand.ExecuteReader())
               {
                  while(rs.Read())
                  {
                     ret.Add(new OEBLine(rs));
                  }
               }
            }
         }
         catch (Exception ex)
         {
             LOG.Error(ex);
            ret = new List<OEBLine>();
         }
         return ret;
      }

      /// <summary>
      /// Copies every snapshot field back onto its property, undoing edits made since the last load
      /// or save, SEQNUM included.
      /// </summary>
      public void ResetFromCached()
      {

         SEQNUM = _sEQNUM;
         PR_CODE = _pR_CODE;
         INV_NUM = _iNV_NUM;
         ROLL_ITEM_NUM = _rOLL_ITEM_NUM;
         STYLE = _sTYLE;
         COLOR = _cOLOR;
         QTY = _qTY;
         NET_COST = _nET_COST;
         GRS_COST = _gRS_COST;
         FREIGHT = _fREIGHT;
         PRICE = _pRICE;
         LINE_TOT = _lINE_TOT;
         WIDTH = _wIDTH;
         PROF_PERC = _pROF_PERC;
         ITEMSEQNUM = _iTEMSEQNUM;
         SUPPLIER = _sUPPLIER;
         SERIALNUM = _sERIALNUM;
         USETAXLINE = _uSETAXLINE;
         InsertedBy = _insertedBy;
         InsertedDateTime = _insertedDateTime;
         LastChangedBy = _lastChangedBy;
         LastChangedDateTime = _lastChangedDateTime;
      }

      /// <summary>
      /// Unlike Save's update, the delete matches on SEQNUM alone and does not check
      /// LastChangedDateTime.
      /// </summary>
      public override OperationResponseList Delete(bool skipValidation = false)
      {
         OperationResponseList orl = new OperationResponseList(ModelOperation.Delete, skipValidation, this);
         IDataValidator validator = null;
         try
         {
            using (SqlCommand sqlCommand = DbLogon.SqlCommand)
            {
               if (!skipValidation)
               {
                  validator = this.GetDataValidator();
                  orl.Validation = validator.Validate(ModelOperation.Delete);
               }
               if (!orl.IsError)
               {
                  sqlCommand.CommandText = "DELETE FROM [dbo].[OEBLine] WHERE [SEQNUM]=@SEQNUM";
                  sqlCommand.AddWithValue("@SEQNUM", SEQNUM);
                  SqlResponse dbResp = SqlHelper.ExecuteDeleteWithErrorReporting(sqlCommand);
                  orl.AddResult("Delete", dbResp);
                  // PostDelete runs whether or not the database reported an error.
                  PostDelete(orl);
                  if (!dbResp.IsError)
                  {
                     // Only the key and audit columns are cleared; the other properties and
                     // snapshot fields keep their values, so a Save after a successful Delete
                     // inserts a new row with the same data and a new SEQNUM.
                     SEQNUM = this._sEQNUM = 0;
                     InsertedBy = _insertedBy = "";
                     InsertedDateTime = _insertedDateTime = null;
                     LastChangedBy = _lastChangedBy = "";
                     LastChangedDateTime = _lastChangedDateTime = null;
                  }
               }
            }
         }
         catch (Exception ex)
         {
            LOG.Error(ex);
            orl.AddResult("Delete", ex);
         }
         return orl;
      }
   #endregion

      #region Object methods


      public override string ToString()
      {
         // Returns the table name for every instance, without any column values.
         return "OEBLine";
      }

      /// <summary>
      /// Equality depends only on SEQNUM, so any two unsaved instances compare equal, and a copy
      /// made with clearPrimaryKey false equals its source.
      /// </summary>
      public override bool Equals(object obj)
      {
         return (obj != null && obj is OEBLine && ((OEBLine)obj).SEQNUM == this.SEQNUM);
      }

      public override int GetHashCode()
      {
         // The hash changes when Save assigns SEQNUM or Delete resets it, so an instance should
         // not stay in a hash-based collection across those calls.
         return this.SEQNUM.GetHashCode();
      }
      #endregion
   }
}
