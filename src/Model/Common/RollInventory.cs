/*
 * Maps one row of the RollInventory table to an object and reads, inserts, updates and deletes it
 * with parameterized SQL. Each column has a public property and a private underscore field that
 * holds the value last read from or written to the database. Save compares the two so it sends
 * only changed columns, and ResetFromCached copies the fields back into the properties. Loading
 * goes through Init, which reads columns by position in BASE_QUERY order, so the query and Init
 * must change together. Static helpers look rows up by key, roll number, supplier invoice or PO
 * number. The class also supplies keys for comments, attachments and locking.
 */
using Zenlavo.Database;
using Zenlavo.Locking;
using Zenlavo.Model;
using Zenlavo.Model.Composite;
using Zenlavo.Model.Find;
using Zenlavo.Model.Flags;
using Zenlavo.Model.Types;
using Zenlavo.Model.Validation;
using Zenlavo.Utility;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;

namespace Zenlavo.Model.Common
{
   /// <summary>
   /// SeqNum is the identity key. A value of zero means the object has no row yet, and
   /// ExistsInDatabase, IsInsert, Equals, GetHashCode and the attachment parameters all depend on
   /// it. Interface members for comment records, attachments and record locking sit on top of the
   /// AbstractModel save and delete lifecycle that this class overrides.
   /// </summary>
   public class RollInventory : AbstractModel, ICommentRecSeqnumProvider, Attachments.IAttachmentParameterProvider, ILockable
   {
      /// <summary>
      /// One NLog logger for the class, named by its full type name. Save, Refresh, both key-based
      /// Get methods and Delete write caught exceptions to it. CreateTagFile, Find and Exists catch
      /// errors without logging them.
      /// </summary>
      static readonly NLog.Logger LOG = NLog.LogManager.GetLogger(typeof(RollInventory).FullName);
      #region Constants 
      /// <summary>
      /// Used by DefaultFriendlyName. The SQL text in this class spells the table name out
      /// literally and does not read this constant, so renaming the table means editing both.
      /// </summary>
      public static readonly string TABLE = "RollInventory";
      /// <summary>
      /// Column-name constants for the table's columns. The SQL strings in this class write the
      /// names out directly, so these constants have to be kept in step with the query text by
      /// hand.
      /// </summary>
      public static readonly string CN_Pr_Code = "Pr_Code";
      public static readonly string CN_Manf = "Manf";
      public static readonly string CN_Supplier = "Supplier";
      public static readonly string CN_Style_Num = "Style_Num";
      public static readonly string CN_Style = "Style";
      public static readonly string CN_ColorNum = "ColorNum";
      public static readonly string CN_Color = "Color";
      public static readonly string CN_Backing = "Backing";
      public static readonly string CN_NotUsed_1 = "NotUsed_1";
      public static readonly string CN_Roll_Num = "Roll_Num";
      public static readonly string CN_Dye_Lot = "Dye_Lot";
      public static readonly string CN_Quality = "Quality";
      public static readonly string CN_Width = "Width";
      public static readonly string CN_Beg_Length = "Beg_Length";
      public static readonly string CN_Amt_Used = "Amt_Used";
      public static readonly string CN_Amt_Resv = "Amt_Resv";
      public static readonly string CN_Amt_Avail = "Amt_Avail";
      public static readonly string CN_Grs_Cost = "Grs_Cost";
      public static readonly string CN_Net_Cost = "Net_Cost";
      public static readonly string CN_Freight = "Freight";
      public static readonly string CN_Frt_Code = "Frt_Code";
      public static readonly string CN_Inv_Date = "Inv_Date";
      public static readonly string CN_Sidemark = "Sidemark";
      public static readonly string CN_Date_Rcvd = "Date_Rcvd";
      public static readonly string CN_Inv_Num = "Inv_Num";
      public static readonly string CN_Roll_Cut = "Roll_Cut";
      public static readonly string CN_FiberType = "FiberType";
      public static readonly string CN_StyleType = "StyleType";
      public static readonly string CN_NotUsed_2 = "NotUsed_2";
      public static readonly string CN_Location = "Location";
      public static readonly string CN_PrivLabelCo = "PrivLabelCo";
      public static readonly string CN_PONumber = "PONumber";
      public static readonly string CN_SoftReserve = "SoftReserve";
      public static readonly string CN_Unit_Price = "Unit_Price";
      public static readonly string CN_ColorType = "ColorType";
      public static readonly string CN_Weight = "Weight";
      public static readonly string CN_Pile = "Pile";
      public static readonly string CN_ToxicityNum = "ToxicityNum";
      public static readonly string CN_Load = "Load";
      public static readonly string CN_Comments = "Comments";
      public static readonly string CN_Store = "Store";
      public static readonly string CN_SeqNum = "SeqNum";
      public static readonly string CN_Stock = "Stock";
      public static readonly string CN_ERRM = "ERRM";
      public static readonly string CN_SerialNo = "SerialNo";
      public static readonly string CN_PriceListSeqNum = "PriceListSeqNum";
      public static readonly string CN_ColorSeqNum = "ColorSeqNum";
      public static readonly string CN_InsertedBy = "InsertedBy";
      public static readonly string CN_InsertedDateTime = "InsertedDateTime";
      public static readonly string CN_LastChangedBy = "LastChangedBy";
      public static readonly string CN_LastChangedDateTime = "LastChangedDateTime";
      public static readonly string CN_Source = "Source";
      public static readonly string CN_AP_Voided = "AP_Voided";
      public static readonly string CN_UserReal1 = "UserReal1";
      public static readonly string CN_Trans_Date = "Trans_Date";
      public static readonly string CN_UseExtendedHistory = "UseExtendedHistory";
      public static readonly string CN_Collection = "Collection";
      public static readonly string CN_PrivCollection = "PrivCollection";
      public static readonly string CN_InitalValue = "InitalValue";
      public static readonly string CN_Instate = "Instate";
      public static readonly string CN_UseTotalValueEntered = "UseTotalValueEntered";
      public static readonly string CN_ReceivedBy = "ReceivedBy";
      public static readonly string CN_Received_Cost = "Received_Cost";

      /// <summary>
      /// Maximum lengths for the string columns. Save passes them as the sizes of the matching
      /// VarChar parameters in both the UPDATE and the INSERT, so each must agree with the column
      /// width in the database.
      /// </summary>
      public static readonly int PR_CODE_SIZE = 2;
      public static readonly int MANF_SIZE = 80;
      public static readonly int SUPPLIER_SIZE = 80;
      public static readonly int STYLE_NUM_SIZE = 48;
      public static readonly int STYLE_SIZE = 80;
      public static readonly int COLORNUM_SIZE = 80;
      public static readonly int COLOR_SIZE = 80;
      public static readonly int ROLL_NUM_SIZE = 12;
      public static readonly int DYE_LOT_SIZE = 48;
      public static readonly int FRT_CODE_SIZE = 2;
      public static readonly int INV_DATE_SIZE = 9;
      public static readonly int SIDEMARK_SIZE = 20;
      public static readonly int DATE_RCVD_SIZE = 9;
      public static readonly int INV_NUM_SIZE = 22;
      public static readonly int LOCATION_SIZE = 12;
      public static readonly int PRIVLABELCO_SIZE = 80;
      public static readonly int PONUMBER_SIZE = 12;
      public static readonly int TOXICITYNUM_SIZE = 18;
      public static readonly int COMMENTS_SIZE = 30;
      public static readonly int SERIALNO_SIZE = 40;
      public static readonly int INSERTEDBY_SIZE = 100;
      public static readonly int LASTCHANGEDBY_SIZE = 100;
      public static readonly int COLLECTION_SIZE = 80;
      public static readonly int PRIVCOLLECTION_SIZE = 80;
      public static readonly int RECEIVEDBY_SIZE = 100;
      #endregion
      #region Base query, initing method

      /// <summary>
      /// Selects every column in the exact order Init reads them by ordinal, from 0 to 62, so a
      /// column added or moved here must be matched at the same position in Init. The NOLOCK hint
      /// lets the read proceed without waiting on row locks, at the cost of possibly seeing
      /// uncommitted changes. The trailing space lets callers append a WHERE clause directly.
      /// </summary>
      internal static string BASE_QUERY = "SELECT [RollInventory].[Pr_Code],[RollInventory].[Manf],[RollInventory].[Supplier],[RollInventory].[Style_Num],[RollInventory].[Style],[RollInventory].[ColorNum],[RollInventory].[Color],[RollInventory].[Backing],[RollInventory].[NotUsed_1],[RollInventory].[Roll_Num],[RollInventory].[Dye_Lot],[RollInventory].[Quality],[RollInventory].[Width],[RollInventory].[Beg_Length],[RollInventory].[Amt_Used],[RollInventory].[Amt_Resv],[RollInventory].[Amt_Avail],[RollInventory].[Grs_Cost],[RollInventory].[Net_Cost],[RollInventory].[Freight],[RollInventory].[Frt_Code],[RollInventory].[Inv_Date],[RollInventory].[Sidemark],[RollInventory].[Date_Rcvd],[RollInventory].[Inv_Num],[RollInventory].[Roll_Cut],[RollInventory].[FiberType],[RollInventory].[StyleType],[RollInventory].[NotUsed_2],[RollInventory].[Location],[RollInventory].[PrivLabelCo],[RollInventory].[PONumber],[RollInventory].[SoftReserve],[RollInventory].[Unit_Price],[RollInventory].[ColorType],[RollInventory].[Weight],[RollInventory].[Pile],[RollInventory].[ToxicityNum],[RollInventory].[Load],[RollInventory].[Comments],[RollInventory].[Store],[RollInventory].[SeqNum],[RollInventory].[Stock],[RollInventory].[ERRM],[RollInventory].[SerialNo],[RollInventory].[PriceListSeqNum],[RollInventory].[ColorSeqNum],[RollInventory].[InsertedBy],[RollInventory].[InsertedDateTime],[RollInventory].[LastChangedBy],[RollInventory].[LastChangedDateTime],[RollInventory].[Source],[RollInventory].[AP_Voided],[RollInventory].[UserReal1],[RollInventory].[Trans_Date],[RollInventory].[UseExtendedHistory],[RollInventory].[Collection],[RollInventory].[PrivCollection],[RollInventory].[InitalValue],[RollInventory].[Instate],[RollInventory].[UseTotalValueEntered],[RollInventory].[ReceivedBy],[RollInventory].[Received_Cost] FROM [dbo].[RollInventory] WITH(NOLOCK) ";
      /// <summary>
      /// Each underscore field is the baseline for its column, set by a constructor, by Init, by a
      /// successful SetErrm or by Delete. Save puts a column in an UPDATE only when the property
      /// differs from this baseline, and ResetFromCached restores properties from it. Code that
      /// assigns only the property makes the column count as changed; assigning both makes it count
      /// as unchanged.
      /// </summary>
      private string _pr_Code;
      private string _manf;
      private string _supplier;
      private string _style_Num;
      private string _style;
      private string _colorNum;
      private string _color;
      private int _backing;
      private string _notUsed_1;
      private string _roll_Num;
      private string _dye_Lot;
      private int _quality;
      private double _width;
      private double _beg_Length;
      private double _amt_Used;
      private double _amt_Resv;
      private double _amt_Avail;
      private double _grs_Cost;
      private double _net_Cost;
      private double _freight;
      private string _frt_Code;
      private Date _inv_Date;
      private string _sidemark;
      private Date _date_Rcvd;
      private string _inv_Num;
      private string _roll_Cut;
      private int _fiberType;
      private int _styleType;
      private string _notUsed_2;
      private string _location;
      private string _privLabelCo;
      private string _pONumber;
      private bool _softReserve;
      private double _unit_Price;
      private int _colorType;
      private double _weight;
      private double _pile;
      private string _toxicityNum;
      private double _load;
      private string _comments;
      private int _store;
      /// <summary>
      /// Baseline for the identity key. Save never writes it; it changes only in the constructors,
      /// in Init and after a successful Delete.
      /// </summary>
      private int _seqNum;
      private bool _stock;
      private bool _eRRM;
      private string _serialNo;
      private int _priceListSeqNum;
      private int _colorSeqNum;
      /// <summary>
      /// The four audit baselines (_insertedBy, _insertedDateTime, _lastChangedBy,
      /// _lastChangedDateTime) are filled from the row but never written by Save's INSERT or UPDATE
      /// text. The LastChangedDateTime property is also used in the UPDATE's WHERE clause.
      /// </summary>
      private string _insertedBy;
      private DateTime? _insertedDateTime;
      private string _lastChangedBy;
      private DateTime? _lastChangedDateTime;
      private string _source;
      private bool _aP_Voided;
      private double _userReal1;
      private DateTime? _trans_Date;
      private bool _useExtendedHistory;
      private string _collection;
      private string _privCollection;
      private double _initalValue;
      private bool _instate;
      private bool _useTotalValueEntered;
      private string _receivedBy;
      private double _received_Cost;


