/*
 * Maps one row of the ItemTag table to an object that can load, insert, update and delete itself.
 * Every column is held twice: a public property that callers edit, and a private field that holds
 * the value last set by a constructor or read by Init. Save inserts when SysID is 0. Otherwise it
 * builds an UPDATE that names only the columns whose property differs from its field, and guards
 * it with SysID and LastChangedDateTime. After a successful write, Save calls Refresh, which
 * re-reads the row through Init so each property and field agree again. Database failures are
 * logged and returned as null, an empty list, false or an OperationResponseList.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Collections.Generic;
using Zenlavo.Database;
using Zenlavo.Utility;
using Zenlavo.Model.Validation;
using Zenlavo.Model.Types;
using NLog;

namespace Zenlavo.Model.Common
{
    /// <summary>
    /// An ItemTag object for the ItemTag table
    /// </summary>
    public class ItemTag : AbstractModel
    {
        #region Class Constants or Privates *************************************************************************************

        /// <summary>
        /// Shared by every catch block in the class, each of which logs the exception here before
        /// turning it into a return value instead of rethrowing.
        /// </summary>
        private static readonly Logger LOG = LogManager.GetLogger(typeof(ItemTag).FullName);

        /// <summary>
        /// These are the expected maximum sizes for the string values from the corresponding 
        /// columns in the ItemTag table.
        /// </summary>
        #region COLUMN DATA LENGTHS

        public static readonly int ITEM_NUM_SIZE = 48;
        /// <summary>
        /// Save does not read these fields; it repeats the same numbers as literal parameter sizes,
        /// such as 2 for Pr_Code and 48 for Item_Num. Changing a length therefore means editing
        /// this value and both the update and insert parameter lists.
        /// </summary>
        public static readonly int PR_CODE_SIZE = 2;
        public static readonly int MANF_SIZE = 80;
        public static readonly int UNITS_SIZE = 4;
        public static readonly int STYLE_SIZE = 80;
        public static readonly int COLOR_SIZE = 80;
        /// <summary>
        /// Inv_Date and Date_Rcvd are read with GetString and parsed by Date.DateFromString, so
        /// these two lengths describe text columns. Save passes the Date objects with no size at
        /// all.
        /// </summary>
        public static readonly int INV_DATE_SIZE = 9;
        public static readonly int SUPPLIER_SIZE = 80;
        public static readonly int DATE_RCVD_SIZE = 9;
        public static readonly int INV_NUM_SIZE = 22;
        public static readonly int COMMENTS_SIZE = 30;
        public static readonly int LADINGNUM_SIZE = 12;
        public static readonly int SERIALNO_SIZE = 40;
        public static readonly int RUNLOT_SIZE = 48;
        public static readonly int LOCATION_SIZE = 12;
        public static readonly int PRIVLABELCO_SIZE = 80;
        public static readonly int PONUMBER_SIZE = 12;
        public static readonly int COLORNUM_SIZE = 80;
        public static readonly int USERNAME_SIZE = 100;
        /// <summary>
        /// InsertedBy and LastChangedBy are never sent by Save in either the insert or the update
        /// path; their values only arrive through Init.
        /// </summary>
        public static readonly int INSERTEDBY_SIZE = 100;
        public static readonly int LASTCHANGEDBY_SIZE = 100;

        #endregion

        /// <summary>
        /// These are the database table and column names
        /// </summary>
        #region TABLE AND COLUMN NAMES

        public static readonly string TABLE = "ItemTag";
        /// <summary>
        /// The SQL in this class writes column names as bracketed literals and does not use these
        /// constants, so renaming a column means editing BASE_QUERY, Save, Refresh, Get and Delete
        /// as well as the name here.
        /// </summary>
        public static readonly string CN_SysID = "SysID";
        public static readonly string CN_Item_Num = "Item_Num";
        public static readonly string CN_Pr_Code = "Pr_Code";
        public static readonly string CN_Manf = "Manf";
        public static readonly string CN_Units = "Units";
        public static readonly string CN_Style = "Style";
        public static readonly string CN_Color = "Color";
        public static readonly string CN_Qty_Used = "Qty_Used";
        public static readonly string CN_Qty_Rcvd = "Qty_Rcvd";
        public static readonly string CN_Qty_Resv = "Qty_Resv";
        public static readonly string CN_Qty_Avail = "Qty_Avail";
        public static readonly string CN_Unit_Price = "Unit_Price";
        public static readonly string CN_Inv_Date = "Inv_Date";
        public static readonly string CN_Supplier = "Supplier";
        public static readonly string CN_Date_Rcvd = "Date_Rcvd";
        public static readonly string CN_Freight = "Freight";
        public static readonly string CN_Net_Cost = "Net_Cost";
        public static readonly string CN_Grs_Cost = "Grs_Cost";
        public static readonly string CN_Inv_Num = "Inv_Num";
        public static readonly string CN_Comments = "Comments";
        public static readonly string CN_SeqNum = "SeqNum";
        public static readonly string CN_LadingNum = "LadingNum";
        public static readonly string CN_SerialNo = "SerialNo";
        public static readonly string CN_RunLot = "RunLot";
        public static readonly string CN_Location = "Location";
        public static readonly string CN_PrivLabelCo = "PrivLabelCo";
        public static readonly string CN_PONumber = "PONumber";
        public static readonly string CN_SoftReserve = "SoftReserve";
        public static readonly string CN_SystemRefNum = "SystemRefNum";
        public static readonly string CN_Load = "Load";
        public static readonly string CN_Store = "Store";
        public static readonly string CN_ColorNum = "ColorNum";
        public static readonly string CN_UserName = "UserName";
        public static readonly string CN_Receiving = "Receiving";
        public static readonly string CN_InsertedBy = "InsertedBy";
        public static readonly string CN_InsertedDateTime = "InsertedDateTime";
        public static readonly string CN_LastChangedBy = "LastChangedBy";
        public static readonly string CN_LastChangedDateTime = "LastChangedDateTime";

        //Used to build the result list for instances of the ItemTag class.
        internal static string BASE_QUERY = "SELECT [ItemTag].[SysID],"
                                              + "[ItemTag].[Item_Num],"
                                              + "[ItemTag].[Pr_Code],"
                                              + "[ItemTag].[Manf],"
                                              + "[ItemTag].[Units],"
                                              + "[ItemTag].[Style],"
                                              + "[ItemTag].[Color],"
                                              + "[ItemTag].[Qty_Used],"
                                              + "[ItemTag].[Qty_Rcvd],"
                                              + "[ItemTag].[Qty_Resv],"
                                              + "[ItemTag].[Qty_Avail],"
                                              + "[ItemTag].[Unit_Price],"
                                              + "[ItemTag].[Inv_Date],"
                                              + "[ItemTag].[Supplier],"
                                              + "[ItemTag].[Date_Rcvd],"
                                              + "[ItemTag].[Freight],"
                                              + "[ItemTag].[Net_Cost],"
                                              + "[ItemTag].[Grs_Cost],"
                                              + "[ItemTag].[Inv_Num],"
                                              + "[ItemTag].[Comments],"
                                              + "[ItemTag].[SeqNum],"
                                              + "[ItemTag].[LadingNum],"
                                              + "[ItemTag].[SerialNo],"
                                              + "[ItemTag].[RunLot],"
                                              + "[ItemTag].[Location],"
                                              + "[ItemTag].[PrivLabelCo],"
                                              + "[ItemTag].[PONumber],"
                                              + "[ItemTag].[SoftReserve],"
                                              + "[ItemTag].[SystemRefNum],"
                                              + "[ItemTag].[Load],"
                                              + "[ItemTag].[Store],"
                                              + "[ItemTag].[ColorNum],"
                                              + "[ItemTag].[UserName],"
                                              + "[ItemTag].[Receiving],"
                                              + "[ItemTag].[InsertedBy],"
                                              + "[ItemTag].[InsertedDateTime],"
                                              + "[ItemTag].[LastChangedBy],"
                                              + "[ItemTag].[LastChangedDateTime]"
                                              + " FROM [dbo].[ItemTag] WITH(NOLOCK) ";
        #endregion

        #endregion *** Class Constants or Privates ***************************************************************************

        #region Constructors ********************************************************************************************

        //Private value to cache the SysID. *Note: private field also used below by public property to track clean database state.
        private int _sysID;
        /// <summary>
        /// Each of these fields mirrors the property of the same name. It holds the value last read
        /// by Init or set by a constructor. The update path in Save sends only columns whose
        /// property differs from its field, and ResetFromCached copies the fields back into the
        /// properties.
        /// </summary>
        private string _item_Num;
        private string _pr_Code;
        private string _manf;
        private string _units;
        private string _style;
        private string _color;
        /// <summary>
        /// The double fields are compared with exact != in Save, so any difference in the stored
        /// bits counts as a change. For example, a Qty_Used of 0.1 + 0.2 differs from a cached 0.3
        /// and would be written.
        /// </summary>
        private double _qty_Used;
        private double _qty_Rcvd;
        private double _qty_Resv;
        private double _qty_Avail;
        private double _unit_Price;
        /// <summary>
        /// A null Date is a legal state here: the parameterless constructor starts both date fields
        /// as null, and Init replaces them with whatever Date.DateFromString returns.
        /// </summary>
        private Date _inv_Date;
        private string _supplier;
        private Date _date_Rcvd;
        private double _freight;
        private double _net_Cost;
        private double _grs_Cost;
        private string _inv_Num;
        private string _comments;
        private int _seqNum;
        private string _ladingNum;
        private string _serialNo;
        private string _runLot;
        private string _location;
        private string _privLabelCo;
        private string _pONumber;
        /// <summary>
        /// The two bool fields come from columns read with GetByte, and Init converts that byte to
        /// bool. Save writes them back by passing the bool value directly.
        /// </summary>
        private bool _softReserve;
        private int _systemRefNum;
        private double _load;
        private int _store;
        private string _colorNum;
        private string _userName;
        private bool _receiving;
        private string _insertedBy;
        /// <summary>
        /// The audit timestamps stay null on a new object, because nothing in this class assigns
        /// them except Init, Merge, the copy constructor, ResetFromCached and Delete.
        /// </summary>
        private DateTime? _insertedDateTime;
        private string _lastChangedBy;
        /// <summary>
        /// The value of the LastChangedDateTime property, not this field, feeds the WHERE clause of
        /// every update. It is the object's proof of which version of the row it last saw.
        /// </summary>
        private DateTime? _lastChangedDateTime;

        /// <summary>
        /// Creates a new instance of the <see cref="ItemTag"/> class.
        /// </summary>
        public ItemTag()
        {
            //Intialize all non-nullable fields to desired default values.
            SysID = _sysID = 0;
            // Strings start as empty text rather than null, so a fresh object's properties and
            // fields compare equal. An insert then passes "" through EvalSqlString for any text
            // column the caller never set.
            Item_Num = _item_Num = "";
            Pr_Code = _pr_Code = "";
            Manf = _manf = "";
            Units = _units = "";
            Style = _style = "";
            Color = _color = "";
            // Numeric columns start at 0. A new object that is saved without being filled in
            // inserts zeros for every quantity and cost.
            Qty_Used = _qty_Used = 0;
            Qty_Rcvd = _qty_Rcvd = 0;
            Qty_Resv = _qty_Resv = 0;
            Qty_Avail = _qty_Avail = 0;
            Unit_Price = _unit_Price = 0;
            // Both dates start as null, so an insert hands a null Date to AddWithValue unless the
            // caller supplies one.
            Inv_Date = _inv_Date = null;
            Supplier = _supplier = "";
            Date_Rcvd = _date_Rcvd = null;
            Freight = _freight = 0;
            Net_Cost = _net_Cost = 0;
            Grs_Cost = _grs_Cost = 0;
            Inv_Num = _inv_Num = "";
            Comments = _comments = "";
            SeqNum = _seqNum = 0;
            LadingNum = _ladingNum = "";
            SerialNo = _serialNo = "";
            RunLot = _runLot = "";
            Location = _location = "";
            PrivLabelCo = _privLabelCo = "";
            PONumber = _pONumber = "";
            // Both flags start false on a new object.
            SoftReserve = _softReserve = false;
            SystemRefNum = _systemRefNum = 0;
            Load = _load = 0;
            Store = _store = 0;
            ColorNum = _colorNum = "";
            UserName = _userName = "";
            Receiving = _receiving = false;
            InsertedBy = _insertedBy = "";
            // InsertedBy, InsertedDateTime, LastChangedBy and LastChangedDateTime stay empty or
            // null until Refresh reads a saved row. A new object therefore updates with the IS
            // NULL form of the concurrency check only if it was never refreshed.
            InsertedDateTime = _insertedDateTime = null;
            LastChangedBy = _lastChangedBy = "";
            LastChangedDateTime = _lastChangedDateTime = null;

            // Only this constructor passes true. Every other constructor chains here first, so
            // AddOnInit runs with true on each new object, and the copy and reader constructors
            // then call it a second time with false.
            AddOnInit(true);
        }

        /// <summary>
        /// Creates a new instance of the <see cref="ItemTag"/> class.
        /// </summary>
        /// <param name="itemtag"></param>        
        public ItemTag(ItemTag itemtag, bool clearPrimaryKey = true) : this()
        {
            // A null source leaves the defaults from this() in place, and the second AddOnInit
            // call with false is skipped.
            if (itemtag != null)
            {
                // With the default clearPrimaryKey of true, SysID stays 0, so saving the copy
                // inserts a new row. With false, the copy keeps the source's SysID and its Save
                // updates that same row.
                if (!clearPrimaryKey) SysID = _sysID = itemtag.SysID;
                // Values come from the source's properties, not its cached fields, so edits the
                // source had not saved become the copy's clean baseline. A Save on the copy will
                // not send those edits as changes.
                Item_Num = _item_Num = itemtag.Item_Num;
                Pr_Code = _pr_Code = itemtag.Pr_Code;
                Manf = _manf = itemtag.Manf;
                Units = _units = itemtag.Units;
                Style = _style = itemtag.Style;
                Color = _color = itemtag.Color;
                Qty_Used = _qty_Used = itemtag.Qty_Used;
                Qty_Rcvd = _qty_Rcvd = itemtag.Qty_Rcvd;
                Qty_Resv = _qty_Resv = itemtag.Qty_Resv;
                Qty_Avail = _qty_Avail = itemtag.Qty_Avail;
                Unit_Price = _unit_Price = itemtag.Unit_Price;
                Inv_Date = _inv_Date = itemtag.Inv_Date;
                Supplier = _supplier = itemtag.Supplier;
                Date_Rcvd = _date_Rcvd = itemtag.Date_Rcvd;
                Freight = _freight = itemtag.Freight;
                Net_Cost = _net_Cost = itemtag.Net_Cost;
                Grs_Cost = _grs_Cost = itemtag.Grs_Cost;
                Inv_Num = _inv_Num = itemtag.Inv_Num;
                Comments = _comments = itemtag.Comments;
                SeqNum = _seqNum = itemtag.SeqNum;
                LadingNum = _ladingNum = itemtag.LadingNum;
                SerialNo = _serialNo = itemtag.SerialNo;
                RunLot = _runLot = itemtag.RunLot;
                Location = _location = itemtag.Location;
                PrivLabelCo = _privLabelCo = itemtag.PrivLabelCo;
                PONumber = _pONumber = itemtag.PONumber;
                SoftReserve = _softReserve = itemtag.SoftReserve;
                SystemRefNum = _systemRefNum = itemtag.SystemRefNum;
                Load = _load = itemtag.Load;
                Store = _store = itemtag.Store;
                ColorNum = _colorNum = itemtag.ColorNum;
                UserName = _userName = itemtag.UserName;
                Receiving = _receiving = itemtag.Receiving;
                InsertedBy = _insertedBy = itemtag.InsertedBy;
                // The audit values are copied too. With clearPrimaryKey false, the copy's next
                // update checks the row against the source's LastChangedDateTime.
                InsertedDateTime = _insertedDateTime = itemtag.InsertedDateTime;
                LastChangedBy = _lastChangedBy = itemtag.LastChangedBy;
                LastChangedDateTime = _lastChangedDateTime = itemtag.LastChangedDateTime;

                // This runs after all columns are filled, whereas the call inside this() ran while
                // the object still held defaults.
                AddOnInit(false);
            }
        }

        /// <summary>
        /// Creates an instance of the <see cref="ItemTag"/> class based on the current position in the 
        /// specified <see cref="SqlDataReader"/>.
        /// </summary>
        /// <param name="rs"></param>
        internal ItemTag(SqlDataReader rs) : this()
        {
            // The reader must already be positioned on a row with BASE_QUERY's column order,
            // because Init reads by ordinal and does not call Read itself.
            Init(rs);
            AddOnInit(false);
        }

        /// <summary>
        /// Initializes all class level fields from the current position in the 
        /// specified <see cref="SqlDataReader"/>. This is typically called through
        /// a parameters constructor.
        /// </summary>
        private void Init(SqlDataReader rs)
        {
            // The ordinals follow BASE_QUERY exactly: 0 is SysID, 1 is Item_Num, 12 is Inv_Date,
            // 27 is SoftReserve and 37 is LastChangedDateTime. Adding a column anywhere but the
            // end of the SELECT shifts every later index. Each line sets both the property and the
            // field, which is what marks the object as matching the database.
            SysID = _sysID = rs.GetInt32(0);
            // The typed getters of SqlDataReader throw when a column is NULL. A NULL in any column
            // read here with GetString, GetInt32, GetDouble or GetByte stops Init at that column
            // and leaves the earlier columns already overwritten.
            Item_Num = _item_Num = Utilities.EvalStringIgnoreTab(rs.GetString(1));
            Pr_Code = _pr_Code = Utilities.EvalStringIgnoreTab(rs.GetString(2));
            Manf = _manf = Utilities.EvalStringIgnoreTab(rs.GetString(3));
            Units = _units = Utilities.EvalStringIgnoreTab(rs.GetString(4));
            Style = _style = Utilities.EvalStringIgnoreTab(rs.GetString(5));
            Color = _color = Utilities.EvalStringIgnoreTab(rs.GetString(6));
            Qty_Used = _qty_Used = rs.GetDouble(7);
            Qty_Rcvd = _qty_Rcvd = rs.GetDouble(8);
            Qty_Resv = _qty_Resv = rs.GetDouble(9);
            Qty_Avail = _qty_Avail = rs.GetDouble(10);
            Unit_Price = _unit_Price = rs.GetDouble(11);
            // The invoice date is stored as text and turned into a Date by Date.DateFromString.
            // Date_Rcvd on the line below is handled the same way.
            Inv_Date = _inv_Date = Date.DateFromString(rs.GetString(12));
            Supplier = _supplier = Utilities.EvalStringIgnoreTab(rs.GetString(13));
            Date_Rcvd = _date_Rcvd = Date.DateFromString(rs.GetString(14));
            Freight = _freight = rs.GetDouble(15);
            Net_Cost = _net_Cost = rs.GetDouble(16);
            Grs_Cost = _grs_Cost = rs.GetDouble(17);
            Inv_Num = _inv_Num = Utilities.EvalStringIgnoreTab(rs.GetString(18));
            Comments = _comments = Utilities.EvalStringIgnoreTab(rs.GetString(19));
            SeqNum = _seqNum = rs.GetInt32(20);
            LadingNum = _ladingNum = Utilities.EvalStringIgnoreTab(rs.GetString(21));
            SerialNo = _serialNo = Utilities.EvalStringIgnoreTab(rs.GetString(22));
            RunLot = _runLot = Utilities.EvalStringIgnoreTab(rs.GetString(23));
            Location = _location = Utilities.EvalStringIgnoreTab(rs.GetString(24));
            PrivLabelCo = _privLabelCo = Utilities.EvalStringIgnoreTab(rs.GetString(25));
            PONumber = _pONumber = Utilities.EvalStringIgnoreTab(rs.GetString(26));
            // The column is read as a single byte and converted to bool by Utilities.ConvertType,
            // with false passed as its second argument. Receiving at ordinal 33 is read the same
            // way.
            SoftReserve = _softReserve = Utilities.ConvertType<bool>(rs.GetByte(27), false);
            SystemRefNum = _systemRefNum = rs.GetInt32(28);
            Load = _load = rs.GetDouble(29);
            Store = _store = rs.GetInt32(30);
            ColorNum = _colorNum = Utilities.EvalStringIgnoreTab(rs.GetString(31));
            UserName = _userName = Utilities.EvalStringIgnoreTab(rs.GetString(32));
            Receiving = _receiving = Utilities.ConvertType<bool>(rs.GetByte(33), false);
            InsertedBy = _insertedBy = Utilities.EvalStringIgnoreTab(rs.GetString(34));
            // GetNullableDate supplies a DateTime? for the two audit timestamps, unlike the other
            // getters here, which are the typed getters of SqlDataReader.
            InsertedDateTime = _insertedDateTime = rs.GetNullableDate(35);
            LastChangedBy = _lastChangedBy = Utilities.EvalStringIgnoreTab(rs.GetString(36));
            LastChangedDateTime = _lastChangedDateTime = rs.GetNullableDate(37);
        }
        #endregion *** Constructors ******************************************************************************************


        #region Functionality-Based Methods and Properties ********************************************************************

        /// <summary>
        /// Copies one instance of the <see cref="ItemTag"/> class on top of another. 
        /// </summary>
        /// <param name="itemtag"></param>
        public void Merge(ItemTag itemtag)
        {
            // A null argument copies nothing, but AddOnInit below still runs because it sits
            // outside this block.
            if (itemtag != null)
            {
                //Primary key is NOT merged.
                Item_Num = itemtag.Item_Num;
                // Merge sets only the properties and leaves the cached fields alone, so every
                // merged value that differs from the cache is sent by the next update.
                // ResetFromCached undoes the whole merge.
                Pr_Code = itemtag.Pr_Code;
                Manf = itemtag.Manf;
                Units = itemtag.Units;
                Style = itemtag.Style;
                Color = itemtag.Color;
                Qty_Used = itemtag.Qty_Used;
                Qty_Rcvd = itemtag.Qty_Rcvd;
                Qty_Resv = itemtag.Qty_Resv;
                Qty_Avail = itemtag.Qty_Avail;
                Unit_Price = itemtag.Unit_Price;
                Inv_Date = itemtag.Inv_Date;
                Supplier = itemtag.Supplier;
                Date_Rcvd = itemtag.Date_Rcvd;
                Freight = itemtag.Freight;
                Net_Cost = itemtag.Net_Cost;
                Grs_Cost = itemtag.Grs_Cost;
                Inv_Num = itemtag.Inv_Num;
                Comments = itemtag.Comments;
                SeqNum = itemtag.SeqNum;
                LadingNum = itemtag.LadingNum;
                SerialNo = itemtag.SerialNo;
                RunLot = itemtag.RunLot;
                Location = itemtag.Location;
                PrivLabelCo = itemtag.PrivLabelCo;
                PONumber = itemtag.PONumber;
                SoftReserve = itemtag.SoftReserve;
                SystemRefNum = itemtag.SystemRefNum;
                Load = itemtag.Load;
                Store = itemtag.Store;
                ColorNum = itemtag.ColorNum;
                UserName = itemtag.UserName;
                Receiving = itemtag.Receiving;
                // The audit values are merged as well, so after a merge the next update's WHERE
                // clause uses the source's LastChangedDateTime rather than this object's own.
                InsertedBy = itemtag.InsertedBy;
                InsertedDateTime = itemtag.InsertedDateTime;
                LastChangedBy = itemtag.LastChangedBy;
                LastChangedDateTime = itemtag.LastChangedDateTime;
            }
            // This runs whether or not anything was merged.
            AddOnInit(false);
        }

        #region Properties

        /// <summary>
        /// Gets the SysID property value. For an object representing a non-existent 
        /// database record, the value is 0. An object representing an existing database 
        /// record, will have a positive value
        /// </summary>
        public int SysID { get; internal set; }

        /// <summary>
        /// Gets or sets the Item_Num property value.
        /// </summary>
        public string Item_Num { get; set; }

        /// <summary>
        /// Gets or sets the Pr_Code property value.
        /// </summary>
        public string Pr_Code { get; set; }

        /// <summary>
        /// Gets or sets the Manf property value.
        /// </summary>
        public string Manf { get; set; }

        /// <summary>
        /// Gets or sets the Units property value.
        /// </summary>
        public string Units { get; set; }

        /// <summary>
        /// Gets or sets the Style property value.
        /// </summary>
        public string Style { get; set; }

        /// <summary>
        /// Gets or sets the Color property value.
        /// </summary>
        public string Color { get; set; }

        /// <summary>
        /// Gets or sets the Qty_Used property value.
        /// </summary>
        public double Qty_Used { get; set; }

        /// <summary>
        /// Gets or sets the Qty_Rcvd property value.
        /// </summary>
        public double Qty_Rcvd { get; set; }

        /// <summary>
        /// Gets or sets the Qty_Resv property value.
        /// </summary>
        public double Qty_Resv { get; set; }

        /// <summary>
        /// Gets or sets the Qty_Avail property value.
        /// </summary>
        public double Qty_Avail { get; set; }

        /// <summary>
        /// Gets or sets the Unit_Price property value.
        /// </summary>
        public double Unit_Price { get; set; }

        /// <summary>
        /// Gets or sets the Inv_Date property value.
        /// </summary>
        public Date Inv_Date { get; set; }

        /// <summary>
        /// Gets or sets the Supplier property value.
        /// </summary>
        public string Supplier { get; set; }

        /// <summary>
        /// Gets or sets the Date_Rcvd property value.
        /// </summary>
        public Date Date_Rcvd { get; set; }

        /// <summary>
        /// Gets or sets the Freight property value.
        /// </summary>
        public double Freight { get; set; }

        /// <summary>
        /// Gets or sets the Net_Cost property value.
        /// </summary>
        public double Net_Cost { get; set; }

        /// <summary>
        /// Gets or sets the Grs_Cost property value.
        /// </summary>
        public double Grs_Cost { get; set; }

        /// <summary>
        /// Gets or sets the Inv_Num property value.
        /// </summary>
        public string Inv_Num { get; set; }

        /// <summary>
        /// Gets or sets the Comments property value.
        /// </summary>
        public string Comments { get; set; }

        /// <summary>
        /// Gets or sets the SeqNum property value.
        /// </summary>
        public int SeqNum { get; set; }

        /// <summary>
        /// Gets or sets the LadingNum property value.
        /// </summary>
        public string LadingNum { get; set; }

        /// <summary>
        /// Gets or sets the SerialNo property value.
        /// </summary>
        public string SerialNo { get; set; }

        /// <summary>
        /// Gets or sets the RunLot property value.
        /// </summary>
        public string RunLot { get; set; }

        /// <summary>
        /// Gets or sets the Location property value.
        /// </summary>
        public string Location { get; set; }

        /// <summary>
        /// Gets or sets the PrivLabelCo property value.
        /// </summary>
        public string PrivLabelCo { get; set; }

        /// <summary>
        /// Gets or sets the PONumber property value.
        /// </summary>
        public string PONumber { get; set; }

        /// <summary>
        /// Gets or sets the SoftReserve property value.
        /// </summary>
        public bool SoftReserve { get; set; }

        /// <summary>
        /// Gets or sets the SystemRefNum property value.
        /// </summary>
        public int SystemRefNum { get; set; }

        /// <summary>
        /// Gets or sets the Load property value.
        /// </summary>
        public double Load { get; set; }

        /// <summary>
        /// Gets or sets the Store property value.
        /// </summary>
        public int Store { get; set; }

        /// <summary>
        /// Gets or sets the ColorNum property value.
        /// </summary>
        public string ColorNum { get; set; }

        /// <summary>
        /// Gets or sets the UserName property value.
        /// </summary>
        public string UserName { get; set; }

        /// <summary>
        /// Gets or sets the Receiving property value.
        /// </summary>
        public bool Receiving { get; set; }

        /// <summary>
        /// Gets the InsertedBy property value. For an object representing a newly
        /// inserted database record, the InsertedBy and InsertedDateTime values cannot be set
        /// through this model. After the database insert, the object will be automatically refresh and 
        /// the values will be accessible.
        /// </summary>
        public string InsertedBy { get; internal set; }

        /// <summary>
        /// Gets the InsertedDateTime property value. For an object representing a newly
        /// inserted database record, the InsertedBy and InsertedDateTime values cannot be set
        /// through this model. After the database insert, the object will be automatically refresh and 
        /// the values will be accessible.
        /// </summary>
        public DateTime? InsertedDateTime { get; internal set; }

        /// <summary>
        /// Gets the LastChangedBy property value. When the database updated, the
        /// LastChangedBy property value cannot be set through this model. After the 
        /// database update, the object will be automatically refreshed and the value will be accessible.
        /// </summary>
        public string LastChangedBy { get; internal set; }

        /// <summary>
        /// Gets the LastChangedDateTime property value. When the database updated, the
        /// LastChangedDateTime property value cannot be set through this model. After the 
        /// database update, the object will be automatically refreshed and the value will be accessible.
        /// </summary>
        public DateTime? LastChangedDateTime { get; internal set; }

        /// <summary>
        /// Returns true if this object represents a database record.
        /// </summary>
        public override bool ExistsInDatabase => SysID != 0;

        /// <summary>
        /// Returns true if this object will cause an insert when the Save() method
        /// is called. False will cause an update.
        /// </summary>
        public override bool IsInsert => !ExistsInDatabase;

        /// <summary>
        /// Returns a user oriented string identifying this object. 
        /// </summary>
        public override string DefaultFriendlyIdentity
        {
            get
            {
                // SysID is an int, so the nullable copy always has a value and the result is SysID
                // as text: "0" for an unsaved object, "15" for the row with identity 15.
                string ret = "";
                int? _SysID = SysID;
                if (_SysID != null) ret = _SysID.ToString();
                return ret;
            }
        }

        /// <summary>
        /// Returns a user oriented string referring to this class. 
        /// </summary>
        public override string DefaultFriendlyName => ItemTag.TABLE;
        #endregion Properties

        #region Methods

        /// <summary>
        /// Saves this object to the database. If the object does not represents an existing
        /// record in the database, then a database insert is done and the object is modified
        /// to refer to the newly added record.
        /// </summary>
        /// <param name="skipValidation"></param>
        /// <returns></returns>
        public override OperationResponseList Save(bool skipValidation = false)
        {
            // The response list stays null until a branch chooses Insert or Update, which is why
            // the catch block checks for null before adding the exception.
            OperationResponseList errors = null;
            IDataValidator validation = null;
            try
            {
                // The using block disposes the command when Save leaves it, including after an
                // exception, so the update and insert branches each share this one command.
                using (var cmd = DbLogon.SqlCommand)
                {
                    // ExistsInDatabase is SysID != 0. Any nonzero SysID, including a negative one,
                    // takes the update path, and 0 takes the insert path.
                    if (ExistsInDatabase)
                    {
                        errors = new OperationResponseList(ModelOperation.Update, skipValidation, this);
                        // PreSave runs before validation and receives the same list, so anything
                        // it records as an error can stop the SQL below just as a validation
                        // failure can.
                        PreSave(errors, skipValidation);
                        
                        // With skipValidation true, GetDataValidator is never called and
                        // errors.Validation keeps whatever the list started with.
                        if (!skipValidation)
                        {
                            validation = GetDataValidator();
                            errors.Validation = validation.Validate(ModelOperation.Update);
                        }

                        // If PreSave or validation left an error, neither the UPDATE nor PostSave
                        // runs, and the caller gets the list describing why.
                        if (!errors.IsError)
                        {
                            ///It's easier to read and debug embedded SQL this way...
                            bool first = true;
                            // first is true until the first changed column is added. A
                            // comma goes in front of every column after the first. For example,
                            // changing Manf and Color gives "SET [Manf]=@Manf,[Color]=@Color".
                            bool PerformUpdate = false;
                            // If no column differs, the text stays "SET " followed directly by the
                            // WHERE clause. That is why the PerformUpdate flag, not the text,
                            // decides below whether anything is executed.
                            cmd.CommandText = "UPDATE [dbo].[ItemTag] SET ";
                            // Strings compare by value and by case, so changing "abc" to "ABC"
                            // counts as a change, while assigning an equal string does not.
                            if (Item_Num != _item_Num)
                            {
                                cmd.CommandText += (first == false ? "," : "") + "[Item_Num]=@Item_Num";
                                // Text parameters carry an explicit VarChar type and a size equal
                                // to the matching constant above: 48 here, the same as
                                // ITEM_NUM_SIZE.
                                cmd.AddWithValue("@Item_Num", SqlDbType.VarChar, 48, EvalSqlString(false, false, Item_Num));
                                PerformUpdate = true;
                                first = false;
                            }

                            if (Pr_Code != _pr_Code)
                            {
                                cmd.CommandText += (first == false ? "," : "") + "[Pr_Code]=@Pr_Code";
                                cmd.AddWithValue("@Pr_Code", SqlDbType.VarChar, 2, EvalSqlString(false, false, Pr_Code));
                                PerformUpdate = true;
                                first = false;
                            }

                            if (Manf != _manf)
                            {
                                cmd.CommandText += (first == false ? "," : "") + "[Manf]=@Manf";
                                cmd.AddWithValue("@Manf", SqlDbType.VarChar, 80, EvalSqlString(false, false, Manf));
                                PerformUpdate = true;
                                first = false;
                            }

                            if (Units != _units)
                            {
                                cmd.CommandText += (first == false ? "," : "") + "[Units]=@Units";
                                cmd.AddWithValue("@Units", SqlDbType.VarChar, 4, EvalSqlString(false, false, Units));
                                PerformUpdate = true;
                                first = false;
                            }

                            if (Style != _style)
                            {
                                cmd.CommandText += (first == false ? "," : "") + "[Style]=@Style";
                                cmd.AddWithValue("@Style", SqlDbType.VarChar, 80, EvalSqlString(false, false, Style));
                                PerformUpdate = true;
                                first = false;
                            }

                            if (Color != _color)
                            {
                                cmd.CommandText += (first == false ? "," : "") + "[Color]=@Color";
                                cmd.AddWithValue("@Color", SqlDbType.VarChar, 80, EvalSqlString(false, false, Color));
                                PerformUpdate = true;
                                first = false;
                            }

                            // Numeric, bool and Date columns use the two-argument AddWithValue
                            // with no type or size, unlike the text columns.
                            if (Qty_Used != _qty_Used)
                            {
                                cmd.CommandText += (first == false ? "," : "") + "[Qty_Used]=@Qty_Used";
                                cmd.AddWithValue("@Qty_Used", Qty_Used);
                                PerformUpdate = true;
                                first = false;
                            }

                            if (Qty_Rcvd != _qty_Rcvd)
                            {
                                cmd.CommandText += (first == false ? "," : "") + "[Qty_Rcvd]=@Qty_Rcvd";
                                cmd.AddWithValue("@Qty_Rcvd", Qty_Rcvd);
                                PerformUpdate = true;
                                first = false;
                            }

                            if (Qty_Resv != _qty_Resv)
                            {
                                cmd.CommandText += (first == false ? "," : "") + "[Qty_Resv]=@Qty_Resv";
                                cmd.AddWithValue("@Qty_Resv", Qty_Resv);
                                PerformUpdate = true;
                                first = false;
                            }

                            if (Qty_Avail != _qty_Avail)
                            {
                                cmd.CommandText += (first == false ? "," : "") + "[Qty_Avail]=@Qty_Avail";
                                cmd.AddWithValue("@Qty_Avail", Qty_Avail);
                                PerformUpdate = true;
                                first = false;
                            }

                            if (Unit_Price != _unit_Price)
                            {
                                cmd.CommandText += (first == false ? "," : "") + "[Unit_Price]=@Unit_Price";
                                cmd.AddWithValue("@Unit_Price", Unit_Price);
                                PerformUpdate = true;
                                first = false;
                            }

                            // The dates are compared with the != operator as the Date type defines
                            // it, so whether a new Date with equal contents counts as a change
                            // depends on that type.
                            if (Inv_Date != _inv_Date)
                            {
                                cmd.CommandText += (first == false ? "," : "") + "[Inv_Date]=@Inv_Date";
                                cmd.AddWithValue("@Inv_Date", Inv_Date);
                                PerformUpdate = true;
                                first = false;
                            }

                            if (Supplier != _supplier)
                            {
                                cmd.CommandText += (first == false ? "," : "") + "[Supplier]=@Supplier";
                                cmd.AddWithValue("@Supplier", SqlDbType.VarChar, 80, EvalSqlString(false, false, Supplier));
                                PerformUpdate = true;
                                first = false;
                            }

                            if (Date_Rcvd != _date_Rcvd)
                            {
                                cmd.CommandText += (first == false ? "," : "") + "[Date_Rcvd]=@Date_Rcvd";
                                cmd.AddWithValue("@Date_Rcvd", Date_Rcvd);
                                PerformUpdate = true;
                                first = false;
                            }

                            if (Freight != _freight)
                            {
                                cmd.CommandText += (first == false ? "," : "") + "[Freight]=@Freight";
                                cmd.AddWithValue("@Freight", Freight);
                                PerformUpdate = true;
                                first = false;
                            }

                            if (Net_Cost != _net_Cost)
                            {
                                cmd.CommandText += (first == false ? "," : "") + "[Net_Cost]=@Net_Cost";
                                cmd.AddWithValue("@Net_Cost", Net_Cost);
                                PerformUpdate = true;
                                first = false;
                            }

                            if (Grs_Cost != _grs_Cost)
                            {
                                cmd.CommandText += (first == false ? "," : "") + "[Grs_Cost]=@Grs_Cost";
                                cmd.AddWithValue("@Grs_Cost", Grs_Cost);
                                PerformUpdate = true;
                                first = false;
                            }

                            if (Inv_Num != _inv_Num)
                            {
                                cmd.CommandText += (first == false ? "," : "") + "[Inv_Num]=@Inv_Num";
                                cmd.AddWithValue("@Inv_Num", SqlDbType.VarChar, 22, EvalSqlString(false, false, Inv_Num));
                                PerformUpdate = true;
                                first = false;
                            }

                            if (Comments != _comments)
                            {
                                cmd.CommandText += (first == false ? "," : "") + "[Comments]=@Comments";
                                cmd.AddWithValue("@Comments", SqlDbType.VarChar, 30, EvalSqlString(false, false, Comments));
                                PerformUpdate = true;
                                first = false;
                            }

                            // SeqNum is an ordinary column here: it is compared and written like
                            // any other int, with no sequencing done by this class.
                            if (SeqNum != _seqNum)
                            {
                                cmd.CommandText += (first == false ? "," : "") + "[SeqNum]=@SeqNum";
                                cmd.AddWithValue("@SeqNum", SeqNum);
                                PerformUpdate = true;
                                first = false;
                            }

                            if (LadingNum != _ladingNum)
                            {
                                cmd.CommandText += (first == false ? "," : "") + "[LadingNum]=@LadingNum";
                                cmd.AddWithValue("@LadingNum", SqlDbType.VarChar, 12, EvalSqlString(false, false, LadingNum));
                                PerformUpdate = true;
                                first = false;
                            }

                            if (SerialNo != _serialNo)
                            {
                                cmd.CommandText += (first == false ? "," : "") + "[SerialNo]=@SerialNo";
                                cmd.AddWithValue("@SerialNo", SqlDbType.VarChar, 40, EvalSqlString(false, false, SerialNo));
                                PerformUpdate = true;
                                first = false;
                            }

                            if (RunLot != _runLot)
                            {
                                cmd.CommandText += (first == false ? "," : "") + "[RunLot]=@RunLot";
                                cmd.AddWithValue("@RunLot", SqlDbType.VarChar, 48, EvalSqlString(false, false, RunLot));
                                PerformUpdate = true;
                                first = false;
                            }

                            if (Location != _location)
                            {
                                cmd.CommandText += (first == false ? "," : "") + "[Location]=@Location";
                                cmd.AddWithValue("@Location", SqlDbType.VarChar, 12, EvalSqlString(false, false, Location));
                                PerformUpdate = true;
                                first = false;
                            }

                            if (PrivLabelCo != _privLabelCo)
                            {
                                cmd.CommandText += (first == false ? "," : "") + "[PrivLabelCo]=@PrivLabelCo";
                                cmd.AddWithValue("@PrivLabelCo", SqlDbType.VarChar, 80, EvalSqlString(false, false, PrivLabelCo));
                                PerformUpdate = true;
                                first = false;
                            }

                            if (PONumber != _pONumber)
                            {
                                cmd.CommandText += (first == false ? "," : "") + "[PONumber]=@PONumber";
                                cmd.AddWithValue("@PONumber", SqlDbType.VarChar, 12, EvalSqlString(false, false, PONumber));
                                PerformUpdate = true;
                                first = false;
                            }

                            // The bool is written directly even though Init reads this column with
                            // GetByte.
                            if (SoftReserve != _softReserve)
                            {
                                cmd.CommandText += (first == false ? "," : "") + "[SoftReserve]=@SoftReserve";
                                cmd.AddWithValue("@SoftReserve", SoftReserve);
                                PerformUpdate = true;
                                first = false;
                            }

                            if (SystemRefNum != _systemRefNum)
                            {
                                cmd.CommandText += (first == false ? "," : "") + "[SystemRefNum]=@SystemRefNum";
                                cmd.AddWithValue("@SystemRefNum", SystemRefNum);
                                PerformUpdate = true;
                                first = false;
                            }

                            if (Load != _load)
                            {
                                cmd.CommandText += (first == false ? "," : "") + "[Load]=@Load";
                                cmd.AddWithValue("@Load", Load);
                                PerformUpdate = true;
                                first = false;
                            }

                            if (Store != _store)
                            {
                                cmd.CommandText += (first == false ? "," : "") + "[Store]=@Store";
                                cmd.AddWithValue("@Store", Store);
                                PerformUpdate = true;
                                first = false;
                            }

                            if (ColorNum != _colorNum)
                            {
                                cmd.CommandText += (first == false ? "," : "") + "[ColorNum]=@ColorNum";
                                cmd.AddWithValue("@ColorNum", SqlDbType.VarChar, 80, EvalSqlString(false, false, ColorNum));
                                PerformUpdate = true;
                                first = false;
                            }

                            if (UserName != _userName)
                            {
                                cmd.CommandText += (first == false ? "," : "") + "[UserName]=@UserName";
                                cmd.AddWithValue("@UserName", SqlDbType.VarChar, 100, EvalSqlString(false, false, UserName));
                                PerformUpdate = true;
                                first = false;
                            }

                            // Receiving is the last column the update can send. The audit columns
                            // are never named in the SET list.
                            if (Receiving != _receiving)
                            {
                                cmd.CommandText += (first == false ? "," : "") + "[Receiving]=@Receiving";
                                cmd.AddWithValue("@Receiving", Receiving);
                                PerformUpdate = true;
                                first = false;
                            }


                            // The WHERE clause is appended even when no column changed, but in
                            // that case it is never executed.
                            cmd.CommandText += " WHERE [SysID]=@SysID ";
                            cmd.AddWithValue("@SysID", SysID);

                            // The row is matched only if it still carries the LastChangedDateTime
                            // this object holds. For example, if this object read 10:00 and
                            // another save moved the row to 10:05, the clause matches no row and
                            // the update changes nothing.
                            if (!LastChangedDateTime.HasValue)
                                cmd.CommandText += "AND [LastChangedDateTime] IS NULL";
                            else
                            {
                                // The IS NULL branch is needed because "= NULL" never matches in
                                // SQL, so a row with no change time could otherwise never be
                                // updated.
                                cmd.CommandText += "AND [LastChangedDateTime]=@LastChangedDateTime";
                                cmd.AddWithValue("@LastChangedDateTime", LastChangedDateTime.Value);
                            }

                            // When no property differs from its cached field, no SQL is sent and
                            // no error is recorded.
                            if (PerformUpdate)
                            {
                                // The 1 passed with the command goes to the helper alongside it.
                                // Whatever the helper reports is added to the list under "Save".
                                SqlResponse ret = SqlHelper.ExecuteUpdateWithErrorReporting(cmd, 1);
                                errors.AddResult("Save", ret);

                                // After a successful write, Refresh re-reads the row, which
                                // realigns every cached field and brings in the new LastChangedBy
                                // and LastChangedDateTime for the next concurrency check.
                                if (!ret.IsError)
                                {
                                    // The result of Refresh is ignored. If it finds no row, the
                                    // properties keep the caller's edits and the fields keep their
                                    // old values, so the same columns look changed again on the
                                    // next Save.
                                    Refresh();
                                }
                            }

                            // PostSave runs after an executed update, a failed update or a skipped
                            // one with no changes, as long as the earlier error check passed.
                            PostSave(errors, skipValidation);
                        }
                    }
                    else
                    {
                        // The insert path follows the same order as the update path: create the
                        // response list, call PreSave, validate, then run the SQL only if no error
                        // was recorded.
                        errors = new OperationResponseList(ModelOperation.Insert, skipValidation, this);
                        PreSave(errors, skipValidation);
                        
                        if (!skipValidation)
                        {
                            validation = GetDataValidator();
                            errors.Validation = validation.Validate(ModelOperation.Insert);
                        }
                        
                        if (!errors.IsError)
                        {
                            // The column list leaves out SysID and the four audit columns, so none
                            // of them is supplied by this insert. The VALUES list must stay in the
                            // same order as the column list, because SQL pairs the two lists by
                            // position.
                            cmd.CommandText = "INSERT INTO [dbo].[ItemTag] "
                                + "([Item_Num],"
                                + "[Pr_Code],"
                                + "[Manf],"
                                + "[Units],"
                                + "[Style],"
                                + "[Color],"
                                + "[Qty_Used],"
                                + "[Qty_Rcvd],"
                                + "[Qty_Resv],"
                                + "[Qty_Avail],"
                                + "[Unit_Price],"
                                + "[Inv_Date],"
                                + "[Supplier],"
                                + "[Date_Rcvd],"
                                + "[Freight],"
                                + "[Net_Cost],"
                                + "[Grs_Cost],"
                                + "[Inv_Num],"
                                + "[Comments],"
                                + "[SeqNum],"
                                + "[LadingNum],"
                                + "[SerialNo],"
                                + "[RunLot],"
                                + "[Location],"
                                + "[PrivLabelCo],"
                                + "[PONumber],"
                                + "[SoftReserve],"
                                + "[SystemRefNum],"
                                + "[Load],"
                                + "[Store],"
                                + "[ColorNum],"
                                + "[UserName],"
                                + "[Receiving]) VALUES ("
                                + "@Item_Num,"
                                + "@Pr_Code,"
                                + "@Manf,"
                                + "@Units,"
                                + "@Style,"
                                + "@Color,"
                                + "@Qty_Used,"
                                + "@Qty_Rcvd,"
                                + "@Qty_Resv,"
                                + "@Qty_Avail,"
                                + "@Unit_Price,"
                                + "@Inv_Date,"
                                + "@Supplier,"
                                + "@Date_Rcvd,"
                                + "@Freight,"
                                + "@Net_Cost,"
                                + "@Grs_Cost,"
                                + "@Inv_Num,"
                                + "@Comments,"
                                + "@SeqNum,"
                                + "@LadingNum,"
                                + "@SerialNo,"
                                + "@RunLot,"
                                + "@Location,"
                                + "@PrivLabelCo,"
                                + "@PONumber,"
                                + "@SoftReserve,"
                                + "@SystemRefNum,"
                                + "@Load,"
                                + "@Store,"
                                + "@ColorNum,"
                                + "@UserName,"
                                + "@Receiving)";
                            // Unlike the update path, every parameter is added unconditionally, so
                            // an insert writes all 33 listed columns whatever their values.
                            cmd.AddWithValue("@Item_Num", SqlDbType.VarChar, 48, EvalSqlString(false, false, Item_Num));
                            cmd.AddWithValue("@Pr_Code", SqlDbType.VarChar, 2, EvalSqlString(false, false, Pr_Code));
                            cmd.AddWithValue("@Manf", SqlDbType.VarChar, 80, EvalSqlString(false, false, Manf));
                            cmd.AddWithValue("@Units", SqlDbType.VarChar, 4, EvalSqlString(false, false, Units));
                            cmd.AddWithValue("@Style", SqlDbType.VarChar, 80, EvalSqlString(false, false, Style));
                            cmd.AddWithValue("@Color", SqlDbType.VarChar, 80, EvalSqlString(false, false, Color));
                            cmd.AddWithValue("@Qty_Used", Qty_Used);
                            cmd.AddWithValue("@Qty_Rcvd", Qty_Rcvd);
                            cmd.AddWithValue("@Qty_Resv", Qty_Resv);
                            cmd.AddWithValue("@Qty_Avail", Qty_Avail);
                            cmd.AddWithValue("@Unit_Price", Unit_Price);
                            // A null Inv_Date is passed to AddWithValue as it is. Date_Rcvd two
                            // lines below is handled the same way.
                            cmd.AddWithValue("@Inv_Date", Inv_Date);
                            cmd.AddWithValue("@Supplier", SqlDbType.VarChar, 80, EvalSqlString(false, false, Supplier));
                            cmd.AddWithValue("@Date_Rcvd", Date_Rcvd);
                            cmd.AddWithValue("@Freight", Freight);
                            cmd.AddWithValue("@Net_Cost", Net_Cost);
                            cmd.AddWithValue("@Grs_Cost", Grs_Cost);
                            cmd.AddWithValue("@Inv_Num", SqlDbType.VarChar, 22, EvalSqlString(false, false, Inv_Num));
                            cmd.AddWithValue("@Comments", SqlDbType.VarChar, 30, EvalSqlString(false, false, Comments));
                            cmd.AddWithValue("@SeqNum", SeqNum);
                            cmd.AddWithValue("@LadingNum", SqlDbType.VarChar, 12, EvalSqlString(false, false, LadingNum));
                            cmd.AddWithValue("@SerialNo", SqlDbType.VarChar, 40, EvalSqlString(false, false, SerialNo));
                            cmd.AddWithValue("@RunLot", SqlDbType.VarChar, 48, EvalSqlString(false, false, RunLot));
                            cmd.AddWithValue("@Location", SqlDbType.VarChar, 12, EvalSqlString(false, false, Location));
                            cmd.AddWithValue("@PrivLabelCo", SqlDbType.VarChar, 80, EvalSqlString(false, false, PrivLabelCo));
                            cmd.AddWithValue("@PONumber", SqlDbType.VarChar, 12, EvalSqlString(false, false, PONumber));
                            cmd.AddWithValue("@SoftReserve", SoftReserve);
                            cmd.AddWithValue("@SystemRefNum", SystemRefNum);
                            cmd.AddWithValue("@Load", Load);
                            cmd.AddWithValue("@Store", Store);
                            cmd.AddWithValue("@ColorNum", SqlDbType.VarChar, 80, EvalSqlString(false, false, ColorNum));
                            cmd.AddWithValue("@UserName", SqlDbType.VarChar, 100, EvalSqlString(false, false, UserName));
                            cmd.AddWithValue("@Receiving", Receiving);

                            // The helper both runs the insert and reports the new row's identity
                            // in ret.Identity when it succeeds.
                            SqlResponse ret = SqlHelper.ExecuteInsertWithIdentityWithErrorReporting(cmd);
                            errors.AddResult("Save", ret);

                            if (!ret.IsError)
                            {
                                // SysID must be set before Refresh, because Refresh looks the row
                                // up by SysID. Without this line it would search for SysID 0. Init
                                // then copies the value into _sysID as well.
                                SysID = ret.Identity;
                                // This reload replaces the constructor defaults in the cached
                                // fields with the row's real values, including the audit columns
                                // the insert did not send.
                                Refresh();
                            }
                            // PostSave runs here whether the insert succeeded or failed.
                            PostSave(errors, skipValidation);
                        }
                    }                    
                }                    
            }
            catch (Exception x)
            {
                // The exception is logged first, so it is recorded even if building the response
                // list below fails.
                LOG.Error(x);
                // The list is still null only when the exception came before either branch created
                // it, for example while getting the command. SysID is unchanged at that point, so
                // the operation chosen matches the branch Save would have taken.
                if (errors == null) errors = new OperationResponseList(ExistsInDatabase ? ModelOperation.Update : ModelOperation.Insert, skipValidation, this);
                // The exception is stored under the same "Save" key that a SQL result would use,
                // so callers read both kinds of failure the same way.
                errors.AddResult("Save", x);
            }
            // Every path shown leaves errors non-null here.
            return errors;
        }

        /// <summary>
        /// Refreshes this object with an updated database value.
        /// </summary>
        /// <returns></returns>
        public override bool Refresh()
        {
            // The result starts false and becomes true only after a row is read and Init has
            // finished.
            bool ret = false;
            try
            {
                using (var cmd = DbLogon.SqlCommand)
                {
                    // BASE_QUERY ends with a space, which is what lets "WHERE" be appended without
                    // a separator.
                    cmd.CommandText = BASE_QUERY + "WHERE [SysID]=@SysID";
                    cmd.AddWithValue("@SysID", SysID);
                    using (var rs = cmd.ExecuteReader())
                    {
                        // Only the first row is read. With no matching row, the method returns
                        // false and the object is left exactly as it was.
                        if (rs.Read())
                        {
                            // Init overwrites both the properties and the cached fields, so any
                            // unsaved edit is discarded by a refresh.
                            Init(rs);
                            ret = true;
                        }
                    }
                }
            }
            catch (Exception x)
            {
                // If Init throws partway through, for example on a NULL column, the columns before
                // it have already been overwritten even though false is returned.
                LOG.Error(x);
                ret = false;
            }
            return ret;
        }
        #endregion  Methods
        #endregion  Functionality-Based Methods and Properties

        #region Load Methods ************************************************************************************************

        /// <summary>
        /// Gets one ItemTag object using the specified criteria.
        /// </summary>
        /// <param name="SysID"></param>        
        /// <returns></returns>
        public static ItemTag Get(int SysID)
        {
            // The result starts as null and stays null unless a row is read.
            ItemTag ret = null;
            try
            {
                using (var cmd = DbLogon.SqlCommand)
                {                    
                    cmd.CommandText = ItemTag.BASE_QUERY + "WHERE [SysID]=@SysID";
                    cmd.AddWithValue("@SysID", SysID);
                    using (var rs = cmd.ExecuteReader())
                    {
                        // Only the first matching row becomes an object. Its constructor runs
                        // Init, so the returned object starts out matching the database.
                        if (rs.Read()) ret = new ItemTag(rs);
                    }
                }
            }
            catch (Exception x)
            {
                LOG.Error(x);
                // Both "no such row" and "query failed" return null, so a caller cannot tell them
                // apart without checking the log.
                ret = null;
            }
            return ret;
        }

        /// <summary>
        /// Gets a list of ItemTag objects using the specified criteria.
        /// </summary>
        /// <param name="SysID"></param>        
        /// <returns></returns>
        public static List<ItemTag> Get(List<int> SysID)
        {
            // The list starts empty, so an id with no row is simply missing from the result rather
            // than producing a null entry.
            List<ItemTag> ret = new List<ItemTag>();
            try
            {
                using (var cmd = DbLogon.SqlCommand)
                {                    
                    // The text ends at "WHERE ", and AddSqlInClause receives the command, the
                    // "@Param" prefix, the [SysID] column and the id list to complete the
                    // condition.
                    cmd.CommandText = ItemTag.BASE_QUERY + "WHERE ";
                    SqlHelper.AddSqlInClause(cmd, "@Param", "[SysID]", SysID, false, false);
                    using (var rs = cmd.ExecuteReader())
                    {
                        // Objects are added in the order the reader returns rows, which need not
                        // match the order of the ids passed in.
                        while (rs.Read())
                        {
                            ret.Add(new ItemTag(rs));
                        }
                    }
                }
            }
            catch (Exception x)
            {
                LOG.Error(x);
                // Any rows read before the failure are discarded, and an empty list is returned.
                ret = new List<ItemTag>();
            }
            return ret;
        }

        #endregion Load Methods ********************************************************************************************


        #region Data Modification Methods **********************************************************************************

        /// <summary>
        /// Resets all field values to the last values retrieved from
        /// the database.
        /// </summary>
        public void ResetFromCached()
        {
            // SysID is reset too. After a Delete, both the property and _sysID are 0, so the
            // object stays marked as unsaved.
            SysID = _sysID;
            Item_Num = _item_Num;
            Pr_Code = _pr_Code;
            Manf = _manf;
            Units = _units;
            Style = _style;
            Color = _color;
            Qty_Used = _qty_Used;
            Qty_Rcvd = _qty_Rcvd;
            Qty_Resv = _qty_Resv;
            Qty_Avail = _qty_Avail;
            Unit_Price = _unit_Price;
            Inv_Date = _inv_Date;
            Supplier = _supplier;
            Date_Rcvd = _date_Rcvd;
            Freight = _freight;
            Net_Cost = _net_Cost;
            Grs_Cost = _grs_Cost;
            Inv_Num = _inv_Num;
            Comments = _comments;
            SeqNum = _seqNum;
            LadingNum = _ladingNum;
            SerialNo = _serialNo;
            RunLot = _runLot;
            Location = _location;
            PrivLabelCo = _privLabelCo;
            PONumber = _pONumber;
            SoftReserve = _softReserve;
            SystemRefNum = _systemRefNum;
            Load = _load;
            Store = _store;
            ColorNum = _colorNum;
            UserName = _userName;
            Receiving = _receiving;
            // The audit values are restored with everything else, so the next update checks
            // against the last LastChangedDateTime that Init or a constructor stored.
            InsertedBy = _insertedBy;
            InsertedDateTime = _insertedDateTime;
            LastChangedBy = _lastChangedBy;
            LastChangedDateTime = _lastChangedDateTime;
        }

        /// <summary>
        /// Deletes this object from the database if the object represents an existing database
        /// record. On success the SysID is set to zero and the insert and change
        /// tracking fields are cleared. Validation is done unless skipValidation is true.
        /// </summary>
        /// <returns></returns>
        public override OperationResponseList Delete(bool skipValidation = false)
        {
            // The list is created before the try, so it exists in every path, including the catch.
            OperationResponseList errors = new OperationResponseList(ModelOperation.Delete, skipValidation, this);
            IDataValidator validation = null;
            try
            {
                using (var cmd = DbLogon.SqlCommand)
                {
                    // With skipValidation false, the validator runs for the Delete operation, and
                    // any error it reports stops the DELETE below.
                    if (!skipValidation)
                    {
                        validation = GetDataValidator();
                        errors.Validation = validation.Validate(ModelOperation.Delete);
                    }

                    if (!errors.IsError)
                    {
                        // The row is matched by SysID alone. Unlike the update, there is no
                        // LastChangedDateTime condition.
                        cmd.CommandText = "DELETE FROM [dbo].[ItemTag] WHERE [SysID]=@SysID";
                        cmd.AddWithValue("@SysID", SysID);
                        SqlResponse ret = SqlHelper.ExecuteDeleteWithErrorReporting(cmd);
                        errors.AddResult("Delete", ret);
                        // PostDelete runs before the object's state is reset and whether or not
                        // the delete succeeded, so it still sees the original SysID.
                        PostDelete(errors);

                        if (!ret.IsError)
                        {
                            // Only SysID and the audit values are cleared. The other columns keep
                            // their values, so a later Save inserts them as a new row with a new
                            // identity.
                            SysID = _sysID = 0; //Flag as an object that does not represents a database record.                            
                            InsertedBy = _insertedBy = ""; ;
                            InsertedDateTime = _insertedDateTime = null; ;
                            LastChangedBy = _lastChangedBy = ""; ;
                            LastChangedDateTime = _lastChangedDateTime = null; ;
                        }
                    }   
                }                
            }
            catch (Exception x)
            {
                // The exception is logged and added to the list under "Delete". The object's SysID
                // is left as it was.
                LOG.Error(x);
                errors.AddResult("Delete", x);
            }
            return errors;
        }

        #endregion Data Modification Methods *******************************************************************************


        #region Overridden/Overloaded Methods *******************************************************************************

        /// <summary>
        /// Returns the table name of this object.
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            // The result is the same for every instance and carries no row identity;
            // DefaultFriendlyIdentity provides that.
            return ItemTag.TABLE;
        }

        /// <summary>
        /// Returns true if the specified object is an ItemTag object and
        /// the SysID values are identical.
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public override bool Equals(object obj)
        {
            // Equality depends only on SysID. Two unsaved objects, both with SysID 0, are equal
            // whatever their other values, and a subclass instance passes the type check.
            return obj != null && obj is ItemTag && ((ItemTag)obj).SysID == SysID;
        }

        /// <summary>
        /// Returns the native GetHashCode() using the current SysID value.
        /// </summary>
        /// <returns></returns>
        public override int GetHashCode()
        {
            // The hash follows SysID, so it changes when an insert assigns the identity or a
            // Delete resets it to 0. An object stored in a hash-based collection before such a
            // change will be filed under its old hash.
            return SysID.GetHashCode();
        }
        #endregion Overriden/Overloaded Methods *****************************************************************************

        /// <summary>
        /// Creates a new instance of <see cref="ItemTag"/> from an <see cref="ItemInventory"/> entity.
        /// </summary>
        /// <param name="itemInventory"></param>
        public ItemTag(ItemInventory itemInventory, bool printTagAfterReceiving) : this()
        {
            // Receiving is set even when itemInventory is null, so a null source still gives an
            // object whose only non-default value is this flag.
            Receiving = printTagAfterReceiving;
            if (itemInventory != null)
            {
                // Only the properties are set here; the cached fields keep the defaults from
                // this(). ResetFromCached therefore returns the object to empty values, and
                // because SysID is 0, Save inserts every column anyway.
                Item_Num = itemInventory.Item_Num;
                Pr_Code = itemInventory.Pr_Code;
                Manf = itemInventory.Manf;
                Units = itemInventory.Units;
                Style = itemInventory.Style;
                Color = itemInventory.Color;
                Qty_Used = itemInventory.Qty_Used;
                Qty_Rcvd = itemInventory.Qty_Rcvd;
                Qty_Resv = itemInventory.Qty_Resv;
                Qty_Avail = itemInventory.Qty_Avail;
                Unit_Price = itemInventory.Unit_Price;
                Inv_Date = itemInventory.Inv_Date;
                Supplier = itemInventory.Supplier;
                Date_Rcvd = itemInventory.Date_Rcvd;
                Freight = itemInventory.Freight;
                Net_Cost = itemInventory.Net_Cost;
                Grs_Cost = itemInventory.Grs_Cost;
                Inv_Num = itemInventory.Inv_Num;
                Comments = itemInventory.Comments;
                // SeqNum is copied from the inventory record as it is; nothing here generates or
                // changes it.
                SeqNum = itemInventory.SeqNum;
                LadingNum = itemInventory.LadingNum;
                SerialNo = itemInventory.SerialNo;
                RunLot = itemInventory.RunLot;
                Location = itemInventory.Location;
                PrivLabelCo = itemInventory.PrivLabelCo;
                PONumber = itemInventory.PONumber;
                SoftReserve = itemInventory.SoftReserve;
                SystemRefNum = itemInventory.SystemRefNum;
                Load = itemInventory.Load;
                Store = itemInventory.Store;
                ColorNum = itemInventory.ColorNum;
                // UserName comes from the current DbLogon.Username rather than from itemInventory,
                // so the tag records the signed-in user even though every other listed column is
                // copied from the source.
                UserName = DbLogon.Username;
            }
        }
    }
}