      /// <summary>
      /// Creates a new, empty record with empty primary keys and default values where applicable.
      /// </summary>
      public RollInventory()
      {
         // Each line sets the baseline field and the property to the same default, so a fresh
         // object shows no differences. Because SeqNum stays 0, the first Save still inserts every
         // column regardless.
         _pr_Code = this.Pr_Code = string.Empty;
         _manf = this.Manf = string.Empty;
         _supplier = this.Supplier = string.Empty;
         _style_Num = this.Style_Num = string.Empty;
         _style = this.Style = string.Empty;
         _colorNum = this.ColorNum = string.Empty;
         _color = this.Color = string.Empty;
         _backing = this.Backing = 0;
         _notUsed_1 = this.NotUsed_1 = string.Empty;
         _roll_Num = this.Roll_Num = string.Empty;
         _dye_Lot = this.Dye_Lot = string.Empty;
         _quality = this.Quality = 0;
         _width = this.Width = 0;
         _beg_Length = this.Beg_Length = 0;
         _amt_Used = this.Amt_Used = 0;
         _amt_Resv = this.Amt_Resv = 0;
         _amt_Avail = this.Amt_Avail = 0;
         _grs_Cost = this.Grs_Cost = 0;
         _net_Cost = this.Net_Cost = 0;
         _freight = this.Freight = 0;
         _frt_Code = this.Frt_Code = string.Empty;
         // Both date properties start as null. IsOnOrder treats a null Date_Rcvd as a roll that
         // has not been received yet.
         _inv_Date = this.Inv_Date = null;
         _sidemark = this.Sidemark = string.Empty;
         _date_Rcvd = this.Date_Rcvd = null;
         _inv_Num = this.Inv_Num = string.Empty;
         _roll_Cut = this.Roll_Cut = string.Empty;
         _fiberType = this.FiberType = 0;
         _styleType = this.StyleType = 0;
         _notUsed_2 = this.NotUsed_2 = string.Empty;
         _location = this.Location = string.Empty;
         _privLabelCo = this.PrivLabelCo = string.Empty;
         _pONumber = this.PONumber = string.Empty;
         _softReserve = this.SoftReserve = false;
         _unit_Price = this.Unit_Price = 0;
         _colorType = this.ColorType = 0;
         _weight = this.Weight = 0;
         _pile = this.Pile = 0;
         _toxicityNum = this.ToxicityNum = string.Empty;
         _load = this.Load = 0;
         _comments = this.Comments = string.Empty;
         _store = this.Store = 0;
         // A SeqNum of 0 marks the record as not yet in the database and sends the first Save down
         // the INSERT path.
         _seqNum = this.SeqNum = 0;
         _stock = this.Stock = false;
         _eRRM = this.ERRM = false;
         _serialNo = this.SerialNo = string.Empty;
         _priceListSeqNum = this.PriceListSeqNum = 0;
         _colorSeqNum = this.ColorSeqNum = 0;
         _insertedBy = this.InsertedBy = string.Empty;
         _insertedDateTime = this.InsertedDateTime = null;
         _lastChangedBy = this.LastChangedBy = string.Empty;
         _lastChangedDateTime = this.LastChangedDateTime = null;
         _source = this.Source = string.Empty;
         _aP_Voided = this.AP_Voided = false;
         _userReal1 = this.UserReal1 = 0;
         _trans_Date = this.Trans_Date = null;
         _useExtendedHistory = this.UseExtendedHistory = false;
         _collection = this.Collection = string.Empty;
         _privCollection = this.PrivCollection = string.Empty;
         _initalValue = this.InitalValue = 0;
         _instate = this.Instate = false;
         _useTotalValueEntered = this.UseTotalValueEntered = false;
         _receivedBy = this.ReceivedBy = string.Empty;
         _received_Cost = this.Received_Cost = 0;
         // Runs only after every default is in place. The copy, reader and merge paths call it
         // with false instead of true.
         this.AddOnInit(true);
      }

      /// <summary>
      /// Creates a copy of the given RollInventory.
      /// </summary>
      /// <param name="clearPrimaryKey">Indicates that the copy should have
      /// an empty value for it's primary key.</param>
      public RollInventory(RollInventory rollinventory, bool clearPrimaryKey = true)
          : this()
      {
         // A null source leaves the object as the default constructor made it. In that case
         // AddOnInit(false) is skipped, so only the AddOnInit(true) call from this() has run.
         if (rollinventory != null)
         {
            // Both the baseline and the property take the source's current property values, not
            // its baselines. Unsaved edits on the source therefore become the copy's baseline, and
            // a later UPDATE of the copy will not treat them as changes.
            _pr_Code = this.Pr_Code = rollinventory.Pr_Code;
            _manf = this.Manf = rollinventory.Manf;
            _supplier = this.Supplier = rollinventory.Supplier;
            _style_Num = this.Style_Num = rollinventory.Style_Num;
            _style = this.Style = rollinventory.Style;
            _colorNum = this.ColorNum = rollinventory.ColorNum;
            _color = this.Color = rollinventory.Color;
            _backing = this.Backing = rollinventory.Backing;
            _notUsed_1 = this.NotUsed_1 = rollinventory.NotUsed_1;
            _roll_Num = this.Roll_Num = rollinventory.Roll_Num;
            _dye_Lot = this.Dye_Lot = rollinventory.Dye_Lot;
            _quality = this.Quality = rollinventory.Quality;
            _width = this.Width = rollinventory.Width;
            _beg_Length = this.Beg_Length = rollinventory.Beg_Length;
            _amt_Used = this.Amt_Used = rollinventory.Amt_Used;
            _amt_Resv = this.Amt_Resv = rollinventory.Amt_Resv;
            _amt_Avail = this.Amt_Avail = rollinventory.Amt_Avail;
            _grs_Cost = this.Grs_Cost = rollinventory.Grs_Cost;
            _net_Cost = this.Net_Cost = rollinventory.Net_Cost;
            _freight = this.Freight = rollinventory.Freight;
            _frt_Code = this.Frt_Code = rollinventory.Frt_Code;
            _inv_Date = this.Inv_Date = rollinventory.Inv_Date;
            _sidemark = this.Sidemark = rollinventory.Sidemark;
            _date_Rcvd = this.Date_Rcvd = rollinventory.Date_Rcvd;
            _inv_Num = this.Inv_Num = rollinventory.Inv_Num;
            _roll_Cut = this.Roll_Cut = rollinventory.Roll_Cut;
            _fiberType = this.FiberType = rollinventory.FiberType;
            _styleType = this.StyleType = rollinventory.StyleType;
            _notUsed_2 = this.NotUsed_2 = rollinventory.NotUsed_2;
            _location = this.Location = rollinventory.Location;
            _privLabelCo = this.PrivLabelCo = rollinventory.PrivLabelCo;
            _pONumber = this.PONumber = rollinventory.PONumber;
            _softReserve = this.SoftReserve = rollinventory.SoftReserve;
            _unit_Price = this.Unit_Price = rollinventory.Unit_Price;
            _colorType = this.ColorType = rollinventory.ColorType;
            _weight = this.Weight = rollinventory.Weight;
            _pile = this.Pile = rollinventory.Pile;
            _toxicityNum = this.ToxicityNum = rollinventory.ToxicityNum;
            _load = this.Load = rollinventory.Load;
            _comments = this.Comments = rollinventory.Comments;
            _store = this.Store = rollinventory.Store;
            // With the default clearPrimaryKey of true, SeqNum stays 0 and saving the copy inserts
            // a new row. Passing false keeps the key, so saving the copy updates the source's row.
            // InsertedBy and the other audit values are copied in both cases.
            if (clearPrimaryKey == false)
            {
               _seqNum = this.SeqNum = rollinventory.SeqNum;
            }
            _stock = this.Stock = rollinventory.Stock;
            _eRRM = this.ERRM = rollinventory.ERRM;
            _serialNo = this.SerialNo = rollinventory.SerialNo;
            _priceListSeqNum = this.PriceListSeqNum = rollinventory.PriceListSeqNum;
            _colorSeqNum = this.ColorSeqNum = rollinventory.ColorSeqNum;
            _insertedBy = this.InsertedBy = rollinventory.InsertedBy;
            _insertedDateTime = this.InsertedDateTime = rollinventory.InsertedDateTime;
            _lastChangedBy = this.LastChangedBy = rollinventory.LastChangedBy;
            _lastChangedDateTime = this.LastChangedDateTime = rollinventory.LastChangedDateTime;
            _source = this.Source = rollinventory.Source;
            _aP_Voided = this.AP_Voided = rollinventory.AP_Voided;
            _userReal1 = this.UserReal1 = rollinventory.UserReal1;
            _trans_Date = this.Trans_Date = rollinventory.Trans_Date;
            _useExtendedHistory = this.UseExtendedHistory = rollinventory.UseExtendedHistory;
            _collection = this.Collection = rollinventory.Collection;
            _privCollection = this.PrivCollection = rollinventory.PrivCollection;
            _initalValue = this.InitalValue = rollinventory.InitalValue;
            _instate = this.Instate = rollinventory.Instate;
            _useTotalValueEntered = this.UseTotalValueEntered = rollinventory.UseTotalValueEntered;
            _receivedBy = this.ReceivedBy = rollinventory.ReceivedBy;
            _received_Cost = this.Received_Cost = rollinventory.Received_Cost;
            this.AddOnInit(false);
         }
      }

      /// <summary>
      /// Initializes a new record from the given SQL record.
      /// </summary>
      internal RollInventory(SqlDataReader rs)
          : this()
      {
         // Init fills both properties and baselines from the current reader row. The reader must
         // already be positioned by Read(), and its columns must come in BASE_QUERY order.
         Init(rs);
         this.AddOnInit(false);
      }

      /// <summary>
      /// Helper method to initialize a new record from the given SQL record.
      /// </summary>
      private void Init(SqlDataReader rs)
      {
         // Each ordinal follows the column list of BASE_QUERY; inserting a column there shifts
         // every later index by one. Typed getters such as GetString, GetInt32, GetDouble and
         // GetByte throw on a NULL column. Only the three columns read through
         // SqlHelper.GetNullableDate avoid a typed getter.
         _pr_Code = this.Pr_Code = Utilities.EvalStringIgnoreTab(rs.GetString(0));
         _manf = this.Manf = Utilities.EvalStringIgnoreTab(rs.GetString(1));
         _supplier = this.Supplier = Utilities.EvalStringIgnoreTab(rs.GetString(2));
         _style_Num = this.Style_Num = Utilities.EvalStringIgnoreTab(rs.GetString(3));
         _style = this.Style = Utilities.EvalStringIgnoreTab(rs.GetString(4));
         _colorNum = this.ColorNum = Utilities.EvalStringIgnoreTab(rs.GetString(5));
         _color = this.Color = Utilities.EvalStringIgnoreTab(rs.GetString(6));
         // Integer columns are read with GetInt32, so the database column has to be a 32-bit int.
         // Any other stored type makes the getter throw InvalidCastException.
         _backing = this.Backing = rs.GetInt32(7);
         _notUsed_1 = this.NotUsed_1 = Utilities.EvalStringIgnoreTab(rs.GetString(8));
         _roll_Num = this.Roll_Num = Utilities.EvalStringIgnoreTab(rs.GetString(9));
         _dye_Lot = this.Dye_Lot = Utilities.EvalStringIgnoreTab(rs.GetString(10));
         _quality = this.Quality = rs.GetInt32(11);
         // Measures and money are read with GetDouble, which requires a float column. Save
         // compares these doubles exactly when it decides which columns changed.
         _width = this.Width = rs.GetDouble(12);
         _beg_Length = this.Beg_Length = rs.GetDouble(13);
         _amt_Used = this.Amt_Used = rs.GetDouble(14);
         _amt_Resv = this.Amt_Resv = rs.GetDouble(15);
         _amt_Avail = this.Amt_Avail = rs.GetDouble(16);
         _grs_Cost = this.Grs_Cost = rs.GetDouble(17);
         _net_Cost = this.Net_Cost = rs.GetDouble(18);
         _freight = this.Freight = rs.GetDouble(19);
         _frt_Code = this.Frt_Code = Utilities.EvalStringIgnoreTab(rs.GetString(20));
         // Inv_Date and Date_Rcvd are read as strings and turned into Date values by
         // Date.DateFromString, not read as SQL dates.
         _inv_Date = this.Inv_Date = Zenlavo.Model.Types.Date.DateFromString(rs.GetString(21));
         _sidemark = this.Sidemark = Utilities.EvalStringIgnoreTab(rs.GetString(22));
         _date_Rcvd = this.Date_Rcvd = Zenlavo.Model.Types.Date.DateFromString(rs.GetString(23));
         _inv_Num = this.Inv_Num = Utilities.EvalStringIgnoreTab(rs.GetString(24));
         _roll_Cut = this.Roll_Cut = Utilities.EvalStringIgnoreTab(rs.GetString(25));
         _fiberType = this.FiberType = rs.GetInt32(26);
         _styleType = this.StyleType = rs.GetInt32(27);
         _notUsed_2 = this.NotUsed_2 = Utilities.EvalStringIgnoreTab(rs.GetString(28));
         _location = this.Location = Utilities.EvalStringIgnoreTab(rs.GetString(29));
         _privLabelCo = this.PrivLabelCo = Utilities.EvalStringIgnoreTab(rs.GetString(30));
         _pONumber = this.PONumber = Utilities.EvalStringIgnoreTab(rs.GetString(31));
         // Flag columns are read as single bytes with GetByte and converted to bool by
         // Utilities.ConvertType, with false passed as the second argument.
         _softReserve = this.SoftReserve = Utilities.ConvertType<bool>(rs.GetByte(32), false);
         _unit_Price = this.Unit_Price = rs.GetDouble(33);
         _colorType = this.ColorType = rs.GetInt32(34);
         _weight = this.Weight = rs.GetDouble(35);
         _pile = this.Pile = rs.GetDouble(36);
         _toxicityNum = this.ToxicityNum = Utilities.EvalStringIgnoreTab(rs.GetString(37));
         _load = this.Load = rs.GetDouble(38);
         _comments = this.Comments = Utilities.EvalStringIgnoreTab(rs.GetString(39));
         _store = this.Store = rs.GetInt32(40);
         // SeqNum comes from ordinal 41. Loading it here is what makes ExistsInDatabase true for
         // fetched rows, so their next Save takes the UPDATE path.
         _seqNum = this.SeqNum = rs.GetInt32(41);
         _stock = this.Stock = Utilities.ConvertType<bool>(rs.GetByte(42), false);
         _eRRM = this.ERRM = Utilities.ConvertType<bool>(rs.GetByte(43), false);
         _serialNo = this.SerialNo = Utilities.EvalStringIgnoreTab(rs.GetString(44));
         _priceListSeqNum = this.PriceListSeqNum = rs.GetInt32(45);
         _colorSeqNum = this.ColorSeqNum = rs.GetInt32(46);
         _insertedBy = this.InsertedBy = Utilities.EvalStringIgnoreTab(rs.GetString(47));
         // The two audit timestamps and Trans_Date are read by passing the reader and ordinal to
         // SqlHelper.GetNullableDate instead of calling a typed getter.
         _insertedDateTime = this.InsertedDateTime = SqlHelper.GetNullableDate(rs, 48);
         _lastChangedBy = this.LastChangedBy = Utilities.EvalStringIgnoreTab(rs.GetString(49));
         _lastChangedDateTime = this.LastChangedDateTime = SqlHelper.GetNullableDate(rs, 50);
         _source = this.Source = Utilities.EvalStringIgnoreTab(rs.GetString(51));
         _aP_Voided = this.AP_Voided = Utilities.ConvertType<bool>(rs.GetByte(52), false);
         _userReal1 = this.UserReal1 = rs.GetDouble(53);
         _trans_Date = this.Trans_Date = SqlHelper.GetNullableDate(rs, 54);
         _useExtendedHistory = this.UseExtendedHistory = Utilities.ConvertType<bool>(rs.GetByte(55), false);
         _collection = this.Collection = Utilities.EvalStringIgnoreTab(rs.GetString(56));
         _privCollection = this.PrivCollection = Utilities.EvalStringIgnoreTab(rs.GetString(57));
         _initalValue = this.InitalValue = rs.GetDouble(58);
         _instate = this.Instate = Utilities.ConvertType<bool>(rs.GetByte(59), false);
         _useTotalValueEntered = this.UseTotalValueEntered = Utilities.ConvertType<bool>(rs.GetByte(60), false);
         _receivedBy = this.ReceivedBy = Utilities.EvalStringIgnoreTab(rs.GetString(61));
         _received_Cost = this.Received_Cost = rs.GetDouble(62);
      }

      /// <summary>
      /// Merge the data from the give RollInventory 
      /// into this instance.
      /// </summary>
      public void Merge(RollInventory rollinventory)
      {
         // Only the properties are assigned; the baselines keep the values this object was loaded
         // with, so every merged value that differs from them is sent by the next Save. SeqNum is
         // not copied, so the target keeps its own row. LastChangedDateTime is copied, and the
         // UPDATE's WHERE clause then compares against the merged timestamp rather than this
         // object's own.
         if (rollinventory != null)
         {
            this.Pr_Code = rollinventory.Pr_Code;
            this.Manf = rollinventory.Manf;
            this.Supplier = rollinventory.Supplier;
            this.Style_Num = rollinventory.Style_Num;
            this.Style = rollinventory.Style;
            this.ColorNum = rollinventory.ColorNum;
            this.Color = rollinventory.Color;
            this.Backing = rollinventory.Backing;
            this.NotUsed_1 = rollinventory.NotUsed_1;
            this.Roll_Num = rollinventory.Roll_Num;
            this.Dye_Lot = rollinventory.Dye_Lot;
            this.Quality = rollinventory.Quality;
            this.Width = rollinventory.Width;
            this.Beg_Length = rollinventory.Beg_Length;
            this.Amt_Used = rollinventory.Amt_Used;
            this.Amt_Resv = rollinventory.Amt_Resv;
            this.Amt_Avail = rollinventory.Amt_Avail;
            this.Grs_Cost = rollinventory.Grs_Cost;
            this.Net_Cost = rollinventory.Net_Cost;
            this.Freight = rollinventory.Freight;
            this.Frt_Code = rollinventory.Frt_Code;
            this.Inv_Date = rollinventory.Inv_Date;
            this.Sidemark = rollinventory.Sidemark;
            this.Date_Rcvd = rollinventory.Date_Rcvd;
            this.Inv_Num = rollinventory.Inv_Num;
            this.Roll_Cut = rollinventory.Roll_Cut;
            this.FiberType = rollinventory.FiberType;
            this.StyleType = rollinventory.StyleType;
            this.NotUsed_2 = rollinventory.NotUsed_2;
            this.Location = rollinventory.Location;
            this.PrivLabelCo = rollinventory.PrivLabelCo;
            this.PONumber = rollinventory.PONumber;
            this.SoftReserve = rollinventory.SoftReserve;
            this.Unit_Price = rollinventory.Unit_Price;
            this.ColorType = rollinventory.ColorType;
            this.Weight = rollinventory.Weight;
            this.Pile = rollinventory.Pile;
            this.ToxicityNum = rollinventory.ToxicityNum;
            this.Load = rollinventory.Load;
            this.Comments = rollinventory.Comments;
            this.Store = rollinventory.Store;
            this.Stock = rollinventory.Stock;
            this.ERRM = rollinventory.ERRM;
            this.SerialNo = rollinventory.SerialNo;
            this.PriceListSeqNum = rollinventory.PriceListSeqNum;
            this.ColorSeqNum = rollinventory.ColorSeqNum;
            this.InsertedBy = rollinventory.InsertedBy;
            this.InsertedDateTime = rollinventory.InsertedDateTime;
            this.LastChangedBy = rollinventory.LastChangedBy;
            this.LastChangedDateTime = rollinventory.LastChangedDateTime;
            this.Source = rollinventory.Source;
            this.AP_Voided = rollinventory.AP_Voided;
            this.UserReal1 = rollinventory.UserReal1;
            this.Trans_Date = rollinventory.Trans_Date;
            this.UseExtendedHistory = rollinventory.UseExtendedHistory;
            this.Collection = rollinventory.Collection;
            this.PrivCollection = rollinventory.PrivCollection;
            this.InitalValue = rollinventory.InitalValue;
            this.Instate = rollinventory.Instate;
            this.UseTotalValueEntered = rollinventory.UseTotalValueEntered;
            this.ReceivedBy = rollinventory.ReceivedBy;
            this.Received_Cost = rollinventory.Received_Cost;
         }
         // Runs even when the argument is null, so a null merge still triggers the
         // AddOnInit(false) call.
         this.AddOnInit(false);
      }
      #endregion
      #region "Instance Properties"
      /// <summary>
      /// Auto-properties hold the current, possibly edited values. The underscore fields above hold
      /// the database baseline they are compared against.
      /// </summary>
      public string Pr_Code { get; set; }
      public string Manf { get; set; }
      public string Supplier { get; set; }
      public string Style_Num { get; set; }
      public string Style { get; set; }
      public string ColorNum { get; set; }
      public string Color { get; set; }
      public int Backing { get; set; }
      public string NotUsed_1 { get; set; }
      public string Roll_Num { get; set; }
      public string Dye_Lot { get; set; }
      public int Quality { get; set; }
      public double Width { get; set; }
      public double Beg_Length { get; set; }
      public double Amt_Used { get; set; }
      public double Amt_Resv { get; set; }
      public double Amt_Avail { get; set; }
      public double Grs_Cost { get; set; }
      public double Net_Cost { get; set; }
      public double Freight { get; set; }
      public string Frt_Code { get; set; }
      public Date Inv_Date { get; set; }
      public string Sidemark { get; set; }
      public Date Date_Rcvd { get; set; }
      public string Inv_Num { get; set; }
      public string Roll_Cut { get; set; }
      public int FiberType { get; set; }
      public int StyleType { get; set; }
      public string NotUsed_2 { get; set; }
      public string Location { get; set; }
      public string PrivLabelCo { get; set; }
      public string PONumber { get; set; }
      public bool SoftReserve { get; set; }
      public double Unit_Price { get; set; }
      public int ColorType { get; set; }
      public double Weight { get; set; }
      public double Pile { get; set; }
      public string ToxicityNum { get; set; }
      public double Load { get; set; }
      public string Comments { get; set; }
      public int Store { get; set; }
      /// <summary>
      /// SeqNum and the four audit properties have internal setters. Code outside this assembly can
      /// read the key and audit values but cannot assign them.
      /// </summary>
      public int SeqNum { get; internal set; }
      public bool Stock { get; set; }
      public bool ERRM { get; set; }
      public string SerialNo { get; set; }
      public int PriceListSeqNum { get; set; }
      public int ColorSeqNum { get; set; }
      public string InsertedBy { get; internal set; }
      public DateTime? InsertedDateTime { get; internal set; }
      public string LastChangedBy { get; internal set; }
      public DateTime? LastChangedDateTime { get; internal set; }
      public string Source { get; set; }
      public bool AP_Voided { get; set; }
      public double UserReal1 { get; set; }
      public DateTime? Trans_Date { get; set; }
      public bool UseExtendedHistory { get; set; }
      public string Collection { get; set; }
      public string PrivCollection { get; set; }
      public double InitalValue { get; set; }
      public bool Instate { get; set; }
      public bool UseTotalValueEntered { get; set; }
      public string ReceivedBy { get; set; }
      public double Received_Cost { get; set; }
      /// <summary>
      /// Indicates that this record already exists in the database
      /// </summary>
      public override bool ExistsInDatabase
      {
         get
         {
            // Zero is the only value treated as unsaved; any other key, even a negative one,
            // counts as existing.
            return (this.SeqNum != 0);
         }
      }

      /// <summary>
      /// Check if this record is a new insert, rather then an update
      /// </summary>
      public override bool IsInsert
      {
         get
         {
            // Save takes the INSERT branch exactly when this is true.
            return !this.ExistsInDatabase;
         }
      }

      /// <summary>
      /// The friendly identity, the basic, default value
      /// </summary>
      public override string DefaultFriendlyIdentity
      {
         get
         {
            // The key as text. Unsaved records show 0 here.
            return this.SeqNum.ToString();
         }
      }

      /// <summary>
      /// The default friendly name, becomes the table name
      /// </summary>
      public override string DefaultFriendlyName
      {
         get
         {
            // Returns the TABLE constant, so every roll reports the same friendly name.
            return TABLE;
         }
      }

      /// <summary>
      /// Save all the data currently in this instance
      /// </summary>
      /// <returns>If there was an error in the response, the error will be contained in it</returns>
      public override OperationResponseList Save(bool skipValidation = false)
      {
         // The branch is chosen by ExistsInDatabase. In each branch the order is PreSave, then
         // validation unless skipped, then SQL only if the response holds no error, then PostSave.
         // A validation error therefore skips both the SQL and PostSave. Exceptions do not escape:
         // they are logged and added to the returned response.
         OperationResponseList response = null;
         IDataValidator validator = null;
         try
         {
            // The command from DbLogon.SqlCommand is disposed when this block ends, after the
            // UPDATE or INSERT has run.
            using (SqlCommand command = DbLogon.SqlCommand)
            {
               // ExistsInDatabase is read once here, and the branch it picks fixes the
               // ModelOperation recorded in the response.
               if (this.ExistsInDatabase)
               {
                  // UPDATE
                  response = new OperationResponseList(ModelOperation.Update, skipValidation, this);
                  this.PreSave(response, skipValidation);

                  // With skipValidation true no validator is built, so whether the SQL runs
                  // depends only on errors already recorded in the response.
                  if (skipValidation == false)
                  {
                     validator = GetDataValidator();
                     response.Validation = validator.Validate(ModelOperation.Update);
                  }

                  if (response.IsError == false)
                  {
                     // firstColumn decides whether a comma goes in front of the next SET item, and
                     // dirty records whether any column changed at all. The first changed column
                     // is written without a leading comma.
                     bool firstColumn = true;
                     bool dirty = false;
                     // For example, if only Manf and Width differ from their baselines, the text
                     // becomes UPDATE [dbo].[RollInventory] SET [Manf]=@Manf,[Width]=@Width WHERE
                     // [SeqNum]=@SeqNum AND [LastChangedDateTime]=@LastChangedDateTime. Only those
                     // two value parameters plus the key and timestamp are bound.
                     command.CommandText = "UPDATE [dbo].[" + "RollInventory" + "] SET ";
                     // Each block compares a property with its baseline and, when they differ,
                     // appends the column and binds its parameter; unchanged columns are neither
                     // written nor bound. C# string inequality is ordinal and case-sensitive, so a
                     // change in letter case alone counts as a change.
                     if (this.Pr_Code != _pr_Code)
                     {
                        command.CommandText += (firstColumn == false ? "," : "") + "[Pr_Code]=@Pr_Code";
                        SqlHelper.AddWithValue(command, "@Pr_Code", SqlDbType.VarChar, PR_CODE_SIZE, EvalSqlString(false, true, this.Pr_Code));
                        dirty = true;
                        firstColumn = false;
                     }
                     if (this.Manf != _manf)
                     {
                        command.CommandText += (firstColumn == false ? "," : "") + "[Manf]=@Manf";
                        SqlHelper.AddWithValue(command, "@Manf", SqlDbType.VarChar, MANF_SIZE, EvalSqlString(false, true, this.Manf));
                        dirty = true;
                        firstColumn = false;
                     }
                     if (this.Supplier != _supplier)
                     {
                        command.CommandText += (firstColumn == false ? "," : "") + "[Supplier]=@Supplier";
                        SqlHelper.AddWithValue(command, "@Supplier", SqlDbType.VarChar, SUPPLIER_SIZE, EvalSqlString(false, true, this.Supplier));
                        dirty = true;
                        firstColumn = false;
                     }
                     if (this.Style_Num != _style_Num)
                     {
                        command.CommandText += (firstColumn == false ? "," : "") + "[Style_Num]=@Style_Num";
                        SqlHelper.AddWithValue(command, "@Style_Num", SqlDbType.VarChar, STYLE_NUM_SIZE, EvalSqlString(false, true, this.Style_Num));
                        dirty = true;
                        firstColumn = false;
                     }
                     if (this.Style != _style)
                     {
                        command.CommandText += (firstColumn == false ? "," : "") + "[Style]=@Style";
                        SqlHelper.AddWithValue(command, "@Style", SqlDbType.VarChar, STYLE_SIZE, EvalSqlString(false, true, this.Style));
                        dirty = true;
                        firstColumn = false;
                     }
                     if (this.ColorNum != _colorNum)
                     {
                        command.CommandText += (firstColumn == false ? "," : "") + "[ColorNum]=@ColorNum";
                        SqlHelper.AddWithValue(command, "@ColorNum", SqlDbType.VarChar, COLORNUM_SIZE, EvalSqlString(false, true, this.ColorNum));
                        dirty = true;
                        firstColumn = false;
                     }
                     if (this.Color != _color)
                     {
                        command.CommandText += (firstColumn == false ? "," : "") + "[Color]=@Color";
                        SqlHelper.AddWithValue(command, "@Color", SqlDbType.VarChar, COLOR_SIZE, EvalSqlString(false, true, this.Color));
                        dirty = true;
                        firstColumn = false;
                     }
                     if (this.Backing != _backing)
                     {
                        command.CommandText += (firstColumn == false ? "," : "") + "[Backing]=@Backing";
                        // Integer, double, bool and date columns are bound with the AddWithValue
                        // overload that takes no SQL type or size.
                        SqlHelper.AddWithValue(command, "@Backing", this.Backing);
                        dirty = true;
                        firstColumn = false;
                     }
                     if (this.NotUsed_1 != _notUsed_1)
                     {
                        command.CommandText += (firstColumn == false ? "," : "") + "[NotUsed_1]=@NotUsed_1";
                        // NotUsed_1 is bound as a fixed Char of length 2, given inline rather than
                        // through a size constant. Roll_Cut, NotUsed_2 and Source are bound the
                        // same way, with lengths 1, 3 and 1.
                        SqlHelper.AddWithValue(command, "@NotUsed_1", SqlDbType.Char, 2, EvalSqlString(false, true, this.NotUsed_1));
                        dirty = true;
                        firstColumn = false;
                     }
                     if (this.Roll_Num != _roll_Num)
                     {
                        command.CommandText += (firstColumn == false ? "," : "") + "[Roll_Num]=@Roll_Num";
                        SqlHelper.AddWithValue(command, "@Roll_Num", SqlDbType.VarChar, ROLL_NUM_SIZE, EvalSqlString(false, true, this.Roll_Num));
                        dirty = true;
                        firstColumn = false;
                     }
                     if (this.Dye_Lot != _dye_Lot)
                     {
                        command.CommandText += (firstColumn == false ? "," : "") + "[Dye_Lot]=@Dye_Lot";
                        SqlHelper.AddWithValue(command, "@Dye_Lot", SqlDbType.VarChar, DYE_LOT_SIZE, EvalSqlString(false, true, this.Dye_Lot));
                        dirty = true;
                        firstColumn = false;
                     }
                     if (this.Quality != _quality)
                     {
                        command.CommandText += (firstColumn == false ? "," : "") + "[Quality]=@Quality";
                        SqlHelper.AddWithValue(command, "@Quality", this.Quality);
                        dirty = true;
                        firstColumn = false;
                     }
                     // Doubles compare exactly here, so a recomputed value that differs only in
                     // its last bit is still written.
                     if (this.Width != _width)
                     {
                        command.CommandText += (firstColumn == false ? "," : "") + "[Width]=@Width";
                        SqlHelper.AddWithValue(command, "@Width", this.Width);
                        dirty = true;
                        firstColumn = false;
                     }
                     if (this.Beg_Length != _beg_Length)
                     {
                        command.CommandText += (firstColumn == false ? "," : "") + "[Beg_Length]=@Beg_Length";
                        SqlHelper.AddWithValue(command, "@Beg_Length", this.Beg_Length);
                        dirty = true;
                        firstColumn = false;
                     }
                     if (this.Amt_Used != _amt_Used)
                     {
                        command.CommandText += (firstColumn == false ? "," : "") + "[Amt_Used]=@Amt_Used";
                        SqlHelper.AddWithValue(command, "@Amt_Used", this.Amt_Used);
                        dirty = true;
                        firstColumn = false;
                     }
                     if (this.Amt_Resv != _amt_Resv)
                     {
                        command.CommandText += (firstColumn == false ? "," : "") + "[Amt_Resv]=@Amt_Resv";
                        SqlHelper.AddWithValue(command, "@Amt_Resv", this.Amt_Resv);
                        dirty = true;
                        firstColumn = false;
                     }
                     if (this.Amt_Avail != _amt_Avail)
                     {
                        command.CommandText += (firstColumn == false ? "," : "") + "[Amt_Avail]=@Amt_Avail";
                        SqlHelper.AddWithValue(command, "@Amt_Avail", this.Amt_Avail);
                        dirty = true;
                        firstColumn = false;
                     }
                     if (this.Grs_Cost != _grs_Cost)
                     {
                        command.CommandText += (firstColumn == false ? "," : "") + "[Grs_Cost]=@Grs_Cost";
                        SqlHelper.AddWithValue(command, "@Grs_Cost", this.Grs_Cost);
                        dirty = true;
                        firstColumn = false;
                     }
                     if (this.Net_Cost != _net_Cost)
                     {
                        command.CommandText += (firstColumn == false ? "," : "") + "[Net_Cost]=@Net_Cost";
                        SqlHelper.AddWithValue(command, "@Net_Cost", this.Net_Cost);
                        dirty = true;
                        firstColumn = false;
                     }
                     if (this.Freight != _freight)
                     {
                        command.CommandText += (firstColumn == false ? "," : "") + "[Freight]=@Freight";
                        SqlHelper.AddWithValue(command, "@Freight", this.Freight);
                        dirty = true;
                        firstColumn = false;
                     }
                     if (this.Frt_Code != _frt_Code)
                     {
                        command.CommandText += (firstColumn == false ? "," : "") + "[Frt_Code]=@Frt_Code";
                        SqlHelper.AddWithValue(command, "@Frt_Code", SqlDbType.VarChar, FRT_CODE_SIZE, EvalSqlString(false, true, this.Frt_Code));
                        dirty = true;
                        firstColumn = false;
                     }
                     // The two Date properties are compared with the Date type's != operator and
                     // bound without an explicit SQL type.
                     if (this.Inv_Date != _inv_Date)
                     {
                        command.CommandText += (firstColumn == false ? "," : "") + "[Inv_Date]=@Inv_Date";
                        SqlHelper.AddWithValue(command, "@Inv_Date", this.Inv_Date);
                        dirty = true;
                        firstColumn = false;
                     }
                     if (this.Sidemark != _sidemark)
                     {
                        command.CommandText += (firstColumn == false ? "," : "") + "[Sidemark]=@Sidemark";
                        SqlHelper.AddWithValue(command, "@Sidemark", SqlDbType.VarChar, SIDEMARK_SIZE, EvalSqlString(false, true, this.Sidemark));
                        dirty = true;
                        firstColumn = false;
                     }
                     if (this.Date_Rcvd != _date_Rcvd)
                     {
                        command.CommandText += (firstColumn == false ? "," : "") + "[Date_Rcvd]=@Date_Rcvd";
                        SqlHelper.AddWithValue(command, "@Date_Rcvd", this.Date_Rcvd);
                        dirty = true;
                        firstColumn = false;
                     }
                     if (this.Inv_Num != _inv_Num)
                     {
                        command.CommandText += (firstColumn == false ? "," : "") + "[Inv_Num]=@Inv_Num";
                        SqlHelper.AddWithValue(command, "@Inv_Num", SqlDbType.VarChar, INV_NUM_SIZE, EvalSqlString(false, true, this.Inv_Num));
                        dirty = true;
                        firstColumn = false;
                     }
                     if (this.Roll_Cut != _roll_Cut)
                     {
                        command.CommandText += (firstColumn == false ? "," : "") + "[Roll_Cut]=@Roll_Cut";
                        SqlHelper.AddWithValue(command, "@Roll_Cut", SqlDbType.Char, 1, EvalSqlString(false, true, this.Roll_Cut));
                        dirty = true;
                        firstColumn = false;
                     }
                     if (this.FiberType != _fiberType)
                     {
                        command.CommandText += (firstColumn == false ? "," : "") + "[FiberType]=@FiberType";
                        SqlHelper.AddWithValue(command, "@FiberType", this.FiberType);
                        dirty = true;
                        firstColumn = false;
                     }
                     if (this.StyleType != _styleType)
                     {
                        command.CommandText += (firstColumn == false ? "," : "") + "[StyleType]=@StyleType";
                        SqlHelper.AddWithValue(command, "@StyleType", this.StyleType);
                        dirty = true;
                        firstColumn = false;
                     }
                     if (this.NotUsed_2 != _notUsed_2)
                     {
                        command.CommandText += (firstColumn == false ? "," : "") + "[NotUsed_2]=@NotUsed_2";
                        SqlHelper.AddWithValue(command, "@NotUsed_2", SqlDbType.Char, 3, EvalSqlString(false, true, this.NotUsed_2));
                        dirty = true;
                        firstColumn = false;
                     }
                     if (this.Location != _location)
                     {
                        command.CommandText += (firstColumn == false ? "," : "") + "[Location]=@Location";
                        SqlHelper.AddWithValue(command, "@Location", SqlDbType.VarChar, LOCATION_SIZE, EvalSqlString(false, true, this.Location));
                        dirty = true;
                        firstColumn = false;
                     }
                     if (this.PrivLabelCo != _privLabelCo)
                     {
                        command.CommandText += (firstColumn == false ? "," : "") + "[PrivLabelCo]=@PrivLabelCo";
                        SqlHelper.AddWithValue(command, "@PrivLabelCo", SqlDbType.VarChar, PRIVLABELCO_SIZE, EvalSqlString(false, true, this.PrivLabelCo));
                        dirty = true;
                        firstColumn = false;
                     }
                     if (this.PONumber != _pONumber)
                     {
                        command.CommandText += (firstColumn == false ? "," : "") + "[PONumber]=@PONumber";
                        SqlHelper.AddWithValue(command, "@PONumber", SqlDbType.VarChar, PONUMBER_SIZE, EvalSqlString(false, true, this.PONumber));
                        dirty = true;
                        firstColumn = false;
                     }
                     if (this.SoftReserve != _softReserve)
                     {
                        command.CommandText += (firstColumn == false ? "," : "") + "[SoftReserve]=@SoftReserve";
                        SqlHelper.AddWithValue(command, "@SoftReserve", this.SoftReserve);
                        dirty = true;
                        firstColumn = false;
                     }
                     if (this.Unit_Price != _unit_Price)
                     {
                        command.CommandText += (firstColumn == false ? "," : "") + "[Unit_Price]=@Unit_Price";
                        SqlHelper.AddWithValue(command, "@Unit_Price", this.Unit_Price);
                        dirty = true;
                        firstColumn = false;
                     }
                     if (this.ColorType != _colorType)
                     {
                        command.CommandText += (firstColumn == false ? "," : "") + "[ColorType]=@ColorType";
                        SqlHelper.AddWithValue(command, "@ColorType", this.ColorType);
                        dirty = true;
                        firstColumn = false;
                     }
                     if (this.Weight != _weight)
                     {
                        command.CommandText += (firstColumn == false ? "," : "") + "[Weight]=@Weight";
                        SqlHelper.AddWithValue(command, "@Weight", this.Weight);
                        dirty = true;
                        firstColumn = false;
                     }
                     if (this.Pile != _pile)
                     {
                        command.CommandText += (firstColumn == false ? "," : "") + "[Pile]=@Pile";
                        SqlHelper.AddWithValue(command, "@Pile", this.Pile);
                        dirty = true;
                        firstColumn = false;
                     }
                     if (this.ToxicityNum != _toxicityNum)
                     {
                        command.CommandText += (firstColumn == false ? "," : "") + "[ToxicityNum]=@ToxicityNum";
                        SqlHelper.AddWithValue(command, "@ToxicityNum", SqlDbType.VarChar, TOXICITYNUM_SIZE, EvalSqlString(false, true, this.ToxicityNum));
                        dirty = true;
                        firstColumn = false;
                     }
                     if (this.Load != _load)
                     {
                        command.CommandText += (firstColumn == false ? "," : "") + "[Load]=@Load";
                        SqlHelper.AddWithValue(command, "@Load", this.Load);
                        dirty = true;
                        firstColumn = false;
                     }
                     if (this.Comments != _comments)
                     {
                        command.CommandText += (firstColumn == false ? "," : "") + "[Comments]=@Comments";
                        SqlHelper.AddWithValue(command, "@Comments", SqlDbType.VarChar, COMMENTS_SIZE, EvalSqlString(false, true, this.Comments));
                        dirty = true;
                        firstColumn = false;
                     }
                     if (this.Store != _store)
                     {
                        command.CommandText += (firstColumn == false ? "," : "") + "[Store]=@Store";
                        SqlHelper.AddWithValue(command, "@Store", this.Store);
                        dirty = true;
                        firstColumn = false;
                     }
                     if (this.Stock != _stock)
                     {
                        command.CommandText += (firstColumn == false ? "," : "") + "[Stock]=@Stock";
                        SqlHelper.AddWithValue(command, "@Stock", this.Stock);
                        dirty = true;
                        firstColumn = false;
                     }
                     if (this.ERRM != _eRRM)
                     {
                        command.CommandText += (firstColumn == false ? "," : "") + "[ERRM]=@ERRM";
                        SqlHelper.AddWithValue(command, "@ERRM", this.ERRM);
                        dirty = true;
                        firstColumn = false;
                     }
                     if (this.SerialNo != _serialNo)
                     {
                        command.CommandText += (firstColumn == false ? "," : "") + "[SerialNo]=@SerialNo";
                        SqlHelper.AddWithValue(command, "@SerialNo", SqlDbType.VarChar, SERIALNO_SIZE, EvalSqlString(false, true, this.SerialNo));
                        dirty = true;
                        firstColumn = false;
                     }
                     if (this.PriceListSeqNum != _priceListSeqNum)
                     {
                        command.CommandText += (firstColumn == false ? "," : "") + "[PriceListSeqNum]=@PriceListSeqNum";
                        SqlHelper.AddWithValue(command, "@PriceListSeqNum", this.PriceListSeqNum);
                        dirty = true;
                        firstColumn = false;
                     }
                     if (this.ColorSeqNum != _colorSeqNum)
                     {
                        command.CommandText += (firstColumn == false ? "," : "") + "[ColorSeqNum]=@ColorSeqNum";
                        SqlHelper.AddWithValue(command, "@ColorSeqNum", this.ColorSeqNum);
                        dirty = true;
                        firstColumn = false;
                     }
                     if (this.Source != _source)
                     {
                        command.CommandText += (firstColumn == false ? "," : "") + "[Source]=@Source";
                        SqlHelper.AddWithValue(command, "@Source", SqlDbType.Char, 1, EvalSqlString(false, true, this.Source));
                        dirty = true;
                        firstColumn = false;
                     }
                     if (this.AP_Voided != _aP_Voided)
                     {
                        command.CommandText += (firstColumn == false ? "," : "") + "[AP_Voided]=@AP_Voided";
                        SqlHelper.AddWithValue(command, "@AP_Voided", this.AP_Voided);
                        dirty = true;
                        firstColumn = false;
                     }
                     if (this.UserReal1 != _userReal1)
                     {
                        command.CommandText += (firstColumn == false ? "," : "") + "[UserReal1]=@UserReal1";
                        SqlHelper.AddWithValue(command, "@UserReal1", this.UserReal1);
                        dirty = true;
                        firstColumn = false;
                     }
                     if (this.Trans_Date != _trans_Date)
                     {
                        command.CommandText += (firstColumn == false ? "," : "") + "[Trans_Date]=@Trans_Date";
                        SqlHelper.AddWithValue(command, "@Trans_Date", this.Trans_Date);
                        dirty = true;
                        firstColumn = false;
                     }
                     if (this.UseExtendedHistory != _useExtendedHistory)
                     {
                        command.CommandText += (firstColumn == false ? "," : "") + "[UseExtendedHistory]=@UseExtendedHistory";
                        SqlHelper.AddWithValue(command, "@UseExtendedHistory", this.UseExtendedHistory);
                        dirty = true;
                        firstColumn = false;
                     }
                     if (this.Collection != _collection)
                     {
                        command.CommandText += (firstColumn == false ? "," : "") + "[Collection]=@Collection";
                        SqlHelper.AddWithValue(command, "@Collection", SqlDbType.VarChar, COLLECTION_SIZE, EvalSqlString(false, true, this.Collection));
                        dirty = true;
                        firstColumn = false;
                     }
                     if (this.PrivCollection != _privCollection)
                     {
                        command.CommandText += (firstColumn == false ? "," : "") + "[PrivCollection]=@PrivCollection";
                        SqlHelper.AddWithValue(command, "@PrivCollection", SqlDbType.VarChar, PRIVCOLLECTION_SIZE, EvalSqlString(false, true, this.PrivCollection));
                        dirty = true;
                        firstColumn = false;
                     }
                     if (this.InitalValue != _initalValue)
                     {
                        command.CommandText += (firstColumn == false ? "," : "") + "[InitalValue]=@InitalValue";
                        SqlHelper.AddWithValue(command, "@InitalValue", this.InitalValue);
                        dirty = true;
                        firstColumn = false;
                     }
                     if (this.Instate != _instate)
                     {
                        command.CommandText += (firstColumn == false ? "," : "") + "[Instate]=@Instate";
                        SqlHelper.AddWithValue(command, "@Instate", this.Instate);
                        dirty = true;
                        firstColumn = false;
                     }
                     if (this.UseTotalValueEntered != _useTotalValueEntered)
                     {
                        command.CommandText += (firstColumn == false ? "," : "") + "[UseTotalValueEntered]=@UseTotalValueEntered";
                        SqlHelper.AddWithValue(command, "@UseTotalValueEntered", this.UseTotalValueEntered);
                        dirty = true;
                        firstColumn = false;
                     }
                     if (this.ReceivedBy != _receivedBy)
                     {
                        command.CommandText += (firstColumn == false ? "," : "") + "[ReceivedBy]=@ReceivedBy";
                        SqlHelper.AddWithValue(command, "@ReceivedBy", SqlDbType.VarChar, RECEIVEDBY_SIZE, EvalSqlString(false, true, this.ReceivedBy));
                        dirty = true;
                        firstColumn = false;
                     }
                     // Received_Cost is the last optional column. SeqNum and the four audit
                     // columns have no block in this chain, so an UPDATE never writes them; their
                     // values come back from the database through Refresh.
                     if (this.Received_Cost != _received_Cost)
                     {
                        command.CommandText += (firstColumn == false ? "," : "") + "[Received_Cost]=@Received_Cost";
                        SqlHelper.AddWithValue(command, "@Received_Cost", this.Received_Cost);
                        dirty = true;
                        firstColumn = false;
                     }

                     // The row is located by SeqNum, and the current LastChangedDateTime property
                     // is added as a second condition. If the stored timestamp has changed since
                     // this object was loaded, no row matches, and the newer data in the table is
                     // left as it is.
                     command.CommandText += " WHERE [SeqNum]=@SeqNum ";
                     SqlHelper.AddWithValue(command, "@SeqNum", SeqNum);

                     // A null timestamp needs IS NULL because a comparison with NULL using = never
                     // matches in SQL. For that reason the parameter is only bound in the non-null
                     // branch.
                     if (this.LastChangedDateTime == null) { command.CommandText += "AND [LastChangedDateTime] IS NULL"; }
                     else
                     {
                        command.CommandText += "AND [LastChangedDateTime]=@LastChangedDateTime";
                        SqlHelper.AddWithValue(command, "@LastChangedDateTime", this.LastChangedDateTime.Value);
                     }

                     // When no column changed, the half-built command text is never executed and
                     // Refresh is not called. PostSave still runs, and the response gets no Save
                     // result.
                     if (dirty == true)
                     {
                        // The command and the value 1 go to
                        // SqlHelper.ExecuteUpdateWithErrorReporting. Its result, error or not, is
                        // added to the response under the name Save.
                        SqlResponse sqlResponse = SqlHelper.ExecuteUpdateWithErrorReporting(command, 1);
                        response.AddResult("Save", sqlResponse);
                        if (sqlResponse.IsError == false)
                        {
                           // Refresh reloads the row through Init, which resets every baseline to
                           // the saved values. A second Save straight after therefore sends
                           // nothing, and the audit properties show whatever the database now
                           // holds.
                           this.Refresh();
                        }
                     }

                     // PostSave runs after the SQL whether the update succeeded or not, as long as
                     // validation passed.
                     this.PostSave(response, skipValidation);
                  }
               }
               else
               {
                  // INSERT
                  response = new OperationResponseList(ModelOperation.Insert, skipValidation, this);
                  this.PreSave(response, skipValidation);

                  if (skipValidation == false)
                  {
                     validator = GetDataValidator();
                     response.Validation = validator.Validate(ModelOperation.Insert);
                  }

                  if (response.IsError == false)
                  {
                     // The INSERT lists every column except SeqNum and the four audit columns
                     // InsertedBy, InsertedDateTime, LastChangedBy and LastChangedDateTime.
                     // Whatever those audit columns end up holding is not set by this statement.
                     // Parameter names in the VALUES list follow the column list one for one.
                     command.CommandText = "INSERT INTO [dbo].[" + "RollInventory" + "] ([Pr_Code],[Manf],[Supplier],[Style_Num],[Style],[ColorNum],[Color],[Backing],[NotUsed_1],[Roll_Num],[Dye_Lot],[Quality],[Width],[Beg_Length],[Amt_Used],[Amt_Resv],[Amt_Avail],[Grs_Cost],[Net_Cost],[Freight],[Frt_Code],[Inv_Date],[Sidemark],[Date_Rcvd],[Inv_Num],[Roll_Cut],[FiberType],[StyleType],[NotUsed_2],[Location],[PrivLabelCo],[PONumber],[SoftReserve],[Unit_Price],[ColorType],[Weight],[Pile],[ToxicityNum],[Load],[Comments],[Store],[Stock],[ERRM],[SerialNo],[PriceListSeqNum],[ColorSeqNum],[Source],[AP_Voided],[UserReal1],[Trans_Date],[UseExtendedHistory],[Collection],[PrivCollection],[InitalValue],[Instate],[UseTotalValueEntered],[ReceivedBy],[Received_Cost]) VALUES (@Pr_Code,@Manf,@Supplier,@Style_Num,@Style,@ColorNum,@Color,@Backing,@NotUsed_1,@Roll_Num,@Dye_Lot,@Quality,@Width,@Beg_Length,@Amt_Used,@Amt_Resv,@Amt_Avail,@Grs_Cost,@Net_Cost,@Freight,@Frt_Code,@Inv_Date,@Sidemark,@Date_Rcvd,@Inv_Num,@Roll_Cut,@FiberType,@StyleType,@NotUsed_2,@Location,@PrivLabelCo,@PONumber,@SoftReserve,@Unit_Price,@ColorType,@Weight,@Pile,@ToxicityNum,@Load,@Comments,@Store,@Stock,@ERRM,@SerialNo,@PriceListSeqNum,@ColorSeqNum,@Source,@AP_Voided,@UserReal1,@Trans_Date,@UseExtendedHistory,@Collection,@PrivCollection,@InitalValue,@Instate,@UseTotalValueEntered,@ReceivedBy,@Received_Cost)";
                     // Unlike the update, every listed column is bound whatever its value, since
                     // there is no stored row to compare against. The baselines play no part in an
                     // insert.
                     SqlHelper.AddWithValue(command, "@Pr_Code", SqlDbType.VarChar, PR_CODE_SIZE, EvalSqlString(false, true, this.Pr_Code));
                     SqlHelper.AddWithValue(command, "@Manf", SqlDbType.VarChar, MANF_SIZE, EvalSqlString(false, true, this.Manf));
                     SqlHelper.AddWithValue(command, "@Supplier", SqlDbType.VarChar, SUPPLIER_SIZE, EvalSqlString(false, true, this.Supplier));
                     SqlHelper.AddWithValue(command, "@Style_Num", SqlDbType.VarChar, STYLE_NUM_SIZE, EvalSqlString(false, true, this.Style_Num));
                     SqlHelper.AddWithValue(command, "@Style", SqlDbType.VarChar, STYLE_SIZE, EvalSqlString(false, true, this.Style));
                     SqlHelper.AddWithValue(command, "@ColorNum", SqlDbType.VarChar, COLORNUM_SIZE, EvalSqlString(false, true, this.ColorNum));
                     SqlHelper.AddWithValue(command, "@Color", SqlDbType.VarChar, COLOR_SIZE, EvalSqlString(false, true, this.Color));
                     SqlHelper.AddWithValue(command, "@Backing", this.Backing);
                     SqlHelper.AddWithValue(command, "@NotUsed_1", SqlDbType.Char, 2, EvalSqlString(false, true, this.NotUsed_1));
                     SqlHelper.AddWithValue(command, "@Roll_Num", SqlDbType.VarChar, ROLL_NUM_SIZE, EvalSqlString(false, true, this.Roll_Num));
                     SqlHelper.AddWithValue(command, "@Dye_Lot", SqlDbType.VarChar, DYE_LOT_SIZE, EvalSqlString(false, true, this.Dye_Lot));
                     SqlHelper.AddWithValue(command, "@Quality", this.Quality);
                     SqlHelper.AddWithValue(command, "@Width", this.Width);
                     SqlHelper.AddWithValue(command, "@Beg_Length", this.Beg_Length);
                     SqlHelper.AddWithValue(command, "@Amt_Used", this.Amt_Used);
                     SqlHelper.AddWithValue(command, "@Amt_Resv", this.Amt_Resv);
                     SqlHelper.AddWithValue(command, "@Amt_Avail", this.Amt_Avail);
                     SqlHelper.AddWithValue(command, "@Grs_Cost", this.Grs_Cost);
                     SqlHelper.AddWithValue(command, "@Net_Cost", this.Net_Cost);
                     SqlHelper.AddWithValue(command, "@Freight", this.Freight);
                     SqlHelper.AddWithValue(command, "@Frt_Code", SqlDbType.VarChar, FRT_CODE_SIZE, EvalSqlString(false, true, this.Frt_Code));
                     SqlHelper.AddWithValue(command, "@Inv_Date", this.Inv_Date);
                     SqlHelper.AddWithValue(command, "@Sidemark", SqlDbType.VarChar, SIDEMARK_SIZE, EvalSqlString(false, true, this.Sidemark));
                     SqlHelper.AddWithValue(command, "@Date_Rcvd", this.Date_Rcvd);
                     SqlHelper.AddWithValue(command, "@Inv_Num", SqlDbType.VarChar, INV_NUM_SIZE, EvalSqlString(false, true, this.Inv_Num));
                     SqlHelper.AddWithValue(command, "@Roll_Cut", SqlDbType.Char, 1, EvalSqlString(false, true, this.Roll_Cut));
                     SqlHelper.AddWithValue(command, "@FiberType", this.FiberType);
                     SqlHelper.AddWithValue(command, "@StyleType", this.StyleType);
                     SqlHelper.AddWithValue(command, "@NotUsed_2", SqlDbType.Char, 3, EvalSqlString(false, true, this.NotUsed_2));
                     SqlHelper.AddWithValue(command, "@Location", SqlDbType.VarChar, LOCATION_SIZE, EvalSqlString(false, true, this.Location));
                     SqlHelper.AddWithValue(command, "@PrivLabelCo", SqlDbType.VarChar, PRIVLABELCO_SIZE, EvalSqlString(false, true, this.PrivLabelCo));
                     SqlHelper.AddWithValue(command, "@PONumber", SqlDbType.VarChar, PONUMBER_SIZE, EvalSqlString(false, true, this.PONumber));
                     SqlHelper.AddWithValue(command, "@SoftReserve", this.SoftReserve);
                     SqlHelper.AddWithValue(command, "@Unit_Price", this.Unit_Price);
                     SqlHelper.AddWithValue(command, "@ColorType", this.ColorType);
                     SqlHelper.AddWithValue(command, "@Weight", this.Weight);
                     SqlHelper.AddWithValue(command, "@Pile", this.Pile);
                     SqlHelper.AddWithValue(command, "@ToxicityNum", SqlDbType.VarChar, TOXICITYNUM_SIZE, EvalSqlString(false, true, this.ToxicityNum));
                     SqlHelper.AddWithValue(command, "@Load", this.Load);
                     SqlHelper.AddWithValue(command, "@Comments", SqlDbType.VarChar, COMMENTS_SIZE, EvalSqlString(false, true, this.Comments));
                     SqlHelper.AddWithValue(command, "@Store", this.Store);
                     SqlHelper.AddWithValue(command, "@Stock", this.Stock);
                     SqlHelper.AddWithValue(command, "@ERRM", this.ERRM);
                     SqlHelper.AddWithValue(command, "@SerialNo", SqlDbType.VarChar, SERIALNO_SIZE, EvalSqlString(false, true, this.SerialNo));
                     SqlHelper.AddWithValue(command, "@PriceListSeqNum", this.PriceListSeqNum);
                     SqlHelper.AddWithValue(command, "@ColorSeqNum", this.ColorSeqNum);
                     SqlHelper.AddWithValue(command, "@Source", SqlDbType.Char, 1, EvalSqlString(false, true, this.Source));
                     SqlHelper.AddWithValue(command, "@AP_Voided", this.AP_Voided);
                     SqlHelper.AddWithValue(command, "@UserReal1", this.UserReal1);
                     SqlHelper.AddWithValue(command, "@Trans_Date", this.Trans_Date);
                     SqlHelper.AddWithValue(command, "@UseExtendedHistory", this.UseExtendedHistory);
                     SqlHelper.AddWithValue(command, "@Collection", SqlDbType.VarChar, COLLECTION_SIZE, EvalSqlString(false, true, this.Collection));
                     SqlHelper.AddWithValue(command, "@PrivCollection", SqlDbType.VarChar, PRIVCOLLECTION_SIZE, EvalSqlString(false, true, this.PrivCollection));
                     SqlHelper.AddWithValue(command, "@InitalValue", this.InitalValue);
                     SqlHelper.AddWithValue(command, "@Instate", this.Instate);
                     SqlHelper.AddWithValue(command, "@UseTotalValueEntered", this.UseTotalValueEntered);
                     SqlHelper.AddWithValue(command, "@ReceivedBy", SqlDbType.VarChar, RECEIVEDBY_SIZE, EvalSqlString(false, true, this.ReceivedBy));
                     SqlHelper.AddWithValue(command, "@Received_Cost", this.Received_Cost);

                     // The helper runs the insert and returns the new identity value in
                     // sqlResponse.Identity. A failure is reported through sqlResponse.IsError.
                     SqlResponse sqlResponse = SqlHelper.ExecuteInsertWithIdentityWithErrorReporting(command);
                     response.AddResult("Save", sqlResponse);

                     if (sqlResponse.IsError == false)
                     {
                        // SeqNum must be set before Refresh, because Refresh selects by SeqNum.
                        // With a key of 0 it would find no row, and the object would keep its
                        // unsaved baselines.
                        this.SeqNum = sqlResponse.Identity;

                        // Refresh pulls back the audit columns and any values the database filled
                        // in, and makes the baselines match. After that the object is an update
                        // candidate with nothing marked as changed.
                        this.Refresh();
                     }

                     this.PostSave(response, skipValidation);
                  }
               }
            }

         }
         catch (Exception ex)
         {
            // The exception is logged before it is added to the response, so a failure appears
            // both in the log and in the returned list.
            LOG.Error(ex);
            // If the exception is raised before either branch creates the response, one is
            // created here to carry it.
            if (response == null) response = new OperationResponseList(this.ExistsInDatabase ? ModelOperation.Update : ModelOperation.Insert, skipValidation, this);
            response.AddResult("Save", ex);
         }
         return response;
      }

      /// <summary>
      /// Refresh the current instance with fresh data from the database
      /// </summary>
      /// <returns>True if the refresh was successful (the record still exists)</returns>
      public override bool Refresh()
      {
         // Selects by the current SeqNum and, when a row is found, overwrites every property and
         // baseline through Init, discarding unsaved edits. If no row matches, including when
         // SeqNum is 0, it returns false and the object keeps its values. An exception is logged
         // and also gives false.
         bool success = false;

         try
         {
            using (SqlCommand command = DbLogon.SqlCommand)
            {
               // BASE_QUERY ends in a space, so the WHERE clause is appended directly.
               command.CommandText = BASE_QUERY + "WHERE [SeqNum]=@SeqNum";
               SqlHelper.AddWithValue(command, "@SeqNum", this.SeqNum);

               using (SqlDataReader rs = command.ExecuteReader())
               {
                  if (rs.Read())
                  {
                     Init(rs);
                     success = true;
                  }
               }
            }
         }
         catch (Exception ex)
         {
            LOG.Error(ex);
            success = false;
         }
         return success;
      }

      /// <summary>
      /// Get the record that has the given primary key.
      /// </summary>
      /// <returns>Null if the record does not exist in the database</returns>
      public static RollInventory Get(int SeqNum)
      {
         // Returns the row with this key, or null when none exists or the query throws. Because
         // the error is only logged, the return value alone does not tell a missing row from a
         // failed read.
         RollInventory rollinventory = null;

         try
         {
            using (SqlCommand command = DbLogon.SqlCommand)
            {
               command.CommandText = BASE_QUERY + "WHERE [SeqNum]=@SeqNum";
               SqlHelper.AddWithValue(command, "@SeqNum", SeqNum);

               using (SqlDataReader rs = command.ExecuteReader())
               {
                  if (rs.Read())
                  {
                     rollinventory = new RollInventory(rs);
                  }
               }
            }
         }
         catch (Exception ex)
         {
            LOG.Error(ex);
            rollinventory = null;
         }
         return rollinventory;
      }

      /// <summary>
      /// Get a list of all the records that have one of 
      /// the SeqNum keys in the given list.
      /// </summary>
      /// <returns>An empty list if none were found.</returns>
      public static List<RollInventory> Get(List<int> SeqNum)
      {
         // SqlHelper.AddSqlInClause appends the [SeqNum] condition after the WHERE already in the
         // text, binding the keys with names based on @Param. Keys without a row are simply
         // absent, and results come in database order rather than list order since there is no
         // ORDER BY. Any exception replaces the list with an empty one, so a partial list is never
         // returned.
         List<RollInventory> records = new List<RollInventory>();
         try
         {
            using (SqlCommand command = DbLogon.SqlCommand)
            {
               command.CommandText = BASE_QUERY + "WHERE ";
               SqlHelper.AddSqlInClause(command, "@Param", "[SeqNum]", SeqNum, false, false);

               using (SqlDataReader rs = command.ExecuteReader())
               {
                  while (rs.Read())
                  {
                     records.Add(new RollInventory(rs));
                  }
               }
            }
         }
         catch (Exception ex)
         {
            LOG.Error(ex);
            records = new List<RollInventory>();
         }
         return records;
      }

      /// <summary>
      /// Reset this RollInventory's values to those that it was 
      /// last loaded with from the database.
      /// </summary>
      public void ResetFromCached()
      {
         // Copies every baseline back into its property, undoing edits made since the last load or
         // save, including SeqNum and the audit values. It does not touch the database. After a
         // Merge, this returns the object to the values it was loaded with.
         this.Pr_Code = _pr_Code;
         this.Manf = _manf;
         this.Supplier = _supplier;
         this.Style_Num = _style_Num;
         this.Style = _style;
         this.ColorNum = _colorNum;
         this.Color = _color;
         this.Backing = _backing;
         this.NotUsed_1 = _notUsed_1;
         this.Roll_Num = _roll_Num;
         this.Dye_Lot = _dye_Lot;
         this.Quality = _quality;
         this.Width = _width;
         this.Beg_Length = _beg_Length;
         this.Amt_Used = _amt_Used;
         this.Amt_Resv = _amt_Resv;
         this.Amt_Avail = _amt_Avail;
         this.Grs_Cost = _grs_Cost;
         this.Net_Cost = _net_Cost;
         this.Freight = _freight;
         this.Frt_Code = _frt_Code;
         this.Inv_Date = _inv_Date;
         this.Sidemark = _sidemark;
         this.Date_Rcvd = _date_Rcvd;
         this.Inv_Num = _inv_Num;
         this.Roll_Cut = _roll_Cut;
         this.FiberType = _fiberType;
         this.StyleType = _styleType;
         this.NotUsed_2 = _notUsed_2;
         this.Location = _location;
         this.PrivLabelCo = _privLabelCo;
         this.PONumber = _pONumber;
         this.SoftReserve = _softReserve;
         this.Unit_Price = _unit_Price;
         this.ColorType = _colorType;
         this.Weight = _weight;
         this.Pile = _pile;
         this.ToxicityNum = _toxicityNum;
         this.Load = _load;
         this.Comments = _comments;
         this.Store = _store;
         this.SeqNum = _seqNum;
         this.Stock = _stock;
         this.ERRM = _eRRM;
         this.SerialNo = _serialNo;
         this.PriceListSeqNum = _priceListSeqNum;
         this.ColorSeqNum = _colorSeqNum;
         this.InsertedBy = _insertedBy;
         this.InsertedDateTime = _insertedDateTime;
         this.LastChangedBy = _lastChangedBy;
         this.LastChangedDateTime = _lastChangedDateTime;
         this.Source = _source;
         this.AP_Voided = _aP_Voided;
         this.UserReal1 = _userReal1;
         this.Trans_Date = _trans_Date;
         this.UseExtendedHistory = _useExtendedHistory;
         this.Collection = _collection;
         this.PrivCollection = _privCollection;
         this.InitalValue = _initalValue;
         this.Instate = _instate;
         this.UseTotalValueEntered = _useTotalValueEntered;
         this.ReceivedBy = _receivedBy;
         this.Received_Cost = _received_Cost;
      }

      /// <summary>
      /// Delete this record from the database by SeqNum
      /// </summary>
      public override OperationResponseList Delete(bool skipValidation = false)
      {
         // The response is created up front, so an exception from the command or the validator is
         // still reported through it. Validation runs first unless skipped, and the DELETE runs
         // only if the response holds no error.
         OperationResponseList response = new OperationResponseList(ModelOperation.Delete, skipValidation, this);
         IDataValidator validator = null;
         try
         {
            using (SqlCommand command = DbLogon.SqlCommand)
            {
               if (skipValidation == false)
               {
                  validator = GetDataValidator();
                  response.Validation = validator.Validate(ModelOperation.Delete);
               }

               if (response.IsError == false)
               {
                  // The row is chosen by SeqNum alone, with no LastChangedDateTime condition as
                  // the update has.
                  command.CommandText = "DELETE FROM [dbo].[" + "RollInventory" + "] WHERE [SeqNum]=@SeqNum";
                  SqlHelper.AddWithValue(command, "@SeqNum", SeqNum);

                  SqlResponse result = SqlHelper.ExecuteDeleteWithErrorReporting(command);
                  response.AddResult("Delete", result);

                  // PostDelete runs before the result is checked, so it also receives the response
                  // of a failed delete.
                  this.PostDelete(response);

                  // After a successful delete, the key and audit values are cleared in both
                  // property and baseline. ExistsInDatabase becomes false, and a later Save would
                  // insert the remaining field values as a new row.
                  if (result.IsError == false)
                  {
                     // clear the primary key after a successful delete
                     SeqNum = _seqNum = 0;
                     _insertedBy = this.InsertedBy = string.Empty;
                     _insertedDateTime = this.InsertedDateTime = null;
                     _lastChangedBy = this.LastChangedBy = string.Empty;
                     _lastChangedDateTime = this.LastChangedDateTime = null;
                  }
               }
            }

         }
         catch (Exception ex)
         {
            // The exception is logged and attached to the response; SeqNum keeps its value.
            LOG.Error(ex);
            response.AddResult("Delete", ex);
         }
         return response;
      }
      #endregion
      #region "Methods"

      public override string ToString()
      {
         // Returns the type name only, with no key or roll number, so every instance prints the
         // same text.
         return "RollInventory";
      }

      public override bool Equals(object obj)
      {
         // Two records are equal when both are RollInventory and their SeqNum values match. Two
         // unsaved objects, both with key 0, compare equal, and an object's equality changes when
         // Save assigns its key.
         return ((obj != null) && (obj is RollInventory) && ((RollInventory)obj).SeqNum == this.SeqNum);
      }

      public override int GetHashCode()
      {
         // Hashes on SeqNum to agree with Equals. An object placed in a hashed collection before
         // its first Save hashes differently once Save sets its key.
         return this.SeqNum.GetHashCode();
      }

      /// <summary>
      /// Builds an unsaved roll from a purchase-order line, taking product attributes from product
      /// when one is given and zeros or empty strings otherwise. Only properties are set, so the
      /// baselines keep the defaults from this(); this does no harm because SeqNum is 0 and the
      /// first Save inserts every column. A null purOrder leaves a default object even when product
      /// is not null.
      /// </summary>
      internal RollInventory(PurOrder purOrder, Product product)
          : this()
      {
         if (purOrder != null)
         {
            this.Pr_Code = purOrder.Pr_Code;
            this.Manf = purOrder.Manufacturer;
            this.Supplier = purOrder.Supplier;
            this.Style_Num = purOrder.SupStyleNum;
            this.Style = purOrder.PrivateStyle;
            this.ColorNum = purOrder.SupColorNum;
            this.Color = purOrder.ColorDesc;
            // Backing, Quality, Freight, FiberType and StyleType fall back to 0 without a product.
            // Freight comes from the product's Freight_Factor.
            this.Backing = product != null ? product.Backing : 0;
            this.Roll_Num = purOrder.ItemNum;
            this.Quality = product != null ? product.Quality : 0;
            this.Width = purOrder.Width;
            // The full ordered length becomes both the beginning length and the available amount,
            // with nothing used or reserved, so Amt_Avail equals Beg_Length for a new roll.
            this.Beg_Length = purOrder.PoLength;
            this.Amt_Used = 0;
            this.Amt_Resv = 0;
            this.Amt_Avail = purOrder.PoLength;
            // Gross and net cost both start at the quoted price.
            this.Grs_Cost = purOrder.QuotedPrice;
            this.Net_Cost = purOrder.QuotedPrice;
            this.Freight = product != null ? product.Freight_Factor : 0;
            this.Frt_Code = "";
            this.Inv_Date = null;
            this.Sidemark = purOrder.SideMark;
            this.Date_Rcvd = null;
            this.Inv_Num = "";
            this.Roll_Cut = purOrder.RollCut;
            this.FiberType = product != null ? product.FiberType : 0;
            this.StyleType = product != null ? product.StyleType : 0;
            this.NotUsed_2 = "";
            this.Location = "";
            this.PrivLabelCo = purOrder.PrivLabelCo;
            // The PO number is built from PoNum and PoLine by PurOrder.FormatPurchaseOrderNumber.
            // GetByPONumber and IsOnOrder later read this stored text.
            this.PONumber = PurOrder.FormatPurchaseOrderNumber(purOrder.PoNum, purOrder.PoLine);
            this.SoftReserve = false;
            this.Unit_Price = 0;
            this.ColorType = 0;
            if (product != null)
            {
               this.Weight = product.Weight;
               this.Pile = product.PileHeight;
               this.ToxicityNum = product.ToxicityNum;
               // Load is the product's base load plus the quoted price times the product's
               // LoadPercent. It is rounded to the number of digits UnitQuantityConversionHelper
               // returns for the configured roll-good units and this product code. For example, a
               // base load of 2, a quoted price of 10 and a LoadPercent of 0.05 give 2 + 0.5 = 2.5
               // before rounding.
               this.Load = System.Math.Round(product.Load + (purOrder.QuotedPrice * product.LoadPercent), UnitQuantityConversionHelper.RoundingDigits(DbLogon.SystemConfiguration.CommonSettings.RollGoodUnits, purOrder.Pr_Code));
            }
            else
            {
               this.Weight = 0;
               this.Pile = 0;
               this.ToxicityNum = "";
               this.Load = 0;
            }
            this.Comments = purOrder.Comments;
            this.Store = purOrder.Store_Loc;
            // SeqNum 0 keeps the object on the INSERT path of Save.
            this.SeqNum = 0;
            this.Stock = purOrder.Stock;
            this.ERRM = false;
            this.SerialNo = purOrder.SerialNo;
            this.PriceListSeqNum = purOrder.PriceListSeqNum;
            this.ColorSeqNum = purOrder.ColorSeqNum;
            this.Source = "";
            this.AP_Voided = false;
            this.UserReal1 = 0;
            // Trans_Date takes the local clock time at construction, not at the time of saving.
            this.Trans_Date = DateTime.Now;
            this.UseExtendedHistory = false;
            this.Collection = purOrder.Collection;
            this.PrivCollection = purOrder.PrivCollection;
         }
      }
      #endregion
      #region "Implementation of ICommentRecSeqnumProvider"
      /// <summary>
      /// Returns this.SeqNum
      /// </summary>
      public int CommentRecordSeqNum
      {
         // Before the first Save, and after a successful Delete, this is 0.
         get
         {
            return this.SeqNum;
         }
      }
      #endregion
      #region "Implementation of IAttachmentParameterProvider"

      public Zenlavo.Model.Common.Attachments.PictureGroups AttachmentPictureGroup
      {
         get
         {
            // Every roll returns the same RollInventory picture group, whatever its data.
            return Common.Attachments.PictureGroups.RollInventory;
         }
      }

      /// <summary>
      /// Is a prereq for saving.  
      /// </summary>
      public bool HasValidParams
      {
         get
         {
            // True only once the object has a key, after an insert or a load. A new or deleted
            // roll returns false.
            return this.SeqNum != 0;
         }
      }

      public string AttachmentParam1
      {
         get
         {
            // The key as decimal text, which is "0" before the first save. This and
            // AttachmentPictureGroup are the only non-null attachment values, since the other two
            // parameters return null.
            return this.SeqNum.ToString();
         }
      }

      public string AttachmentParam2
      {
         get
         {
            return null;
         }
      }

      public string AttachmentParam3
      {
         get
         {
            return null;
         }
      }
      #endregion
      #region "Implementation of ILockable"
      public LockType LockType
      {
         get
         {
            // Every roll returns LockType.Roll, so rolls are told apart only by LockValue1.
            return LockType.Roll;
         }
      }

      public object LockValue1
      {
         get
         {
            // The lock value is the roll number, not SeqNum. Rows sharing a Roll_Num therefore
            // give the same LockType and LockValue1, and an unsaved roll has a lock value as soon
            // as Roll_Num is set.
            return this.Roll_Num;
         }
      }

      public object LockValue2
      {
         get
         {
            return null;
         }
      }

      public object LockValue3
      {
         get
         {
            return null;
         }
      }
      #endregion
      #region Helper Functions
      /// <summary>
      /// Rewrites this roll's PO-derived fields from purOrder like the PO constructor, but leaves
      /// Backing, Quality, Freight, FiberType, StyleType, Weight, Pile and ToxicityNum as they are
      /// and sets Load to 0. It also sets SeqNum to 0, so a following Save takes the INSERT path
      /// and writes a new row instead of updating the one this object was loaded from. A null
      /// purOrder changes nothing.
      /// </summary>
      public void UpdateFromPurchaseOrder(PurOrder purOrder)
      {
         if (purOrder != null)
         {
            this.Pr_Code = purOrder.Pr_Code;
            this.Manf = purOrder.Manufacturer;
            this.Supplier = purOrder.Supplier;
            this.Style_Num = purOrder.SupStyleNum;
            this.Style = purOrder.PrivateStyle;
            this.ColorNum = purOrder.SupColorNum;
            this.Color = purOrder.ColorDesc;
            this.Roll_Num = purOrder.ItemNum;
            this.Width = purOrder.Width;
            this.Beg_Length = purOrder.PoLength;
            this.Amt_Used = 0;
            this.Amt_Resv = 0;
            // Usage is reset: Amt_Used and Amt_Resv go to 0, and Amt_Avail goes to the ordered
            // length.
            this.Amt_Avail = purOrder.PoLength;
            this.Grs_Cost = purOrder.QuotedPrice;
            this.Net_Cost = purOrder.QuotedPrice;
            this.Frt_Code = "";
            this.Inv_Date = null;
            this.Sidemark = purOrder.SideMark;
            this.Date_Rcvd = null;
            this.Inv_Num = "";
            this.Roll_Cut = purOrder.RollCut;
            this.NotUsed_2 = "";
            this.Location = "";
            this.PrivLabelCo = purOrder.PrivLabelCo;
            this.PONumber = PurOrder.FormatPurchaseOrderNumber(purOrder.PoNum, purOrder.PoLine);
            this.SoftReserve = false;
            this.Unit_Price = 0;
            this.ColorType = 0;
            this.Load = 0;
            this.Comments = purOrder.Comments;
            this.Store = purOrder.Store_Loc;
            this.SeqNum = 0;
            this.Stock = purOrder.Stock;
            this.ERRM = false;
            this.SerialNo = purOrder.SerialNo;
            this.PriceListSeqNum = purOrder.PriceListSeqNum;
            this.ColorSeqNum = purOrder.ColorSeqNum;
            this.Source = "";
            this.AP_Voided = false;
            this.UserReal1 = 0;
            // Trans_Date is stamped with the current local time on every call.
            this.Trans_Date = DateTime.Now;
            this.UseExtendedHistory = false;
            this.Collection = purOrder.Collection;
            this.PrivCollection = purOrder.PrivCollection;
         }
      }

      /// <summary>
      /// Typed view of the Roll_Cut text. The getter parses it with RollCutMethods.GetFlag, and the
      /// setter stores RollCutMethods.RollCutToString of the value, so both views read and write
      /// the same stored string.
      /// </summary>
      public RollCut Roll_CutFlag
      {
         get
         {
            return RollCutMethods.GetFlag(this.Roll_Cut);
         }
         set
         {
            this.Roll_Cut = RollCutMethods.RollCutToString(value);
         }
      }

      /// <summary>
      /// Writes ERRM straight to the database for every row whose Roll_Num equals this roll's,
      /// outside Save, its validation and its LastChangedDateTime check. The object changes only
      /// when SqlHelper.ExecuteUpdate reports success; otherwise it keeps its old value. Exceptions
      /// are not caught here.
      /// </summary>
      public void SetErrm(bool errm)
      {
         using (SqlCommand command = DbLogon.SqlCommand)
         {
            command.CommandText = "UPDATE [dbo].[RollInventory] SET [ERRM]=@Errm WHERE [Roll_Num]=@RollNum";
            SqlHelper.AddWithValue(command, "@Errm", errm);
            SqlHelper.AddWithValue(command, "@RollNum", this.Roll_Num);

            if (SqlHelper.ExecuteUpdate(command))
            {
               // Setting the baseline as well as the property keeps ERRM out of the changed
               // columns of the next UPDATE.
               _eRRM = errm;
               this.ERRM = errm;
            }
         }
      }

      /// <summary>
      /// Writes a CSV with a header row and numberOfTags identical data rows for this roll. Zero or
      /// a negative count gives a header-only file. The file is made, or emptied if it is there;
      /// an I/O error makes the method return false without logging.
      /// </summary>
      public bool CreateTagFile(string fileName, int numberOfTags)
      {
         bool success = false;

         try
         {
            // The header names 27 columns, and each data row writes the matching 27 values in the
            // same order. Text fields and Store are wrapped in double quotes, while the numeric
            // fields are written bare using ToString in the current culture.
            StringBuilder sb = new StringBuilder("\"Pr_Code\",\"Manf\",\"Supplier\",\"Style_Num\",\"Style\",\"Color_Num\",\"Color\",\"Roll_Num\",\"Dye_Lot\",\"Width\",\"Beg_Length\",\"Amt_Used\",\"Amt_Reserved\",\"Amt_Avail\",\"Gross_Cost\",\"Net_Cost\",\"Freight\",\"Invoice_Date\",\"Date_Received\",\"Invoice_Number\",\"Roll_Cut\",\"Location\",\"Store_Code\",\"PrivateLabelCompany\",\"PoNumber\",\"Retail_Unit_Price\",\"Toxicity_Number\"" + Environment.NewLine);
            if (numberOfTags > 0)
            {
               for (int i = 0; i < numberOfTags; i++)
               {
                  // With numberOfTags set to 3, the file has four lines: the header and three
                  // identical rows. A null Inv_Date or Date_Rcvd becomes an empty quoted field.
                  sb.Append("\"" + this.Pr_Code + "\",\"" + this.Manf + "\",\"" + this.Supplier + "\",\"" + this.Style_Num + "\",\"" + this.Style + "\",\"" + this.ColorNum + "\",\"" + this.Color + "\",\"" + this.Roll_Num + "\",\"" + this.Dye_Lot + "\"," + this.Width.ToString() + "," + this.Beg_Length.ToString() + "," + this.Amt_Used.ToString() + "," + this.Amt_Resv.ToString() + "," + this.Amt_Avail.ToString() + "," + this.Grs_Cost.ToString() + "," + this.Net_Cost.ToString() + "," + this.Freight.ToString() + ",\"" + (this.Inv_Date != null ? this.Inv_Date.ToString() : "") + "\",\"" + (this.Date_Rcvd != null ? this.Date_Rcvd.ToString() : "") + "\",\"" + this.Inv_Num + "\",\"" + this.Roll_Cut + "\",\"" + this.Location + "\",\"" + this.Store.ToString() + "\",\"" + this.PrivLabelCo + "\",\"" + this.PONumber + "\"," + this.Unit_Price.ToString() + ",\"" + this.ToxicityNum + "\"" + Environment.NewLine);
               }
            }
            // FileMode.Create creates the file or truncates an existing one. The whole text is
            // written as UTF-8 bytes in one call, and since only GetBytes is used, no byte order
            // mark is written.
            using (FileStream fs = new FileStream(fileName, FileMode.Create))
            {
               byte[] bits = UTF8Encoding.UTF8.GetBytes(sb.ToString());
               fs.Write(bits, 0, bits.Length);
               fs.Flush();
            }
            success = true;
         }
         catch (Exception)
         {
            success = false;
         }

         return success;
      }

      /// <summary>
      /// Creates a RollInventory with the given roll number
      /// </summary>
      /// <param name="inRoll_Num">The roll number</param>
      public static RollInventory Get(string inRoll_Num)
      {
         // Returns the first row with this roll number, or null when there is none. With no ORDER
         // BY, the database decides which of several rows with the same roll number comes first.
         // Unlike Get(int), exceptions are not caught here.
         using (SqlCommand cmd = DbLogon.SqlCommand)
         {

            cmd.CommandText = BASE_QUERY + " WHERE [Roll_Num]=@P1";
            SqlHelper.AddWithValue(cmd, "@P1", inRoll_Num);

            using (SqlDataReader rs = cmd.ExecuteReader())
            {
               if (rs.Read())
               {
                  return new RollInventory(rs);
               }
            }
         }

         return null;
      }

      /// <summary>
      /// Creates a list of Rolls using the supplier and the invoice number
      /// </summary>
      /// <param name="supplier">The supplier</param>
      /// <param name="invNum">The invoice number</param>
      public static List<RollInventory> Get(string supplier, string invNum)
      {
         // Both values must match exactly. Rows come back in database order, and an exception from
         // the query reaches the caller.
         List<RollInventory> RollList = new List<RollInventory>();

         using (SqlCommand cmd = DbLogon.SqlCommand)
         {

            cmd.CommandText = BASE_QUERY + " WHERE [Supplier]=@Supplier AND [Inv_Num]=@Inv_Num ";
            SqlHelper.AddWithValue(cmd, "@Supplier", supplier);
            SqlHelper.AddWithValue(cmd, "@Inv_Num", invNum);

            using (SqlDataReader rs = cmd.ExecuteReader())
            {
               while (rs.Read())
               {
                  RollList.Add(new RollInventory(rs));
               }
            }
         }
         return RollList;
      }

      /// <summary>
      /// Creates a list of Roll Inventory objects from the given PO number
      /// </summary>
      /// <param name="poNumber">The poNumber</param>
      /// <param name="CostReceive">1 returns all, any other value returns only the received lines</param>
      public static List<RollInventory> GetByPONumber(string poNumber, int CostReceive = 1)
      {
         // CostReceive 1 returns every roll on the PO. Any other value adds Date_Rcvd != '', which
         // keeps only rows whose stored received-date text is not empty. Both queries then sort by
         // roll number, and exceptions are not caught.
         List<RollInventory> RollList = new List<RollInventory>();

         using (SqlCommand cmd = DbLogon.SqlCommand)
         {
            if (CostReceive == 1)
            {
               cmd.CommandText = BASE_QUERY + " Where [PONumber] = @PONumber";
            }
            else
            {
               cmd.CommandText = BASE_QUERY + " Where [PONumber] = @PONumber AND [Date_Rcvd] != @Blank";
            }
            SqlHelper.AddWithValue(cmd, "@PONumber", poNumber);
            // @Blank is bound in both branches, but only the second command text refers to it.
            SqlHelper.AddWithValue(cmd, "@Blank", "");
            // ORDER BY is appended after the WHERE clause is chosen, so it follows whichever
            // filter was set.
            cmd.CommandText += " ORDER BY [Roll_Num]";
            using (SqlDataReader rs = cmd.ExecuteReader())
            {

               while (rs.Read())
               {
                  RollList.Add(new RollInventory(rs));
               }
            }
         }
         return RollList;
      }

      /// <summary>
      /// Whether this roll is on a purchase order
      /// that has not yet been received
      /// </summary>
      public bool IsOnOrder
      {
         get
         {
            // All three conditions must hold: PO integration is switched on in the inventory
            // settings, the roll carries a PO number, and it has no received date. For example, a
            // roll with a PONumber and a null Date_Rcvd counts as on order only while IntegratePO
            // is true. The setting is read on every call.
            bool isOnOrder = false;

            if ((DbLogon.SystemConfiguration.InventorySettings.IntegratePO == true) && (PONumber != "")
               && (Date_Rcvd == null))
            {
               isOnOrder = true;
            }
            return isOnOrder;
         }
      }

      /// <summary>
      /// Used for creating a new roll record based on a roll issued from out of
      /// customer inventory
      /// </summary>
      public static RollInventory RecreateRoll(OrderLine inLine)
      {
         // Builds and saves a roll from an order line, then deletes any RollHst rows with the same
         // roll number and writes one history row with StatusFlag New. It returns null when either
         // save fails; if only the history save fails, the inserted roll row remains in the table.
         // inLine and its OwningOrder are read without null checks.
         RollInventory Roll = new RollInventory();
         // The command opened here is only used for the RollHst delete once the roll has saved.
         using (SqlCommand cmd = DbLogon.SqlCommand)
         {
            Roll.Store = inLine.OwningOrder.Store;
            Roll.Pr_Code = inLine.Pr_Code;
            Roll.PrivLabelCo = "RECREATED RECORD";
            // The marker text RECREATED RECORD goes into PrivLabelCo, Manf, Supplier and Inv_Num.
            // The history row later copies Supplier into Cust_Name, Manf into Remarks and Inv_Num
            // into its own Inv_Num, so it carries the same marker.
            Roll.Manf = Roll.Supplier = Roll.Inv_Num = "RECREATED RECORD";
            Roll.Style = inLine.Style;
            Roll.Color = inLine.Color;
            Roll.Roll_Num = inLine.Roll_Item_Num;
            Roll.Beg_Length = inLine.RollLength;
            // The available amount starts at the full recreated length, with nothing used or
            // reserved.
            Roll.Amt_Avail = Roll.Beg_Length;
            Roll.Width = inLine.Width;
            Roll.Grs_Cost = inLine.Grs_Cost;
            Roll.Net_Cost = inLine.Net_Cost;
            Roll.Freight = inLine.Freight;
            Roll.Sidemark = "CUST. INV. " + inLine.Inv_Num;
            Roll.Trans_Date = DateTime.Now;
            Roll.Inv_Date = Date.Now;
            Roll.Roll_Cut = "C";
            // Save runs with validation, and the RollHst work happens only when the roll insert
            // reported no error.
            if (Roll.Save().IsError == false)
            {
               RollHst History = new RollHst();
               // Deleting the existing history for this roll number first leaves the recreated
               // roll with exactly the one history entry written below.
               cmd.CommandText = "Delete RollHst Where Roll_Num = @P1";
               SqlHelper.AddWithValue(cmd, "@P1", Roll.Roll_Num);
               SqlHelper.ExecuteNonQuery(cmd);
               History.Roll_Num = Roll.Roll_Num;
               History.StatusFlag = RollHistoryStatusFlag.New;
               // Date_Rcvd was never set above, so the history row receives the roll's null
               // received date.
               History.Date_Rcvd = Roll.Date_Rcvd;
               History.Inv_Num = Roll.Inv_Num;
               History.Cust_Name = Roll.Supplier;
               History.Beg_Length = Roll.Beg_Length;
               History.Trans_Date = Date.Now;
               History.Grs_Cost = Roll.Grs_Cost;
               History.Remarks = Roll.Manf;
               if (History.Save().IsError == true)
               {
                  Roll = null;
               }
            }
            else
            {
               Roll = null;
            }
         }
         return Roll;
      }

      /// <summary>
      /// Creates a list of RollInventory objects using the search string given
      /// </summary>
      /// <param name="smartSearchString">The string to search with</param>
      public static List<RollInventory> SmartSearch(string smartSearchString)
      {
         return new List<RollInventory>();
      }

      /// <summary>
      /// A null filter gives an empty list. Otherwise a new command is handed to the filter object,
      /// its text starts with a base query plus WHERE 1=1, which is always true, and
      /// BuildFilter(false) adds its conditions to that same command before the rows are read. Any
      /// exception yields an empty list and is not logged.
      /// </summary>
      public static List<RollInventory> Find(RollInventoryFind rollInventoryFind)
      {
         List<RollInventory> rolls = new List<RollInventory>();
         try
         {
            if (rollInventoryFind != null)
            {
               using (SqlCommand command = rollInventoryFind.SqlCommand = DbLogon.SqlCommand)
               {
                  rollInventoryFind.SqlCommand.CommandText = ItemInventory.BASE_QUERY + " WHERE 1=1 ";
                  rollInventoryFind.BuildFilter(false);


                  using (SqlDataReader rs = rollInventoryFind.SqlCommand.ExecuteReader())
                  {
                     while (rs.Read())
                     {
                        rolls.Add(new RollInventory(rs));
                     }
                  }
               }
            }
         }
         catch (Exception)
         {
            rolls = new List<RollInventory>();
         }
         return rolls;
      }

      /// <summary>
      /// Set the location of the rollinventory with the given seqnum.
      /// </summary>
      /// <returns>Return true if the update was made</returns>
      public static bool SetLocation(int seqnum, string location)
      {
         // Updates only the database row. A RollInventory already in memory for that key keeps its
         // old Location and baseline until refreshed. A seqnum of 0 or less returns false without
         // running SQL, and exceptions reach the caller.
         bool success = false;
         if (seqnum > 0)
         {
            using (SqlCommand cmd = DbLogon.SqlCommand)
            {
               cmd.CommandText = "UPDATE [dbo].[RollInventory] SET [Location]=@Location WHERE [SeqNum]=@Seqnum";
               SqlHelper.AddWithValue(cmd, "@Seqnum", seqnum);
               SqlHelper.AddWithValue(cmd, "@Location", SqlDbType.VarChar, 13, location);
               success = SqlHelper.ExecuteUpdate(cmd);
            }
         }
         return success;
      }

      /// <summary>
      /// Counts rows with this roll number and returns true for any count above zero, so duplicates
      /// also give true. Any exception gives false without logging, so false can mean either no
      /// such roll or a failed query.
      /// </summary>
      public static bool Exists(string rollNum)
      {
         bool exists = false;
         try
         {
            using (SqlCommand command = DbLogon.SqlCommand)
            {
               command.CommandText = "SELECT COUNT(*) FROM [dbo].[RollInventory] WITH(NOLOCK) WHERE [Roll_Num]=@RollNum";
               SqlHelper.AddWithValue(command, "@RollNum", rollNum);

               exists = SqlHelper.ExecuteScalar<int>(command, 0) > 0;
            }

         }
         catch (Exception)
         {
            exists = false;
         }
         return exists;
      }

      /// <summary>
      /// Runs the same filter as Get(supplier, invNum): every roll whose Supplier and Inv_Num both
      /// match, in database order, with exceptions passed to the caller.
      /// </summary>
      public static List<RollInventory> GetRollsOnPayable(string inSupplier, string inInvoiceNumber)
      {
         List<RollInventory> rollList = new List<RollInventory>();

         using (SqlCommand cmd = DbLogon.SqlCommand)
         {
            cmd.CommandText = BASE_QUERY + " Where [Supplier] = @Supplier AND [Inv_Num] = @inv_Num";
            SqlHelper.AddWithValue(cmd, "@Supplier", inSupplier);
            SqlHelper.AddWithValue(cmd, "@inv_Num", inInvoiceNumber);
            using (SqlDataReader rs = cmd.ExecuteReader())
            {

               while (rs.Read())
               {
                  rollList.Add(new RollInventory(rs));
               }
            }
         }
         return rollList;
      }
      #endregion
   }
}
