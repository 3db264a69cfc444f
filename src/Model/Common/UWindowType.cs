/*
 * Maps one row of the [UWindowType] table to an object and runs its reads, inserts, updates and
 * deletes through parameterized SqlCommand objects. Every column is held twice: once as a public
 * auto-property that callers edit, and once as a private underscore field holding the value last
 * loaded from the database or set by a constructor. When WindowTypeID is nonzero, Save compares
 * each property with its cached field and updates only the columns that differ, guarded by the
 * row's LastChangedDateTime; when it is 0, Save inserts every data column. After a successful
 * statement Save calls Refresh, whose call to Init rewrites both copies from a fresh SELECT.
 * ResetFromCached discards unsaved edits by copying the cached fields back, and Merge fills only
 * the properties, so the next Save writes the differences. The reader ordinals in Init depend on
 * the exact column order of BASE_QUERY.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data;
using System.Data.SqlClient;

namespace Zenlavo.Model.Common {
    /// <summary>
    /// Represents a single row of the [UWindowType] table.
    /// </summary>
    public class UWindowType : AbstractModel {
        //--Logger
        private static readonly NLog.Logger LOG = NLog.LogManager.GetLogger(typeof(UWindowType).FullName); //--Declare the Logger
        /// <summary>
        /// Table name without schema, returned by DefaultFriendlyName; the SQL text in this class
        /// writes [dbo].[UWindowType] inline instead of reading this value.
        /// </summary>
        public static readonly String TABLE = "UWindowType";
        //--Table columns
        public static readonly String CN_WindowTypeID = "WindowTypeID";
        /// <summary>
        /// Column name constants. The SQL strings in this class spell the same names out literally,
        /// so renaming a column means changing these values and also the literals in BASE_QUERY,
        /// Save, Refresh, Get and Delete.
        /// </summary>
        public static readonly String CN_ZENLAVOProductCode = "ZENLAVOProductCode";
        public static readonly String CN_Manufacture = "Manufacture";
        public static readonly String CN_Supplier = "Supplier";
        public static readonly String CN_PrivateSupplier = "PrivateSupplier";
        public static readonly String CN_Style = "Style";
        public static readonly String CN_PrivateStyle = "PrivateStyle";
        public static readonly String CN_Multiplier = "Multiplier";
        public static readonly String CN_WindowSFCost = "WindowSFCost";
        public static readonly String CN_WindowLFCost = "WindowLFCost";
        public static readonly String CN_LaborCost = "LaborCost";
        public static readonly String CN_ZENLAVOLaborCostID = "ZENLAVOLaborCostID";
        public static readonly String CN_LaborSFCost = "LaborSFCost";
        public static readonly String CN_ZENLAVOLaborSFCostID = "ZENLAVOLaborSFCostID";
        public static readonly String CN_LaborLFCost = "LaborLFCost";
        public static readonly String CN_ZENLAVOLaborLFCostID = "ZENLAVOLaborLFCostID";
        public static readonly String CN_MinWidth = "MinWidth";
        public static readonly String CN_MinLength = "MinLength";
        public static readonly String CN_MaxWidth = "MaxWidth";
        public static readonly String CN_MaxLength = "MaxLength";
        public static readonly String CN_NoGrid = "NoGrid";
        public static readonly String CN_AddCosts = "AddCosts";
        public static readonly String CN_W1 = "W1";
        public static readonly String CN_W2 = "W2";
        public static readonly String CN_W3 = "W3";
        public static readonly String CN_W4 = "W4";
        public static readonly String CN_W5 = "W5";
        public static readonly String CN_W6 = "W6";
        public static readonly String CN_W7 = "W7";
        public static readonly String CN_W8 = "W8";
        public static readonly String CN_W9 = "W9";
        public static readonly String CN_W10 = "W10";
        public static readonly String CN_W11 = "W11";
        public static readonly String CN_W12 = "W12";
        public static readonly String CN_W13 = "W13";
        public static readonly String CN_W14 = "W14";
        public static readonly String CN_W15 = "W15";
        public static readonly String CN_W16 = "W16";
        public static readonly String CN_W17 = "W17";
        public static readonly String CN_W18 = "W18";
        public static readonly String CN_W19 = "W19";
        public static readonly String CN_W20 = "W20";
        public static readonly String CN_W21 = "W21";
        public static readonly String CN_W22 = "W22";
        public static readonly String CN_W23 = "W23";
        public static readonly String CN_W24 = "W24";
        public static readonly String CN_W25 = "W25";
        public static readonly String CN_ZENLAVOProductID = "ZENLAVOProductID";
        public static readonly String CN_AddtlCostPerWin = "AddtlCostPerWin";
        public static readonly String CN_LaborPC = "LaborPC";
        public static readonly String CN_LaborSFPC = "LaborSFPC";
        public static readonly String CN_LaborLFPC = "LaborLFPC";
        public static readonly String CN_Unused = "Unused";
        public static readonly String CN_InsertedBy = "InsertedBy";
        public static readonly String CN_InsertedDateTime = "InsertedDateTime";
        public static readonly String CN_LastChangedBy = "LastChangedBy";
        public static readonly String CN_LastChangedDateTime = "LastChangedDateTime";

        //--Table column sizes
        public static readonly int RFMSPRODUCTCODE_SIZE = 21;
        /// <summary>
        /// Maximum lengths passed as the parameter size when Save binds VarChar columns, so each
        /// must match the width of its table column. ZENLAVOProductCode is bound with the literal
        /// size 21, and Unused is bound as a Char of size 1.
        /// </summary>
        public static readonly int MANUFACTURE_SIZE = 80;
        public static readonly int SUPPLIER_SIZE = 80;
        public static readonly int PRIVATESUPPLIER_SIZE = 80;
        public static readonly int STYLE_SIZE = 80;
        public static readonly int PRIVATESTYLE_SIZE = 80;
        public static readonly int LABORPC_SIZE = 2;
        public static readonly int LABORSFPC_SIZE = 2;
        public static readonly int LABORLFPC_SIZE = 2;
        public static readonly int INSERTEDBY_SIZE = 100;
        public static readonly int LASTCHANGEDBY_SIZE = 100;

        //--Base select query
        internal static String BASE_QUERY = "SELECT [UWindowType].[WindowTypeID],[UWindowType].[ZENLAVOProductCode],[UWindowType].[Manufacture]"
           + ",[UWindowType].[Supplier],[UWindowType].[PrivateSupplier],[UWindowType].[Style],[UWindowType].[PrivateStyle]"
           + ",[UWindowType].[Multiplier],[UWindowType].[WindowSFCost],[UWindowType].[WindowLFCost],[UWindowType].[LaborCost]"
           + ",[UWindowType].[ZENLAVOLaborCostID],[UWindowType].[LaborSFCost],[UWindowType].[ZENLAVOLaborSFCostID],[UWindowType].[LaborLFCost]"
           + ",[UWindowType].[ZENLAVOLaborLFCostID],[UWindowType].[MinWidth],[UWindowType].[MinLength],[UWindowType].[MaxWidth]"
           + ",[UWindowType].[MaxLength],[UWindowType].[NoGrid],[UWindowType].[AddCosts],[UWindowType].[W1],[UWindowType].[W2],[UWindowType].[W3]"
           + ",[UWindowType].[W4],[UWindowType].[W5],[UWindowType].[W6],[UWindowType].[W7],[UWindowType].[W8],[UWindowType].[W9],[UWindowType].[W10]"
           + ",[UWindowType].[W11],[UWindowType].[W12],[UWindowType].[W13],[UWindowType].[W14],[UWindowType].[W15],[UWindowType].[W16],[UWindowType].[W17]"
           + ",[UWindowType].[W18],[UWindowType].[W19],[UWindowType].[W20],[UWindowType].[W21],[UWindowType].[W22],[UWindowType].[W23],[UWindowType].[W24]"
           + ",[UWindowType].[W25],[UWindowType].[ZENLAVOProductID],[UWindowType].[AddtlCostPerWin],[UWindowType].[LaborPC],[UWindowType].[LaborSFPC]"
           + ",[UWindowType].[LaborLFPC],[UWindowType].[Unused],[UWindowType].[InsertedBy],[UWindowType].[InsertedDateTime],[UWindowType].[LastChangedBy]"
           + ",[UWindowType].[LastChangedDateTime] FROM [dbo].[UWindowType] WITH(NOLOCK) ";

        //--Fields
        //--Primary keys
        private int _windowTypeID;
        //--Data fields
        private string _zenlaVoProductCode;
        /// <summary>
        /// Cached copies of the column values as last read by Init or set by a constructor. They
        /// are not backing fields of the public properties, which are separate auto-properties.
        /// Save treats a property as changed when it differs from its field here, and
        /// ResetFromCached copies these fields back into the properties.
        /// </summary>
        private string _manufacture;
        private string _supplier;
        private string _privateSupplier;
        private string _style;
        private string _privateStyle;
        /// <summary>
        /// Cost values are stored as double, and Save compares them with exact inequality.
        /// </summary>
        private double _multiplier;
        private double _windowSFCost;
        private double _windowLFCost;
        private double _laborCost;
        private int _zenlaVoLaborCostID;
        private double _laborSFCost;
        private int _zenlaVoLaborSFCostID;
        private double _laborLFCost;
        private int _zenlaVoLaborLFCostID;
        /// <summary>
        /// The flags are kept as bool here, but Init reads their columns with GetByte and converts
        /// each byte on load.
        /// </summary>
        private bool _minWidth;
        private bool _minLength;
        private bool _maxWidth;
        private bool _maxLength;
        private bool _noGrid;
        private bool _addCosts;
        private bool _w1;
        private bool _w2;
        private bool _w3;
        private bool _w4;
        private bool _w5;
        private bool _w6;
        private bool _w7;
        private bool _w8;
        private bool _w9;
        private bool _w10;
        private bool _w11;
        private bool _w12;
        private bool _w13;
        private bool _w14;
        private bool _w15;
        private bool _w16;
        private bool _w17;
        private bool _w18;
        private bool _w19;
        private bool _w20;
        private bool _w21;
        private bool _w22;
        private bool _w23;
        private bool _w24;
        private bool _w25;
        private int _zenlaVoProductID;
        private double _addtlCostPerWin;
        private string _laborPC;
        private string _laborSFPC;
        private string _laborLFPC;
        private string _unused;
        private string _insertedBy;
        /// <summary>
        /// The two timestamps are nullable because Init reads them through GetNullableDate; both
        /// are null on a new object.
        /// </summary>
        private DateTime? _insertedDateTime;
        private string _lastChangedBy;
        private DateTime? _lastChangedDateTime;

        //--Constructor that sets reasonable default values
        public UWindowType() : base() {
            // Sets every property and its cached field to the same default, so a fresh object has
            // no pending differences: strings are empty, numbers zero, flags false and timestamps
            // null. WindowTypeID 0 makes ExistsInDatabase false, so calling Save on this object
            // takes the INSERT path.
            WindowTypeID = _windowTypeID = 0;
            ZENLAVOProductCode = _zenlaVoProductCode = "";
            Manufacture = _manufacture = "";
            Supplier = _supplier = "";
            PrivateSupplier = _privateSupplier = "";
            Style = _style = "";
            PrivateStyle = _privateStyle = "";
            Multiplier = _multiplier = 0;
            WindowSFCost = _windowSFCost = 0;
            WindowLFCost = _windowLFCost = 0;
            LaborCost = _laborCost = 0;
            ZENLAVOLaborCostID = _zenlaVoLaborCostID = 0;
            LaborSFCost = _laborSFCost = 0;
            ZENLAVOLaborSFCostID = _zenlaVoLaborSFCostID = 0;
            LaborLFCost = _laborLFCost = 0;
            ZENLAVOLaborLFCostID = _zenlaVoLaborLFCostID = 0;
            MinWidth = _minWidth = false;
            MinLength = _minLength = false;
            MaxWidth = _maxWidth = false;
            MaxLength = _maxLength = false;
            NoGrid = _noGrid = false;
            AddCosts = _addCosts = false;
            W1 = _w1 = false;
            W2 = _w2 = false;
            W3 = _w3 = false;
            W4 = _w4 = false;
            W5 = _w5 = false;
            W6 = _w6 = false;
            W7 = _w7 = false;
            W8 = _w8 = false;
            W9 = _w9 = false;
            W10 = _w10 = false;
            W11 = _w11 = false;
            W12 = _w12 = false;
            W13 = _w13 = false;
            W14 = _w14 = false;
            W15 = _w15 = false;
            W16 = _w16 = false;
            W17 = _w17 = false;
            W18 = _w18 = false;
            W19 = _w19 = false;
            W20 = _w20 = false;
            W21 = _w21 = false;
            W22 = _w22 = false;
            W23 = _w23 = false;
            W24 = _w24 = false;
            W25 = _w25 = false;
            ZENLAVOProductID = _zenlaVoProductID = 0;
            AddtlCostPerWin = _addtlCostPerWin = 0;
            LaborPC = _laborPC = "";
            LaborSFPC = _laborSFPC = "";
            LaborLFPC = _laborLFPC = "";
            Unused = _unused = "";
            InsertedBy = _insertedBy = "";
            InsertedDateTime = _insertedDateTime = null;
            LastChangedBy = _lastChangedBy = "";
            LastChangedDateTime = _lastChangedDateTime = null;

            // Only this constructor passes true. The copy and reader constructors chain here
            // first, so on those paths AddOnInit runs with true and then again with false once the
            // values are loaded. A copy made from null gets only the call with true.
            AddOnInit(true);
        }

        //--Copy constructor that sets default values then makes a copy from rhs
        public UWindowType(UWindowType uwindowtype, bool clearPrimaryKey = true) : this() {
            // A null source leaves the defaults set by the chained constructor and skips
            // AddOnInit(false). For a non-null source, each property and its cached field both
            // receive the source's current property values, including any unsaved edits, so the
            // copy starts with no pending differences of its own.
            if (null != uwindowtype) {
                // With the default clearPrimaryKey of true, WindowTypeID stays 0 and saving the
                // copy inserts a new row. Passing false keeps the source's key, so Save would
                // update that existing row. Example: copying a loaded row with key 42 gives key 0
                // by default, or 42 when false is passed.
                if (!clearPrimaryKey) {
                    WindowTypeID = _windowTypeID = uwindowtype.WindowTypeID;
                }
                ZENLAVOProductCode = _zenlaVoProductCode = uwindowtype.ZENLAVOProductCode;
                Manufacture = _manufacture = uwindowtype.Manufacture;
                Supplier = _supplier = uwindowtype.Supplier;
                PrivateSupplier = _privateSupplier = uwindowtype.PrivateSupplier;
                Style = _style = uwindowtype.Style;
                PrivateStyle = _privateStyle = uwindowtype.PrivateStyle;
                Multiplier = _multiplier = uwindowtype.Multiplier;
                WindowSFCost = _windowSFCost = uwindowtype.WindowSFCost;
                WindowLFCost = _windowLFCost = uwindowtype.WindowLFCost;
                LaborCost = _laborCost = uwindowtype.LaborCost;
                ZENLAVOLaborCostID = _zenlaVoLaborCostID = uwindowtype.ZENLAVOLaborCostID;
                LaborSFCost = _laborSFCost = uwindowtype.LaborSFCost;
                ZENLAVOLaborSFCostID = _zenlaVoLaborSFCostID = uwindowtype.ZENLAVOLaborSFCostID;
                LaborLFCost = _laborLFCost = uwindowtype.LaborLFCost;
                ZENLAVOLaborLFCostID = _zenlaVoLaborLFCostID = uwindowtype.ZENLAVOLaborLFCostID;
                MinWidth = _minWidth = uwindowtype.MinWidth;
                MinLength = _minLength = uwindowtype.MinLength;
                MaxWidth = _maxWidth = uwindowtype.MaxWidth;
                MaxLength = _maxLength = uwindowtype.MaxLength;
                NoGrid = _noGrid = uwindowtype.NoGrid;
                AddCosts = _addCosts = uwindowtype.AddCosts;
                W1 = _w1 = uwindowtype.W1;
                W2 = _w2 = uwindowtype.W2;
                W3 = _w3 = uwindowtype.W3;
                W4 = _w4 = uwindowtype.W4;
                W5 = _w5 = uwindowtype.W5;
                W6 = _w6 = uwindowtype.W6;
                W7 = _w7 = uwindowtype.W7;
                W8 = _w8 = uwindowtype.W8;
                W9 = _w9 = uwindowtype.W9;
                W10 = _w10 = uwindowtype.W10;
                W11 = _w11 = uwindowtype.W11;
                W12 = _w12 = uwindowtype.W12;
                W13 = _w13 = uwindowtype.W13;
                W14 = _w14 = uwindowtype.W14;
                W15 = _w15 = uwindowtype.W15;
                W16 = _w16 = uwindowtype.W16;
                W17 = _w17 = uwindowtype.W17;
                W18 = _w18 = uwindowtype.W18;
                W19 = _w19 = uwindowtype.W19;
                W20 = _w20 = uwindowtype.W20;
                W21 = _w21 = uwindowtype.W21;
                W22 = _w22 = uwindowtype.W22;
                W23 = _w23 = uwindowtype.W23;
                W24 = _w24 = uwindowtype.W24;
                W25 = _w25 = uwindowtype.W25;
                ZENLAVOProductID = _zenlaVoProductID = uwindowtype.ZENLAVOProductID;
                AddtlCostPerWin = _addtlCostPerWin = uwindowtype.AddtlCostPerWin;
                LaborPC = _laborPC = uwindowtype.LaborPC;
                LaborSFPC = _laborSFPC = uwindowtype.LaborSFPC;
                LaborLFPC = _laborLFPC = uwindowtype.LaborLFPC;
                Unused = _unused = uwindowtype.Unused;
                // The audit values are copied as well, but Save never writes them. On an inserted
                // copy, Refresh replaces them with whatever the database stores for the new row.
                InsertedBy = _insertedBy = uwindowtype.InsertedBy;
                InsertedDateTime = _insertedDateTime = uwindowtype.InsertedDateTime;
                LastChangedBy = _lastChangedBy = uwindowtype.LastChangedBy;
                LastChangedDateTime = _lastChangedDateTime = uwindowtype.LastChangedDateTime;

                AddOnInit(false);
            }
        }

        //--Constructor that initializes all fields from the current row of a SqlDataReader, assumed to be SELECTed via UWindowType.BASE_QUERY
        internal UWindowType(SqlDataReader rs) : this() {
            // Init fills every property and cached field from the reader's current row. The caller
            // must already have called Read, and the row must come from BASE_QUERY for the
            // ordinals to line up. AddOnInit(false) runs only after the data is in place.
            Init(rs);
            AddOnInit(false);
        }

        //--(re-)initializes fields from a query on this table
        private void Init(SqlDataReader rs) {
            // Ordinals 0 through 56 follow the column order of BASE_QUERY, 57 columns in all, so
            // adding or moving a column in the query shifts every later index here. Each value
            // goes into both the property and the cached field, which leaves the object with no
            // pending differences after a load. Typed getters such as GetInt32 and GetString throw
            // on a SQL NULL. Only the two timestamp columns, read through GetNullableDate, accept
            // NULL.
            WindowTypeID = _windowTypeID = rs.GetInt32(0);
            // String columns pass through Utility.Utilities.EvalStringIgnoreTab before being
            // stored.
            ZENLAVOProductCode = _zenlaVoProductCode = Utility.Utilities.EvalStringIgnoreTab(rs.GetString(1));
            Manufacture = _manufacture = Utility.Utilities.EvalStringIgnoreTab(rs.GetString(2));
            Supplier = _supplier = Utility.Utilities.EvalStringIgnoreTab(rs.GetString(3));
            PrivateSupplier = _privateSupplier = Utility.Utilities.EvalStringIgnoreTab(rs.GetString(4));
            Style = _style = Utility.Utilities.EvalStringIgnoreTab(rs.GetString(5));
            PrivateStyle = _privateStyle = Utility.Utilities.EvalStringIgnoreTab(rs.GetString(6));
            // GetDouble performs no conversion, so each cost column must be a SQL float; a column
            // of another numeric type would make this read throw InvalidCastException.
            Multiplier = _multiplier = rs.GetDouble(7);
            WindowSFCost = _windowSFCost = rs.GetDouble(8);
            WindowLFCost = _windowLFCost = rs.GetDouble(9);
            LaborCost = _laborCost = rs.GetDouble(10);
            ZENLAVOLaborCostID = _zenlaVoLaborCostID = rs.GetInt32(11);
            LaborSFCost = _laborSFCost = rs.GetDouble(12);
            ZENLAVOLaborSFCostID = _zenlaVoLaborSFCostID = rs.GetInt32(13);
            LaborLFCost = _laborLFCost = rs.GetDouble(14);
            ZENLAVOLaborLFCostID = _zenlaVoLaborLFCostID = rs.GetInt32(15);
            // Columns 16 through 46 are read as bytes and converted to bool with
            // Utility.Utilities.ConvertType. GetByte accepts only a tinyint column, so changing
            // any of these columns to bit would make its read throw.
            MinWidth = _minWidth = Utility.Utilities.ConvertType<bool>(rs.GetByte(16));
            MinLength = _minLength = Utility.Utilities.ConvertType<bool>(rs.GetByte(17));
            MaxWidth = _maxWidth = Utility.Utilities.ConvertType<bool>(rs.GetByte(18));
            MaxLength = _maxLength = Utility.Utilities.ConvertType<bool>(rs.GetByte(19));
            NoGrid = _noGrid = Utility.Utilities.ConvertType<bool>(rs.GetByte(20));
            AddCosts = _addCosts = Utility.Utilities.ConvertType<bool>(rs.GetByte(21));
            W1 = _w1 = Utility.Utilities.ConvertType<bool>(rs.GetByte(22));
            W2 = _w2 = Utility.Utilities.ConvertType<bool>(rs.GetByte(23));
            W3 = _w3 = Utility.Utilities.ConvertType<bool>(rs.GetByte(24));
            W4 = _w4 = Utility.Utilities.ConvertType<bool>(rs.GetByte(25));
            W5 = _w5 = Utility.Utilities.ConvertType<bool>(rs.GetByte(26));
            W6 = _w6 = Utility.Utilities.ConvertType<bool>(rs.GetByte(27));
            W7 = _w7 = Utility.Utilities.ConvertType<bool>(rs.GetByte(28));
            W8 = _w8 = Utility.Utilities.ConvertType<bool>(rs.GetByte(29));
            W9 = _w9 = Utility.Utilities.ConvertType<bool>(rs.GetByte(30));
            W10 = _w10 = Utility.Utilities.ConvertType<bool>(rs.GetByte(31));
            W11 = _w11 = Utility.Utilities.ConvertType<bool>(rs.GetByte(32));
            W12 = _w12 = Utility.Utilities.ConvertType<bool>(rs.GetByte(33));
            W13 = _w13 = Utility.Utilities.ConvertType<bool>(rs.GetByte(34));
            W14 = _w14 = Utility.Utilities.ConvertType<bool>(rs.GetByte(35));
            W15 = _w15 = Utility.Utilities.ConvertType<bool>(rs.GetByte(36));
            W16 = _w16 = Utility.Utilities.ConvertType<bool>(rs.GetByte(37));
            W17 = _w17 = Utility.Utilities.ConvertType<bool>(rs.GetByte(38));
            W18 = _w18 = Utility.Utilities.ConvertType<bool>(rs.GetByte(39));
            W19 = _w19 = Utility.Utilities.ConvertType<bool>(rs.GetByte(40));
            W20 = _w20 = Utility.Utilities.ConvertType<bool>(rs.GetByte(41));
            W21 = _w21 = Utility.Utilities.ConvertType<bool>(rs.GetByte(42));
            W22 = _w22 = Utility.Utilities.ConvertType<bool>(rs.GetByte(43));
            W23 = _w23 = Utility.Utilities.ConvertType<bool>(rs.GetByte(44));
            W24 = _w24 = Utility.Utilities.ConvertType<bool>(rs.GetByte(45));
            W25 = _w25 = Utility.Utilities.ConvertType<bool>(rs.GetByte(46));
            ZENLAVOProductID = _zenlaVoProductID = rs.GetInt32(47);
            AddtlCostPerWin = _addtlCostPerWin = rs.GetDouble(48);
            LaborPC = _laborPC = Utility.Utilities.EvalStringIgnoreTab(rs.GetString(49));
            LaborSFPC = _laborSFPC = Utility.Utilities.EvalStringIgnoreTab(rs.GetString(50));
            LaborLFPC = _laborLFPC = Utility.Utilities.EvalStringIgnoreTab(rs.GetString(51));
            Unused = _unused = Utility.Utilities.EvalStringIgnoreTab(rs.GetString(52));
            InsertedBy = _insertedBy = Utility.Utilities.EvalStringIgnoreTab(rs.GetString(53));
            // InsertedDateTime and LastChangedDateTime are the only reads that allow NULL. The
            // LastChangedDateTime loaded here is the value Save later puts in its WHERE clause, so
            // an UPDATE built from an old load matches no row once the stored timestamp has moved
            // on.
            InsertedDateTime = _insertedDateTime = Utility.SqlHelper.GetNullableDate(rs, 54);
            LastChangedBy = _lastChangedBy = Utility.Utilities.EvalStringIgnoreTab(rs.GetString(55));
            LastChangedDateTime = _lastChangedDateTime = Utility.SqlHelper.GetNullableDate(rs, 56);

        }

        //--Merge with a copy of another row's data
        public void Merge(UWindowType uwindowtype) {
            // Unlike the copy constructor, this assigns only the public properties. The cached
            // fields keep this object's last loaded values, so every merged value that differs
            // becomes a pending change for the next Save. WindowTypeID is not copied, so a merge
            // never changes which row the UPDATE targets.
            if (null != uwindowtype) {
                ZENLAVOProductCode = uwindowtype.ZENLAVOProductCode;
                Manufacture = uwindowtype.Manufacture;
                Supplier = uwindowtype.Supplier;
                PrivateSupplier = uwindowtype.PrivateSupplier;
                Style = uwindowtype.Style;
                PrivateStyle = uwindowtype.PrivateStyle;
                Multiplier = uwindowtype.Multiplier;
                WindowSFCost = uwindowtype.WindowSFCost;
                WindowLFCost = uwindowtype.WindowLFCost;
                LaborCost = uwindowtype.LaborCost;
                ZENLAVOLaborCostID = uwindowtype.ZENLAVOLaborCostID;
                LaborSFCost = uwindowtype.LaborSFCost;
                ZENLAVOLaborSFCostID = uwindowtype.ZENLAVOLaborSFCostID;
                LaborLFCost = uwindowtype.LaborLFCost;
                ZENLAVOLaborLFCostID = uwindowtype.ZENLAVOLaborLFCostID;
                MinWidth = uwindowtype.MinWidth;
                MinLength = uwindowtype.MinLength;
                MaxWidth = uwindowtype.MaxWidth;
                MaxLength = uwindowtype.MaxLength;
                NoGrid = uwindowtype.NoGrid;
                AddCosts = uwindowtype.AddCosts;
                W1 = uwindowtype.W1;
                W2 = uwindowtype.W2;
                W3 = uwindowtype.W3;
                W4 = uwindowtype.W4;
                W5 = uwindowtype.W5;
                W6 = uwindowtype.W6;
                W7 = uwindowtype.W7;
                W8 = uwindowtype.W8;
                W9 = uwindowtype.W9;
                W10 = uwindowtype.W10;
                W11 = uwindowtype.W11;
                W12 = uwindowtype.W12;
                W13 = uwindowtype.W13;
                W14 = uwindowtype.W14;
                W15 = uwindowtype.W15;
                W16 = uwindowtype.W16;
                W17 = uwindowtype.W17;
                W18 = uwindowtype.W18;
                W19 = uwindowtype.W19;
                W20 = uwindowtype.W20;
                W21 = uwindowtype.W21;
                W22 = uwindowtype.W22;
                W23 = uwindowtype.W23;
                W24 = uwindowtype.W24;
                W25 = uwindowtype.W25;
                ZENLAVOProductID = uwindowtype.ZENLAVOProductID;
                AddtlCostPerWin = uwindowtype.AddtlCostPerWin;
                LaborPC = uwindowtype.LaborPC;
                LaborSFPC = uwindowtype.LaborSFPC;
                LaborLFPC = uwindowtype.LaborLFPC;
                Unused = uwindowtype.Unused;
                // The audit properties are merged too. The LastChangedDateTime taken from the
                // other object becomes the value Save matches in its WHERE clause, so merging from
                // a newer load of the same row moves the concurrency check to that newer
                // timestamp.
                InsertedBy = uwindowtype.InsertedBy;
                InsertedDateTime = uwindowtype.InsertedDateTime;
                LastChangedBy = uwindowtype.LastChangedBy;
                LastChangedDateTime = uwindowtype.LastChangedDateTime;
            }
            // AddOnInit(false) is called even when the argument is null, in which case nothing
            // else changes.
            AddOnInit(false);
        }

        //--Properties for each of the fields
        //--Primary Keys
        public int WindowTypeID { get; internal set; }
        //--Data fields
        public string ZENLAVOProductCode { get; set; }
        /// <summary>
        /// Working values that callers edit. Nothing records changes when they are set; Save
        /// detects changes only by comparing these with the cached fields.
        /// </summary>
        public string Manufacture { get; set; }
        public string Supplier { get; set; }
        public string PrivateSupplier { get; set; }
        public string Style { get; set; }
        public string PrivateStyle { get; set; }
        public double Multiplier { get; set; }
        public double WindowSFCost { get; set; }
        public double WindowLFCost { get; set; }
        public double LaborCost { get; set; }
        public int ZENLAVOLaborCostID { get; set; }
        public double LaborSFCost { get; set; }
        public int ZENLAVOLaborSFCostID { get; set; }
        public double LaborLFCost { get; set; }
        public int ZENLAVOLaborLFCostID { get; set; }
        public bool MinWidth { get; set; }
        public bool MinLength { get; set; }
        public bool MaxWidth { get; set; }
        public bool MaxLength { get; set; }
        public bool NoGrid { get; set; }
        public bool AddCosts { get; set; }
        public bool W1 { get; set; }
        public bool W2 { get; set; }
        public bool W3 { get; set; }
        public bool W4 { get; set; }
        public bool W5 { get; set; }
        public bool W6 { get; set; }
        public bool W7 { get; set; }
        public bool W8 { get; set; }
        public bool W9 { get; set; }
        public bool W10 { get; set; }
        public bool W11 { get; set; }
        public bool W12 { get; set; }
        public bool W13 { get; set; }
        public bool W14 { get; set; }
        public bool W15 { get; set; }
        public bool W16 { get; set; }
        public bool W17 { get; set; }
        public bool W18 { get; set; }
        public bool W19 { get; set; }
        public bool W20 { get; set; }
        public bool W21 { get; set; }
        public bool W22 { get; set; }
        public bool W23 { get; set; }
        public bool W24 { get; set; }
        public bool W25 { get; set; }
        public int ZENLAVOProductID { get; set; }
        public double AddtlCostPerWin { get; set; }
        public string LaborPC { get; set; }
        public string LaborSFPC { get; set; }
        public string LaborLFPC { get; set; }
        public string Unused { get; set; }
        /// <summary>
        /// The audit properties and WindowTypeID have internal setters. Within this class they
        /// change only through the constructors, Init, Merge, ResetFromCached, Save's identity
        /// assignment and Delete. Neither the UPDATE nor the INSERT sends any of them as a column
        /// value.
        /// </summary>
        public string InsertedBy { get; internal set; }
        public DateTime? InsertedDateTime { get; internal set; }
        public string LastChangedBy { get; internal set; }
        public DateTime? LastChangedDateTime { get; internal set; }

        //--Read only properties that return information about this row
        public override bool ExistsInDatabase { get { return (0 != WindowTypeID); } }
        /// <summary>
        /// ExistsInDatabase is true for any nonzero WindowTypeID, and IsInsert is its negation.
        /// Save uses ExistsInDatabase to choose between UPDATE and INSERT, and a successful Delete
        /// sets the key back to 0 so the object counts as new again.
        /// </summary>
        public override bool IsInsert { get { return (!ExistsInDatabase); } }
        /// <summary>
        /// The friendly identity is the key as text, so every unsaved object reports "0".
        /// </summary>
        public override String DefaultFriendlyIdentity { get { return WindowTypeID.ToString(); } }
        public override String DefaultFriendlyName { get { return TABLE; } }

        //--Saves data by using a parameterized insert or update statement
        public override OperationResponseList Save(bool skipValidation = false) {
            // The steps run in this order: PreSave, then validation unless skipValidation is set,
            // then SQL only if the response list holds no error, then Refresh if the statement
            // succeeded, then PostSave. PostSave is skipped when PreSave or validation left an
            // error, but it still runs after a failed statement. Any exception, including one
            // raised while obtaining the command, is logged and added to the returned list instead
            // of propagating.
            OperationResponseList saveResponses = null;
            Validation.IDataValidator dataValidator = null;

            try {
                // A single command object is used for whichever statement this call builds, and it
                // is disposed when the block ends, including when an exception is thrown.
                using (SqlCommand sqlCommand = Database.DbLogon.SqlCommand) {

                    //--INSERT or UPDATE
                    if (ExistsInDatabase) {
                        //--UPDATE
                        saveResponses = new OperationResponseList(ModelOperation.Update, skipValidation, this);

                        //--Perform any presave operations defined by the subclass of this class
                        PreSave(saveResponses, skipValidation);

                        //--Validate
                        if (!skipValidation) {
                            // The validator is fetched anew on each call and run for the Update
                            // operation. Its result is stored on saveResponses, whose IsError then
                            // decides whether any SQL runs.
                            dataValidator = GetDataValidator();
                            saveResponses.Validation = dataValidator.Validate(ModelOperation.Update);
                        }

                        if (!saveResponses.IsError) {
                            // Update the table
                            bool firstValue = true;
                            // firstValue controls the comma before each SET item. performUpdate
                            // records whether any column differs; if none does, no statement is
                            // sent.
                            bool performUpdate = false;
                            sqlCommand.CommandText = "UPDATE [dbo].[UWindowType] SET ";
                            // Each column is added only when its property differs from its cached
                            // field, with a parameter of the same name. Example: after loading a
                            // row and changing only Style and Multiplier, the text becomes UPDATE
                            // [dbo].[UWindowType] SET [Style]=@Style,[Multiplier]=@Multiplier
                            // followed by the WHERE clause, with two data parameters plus the key
                            // and the timestamp.
                            if (ZENLAVOProductCode != _zenlaVoProductCode) {
                                sqlCommand.CommandText += ((firstValue ? "" : ",") + "[ZENLAVOProductCode]=@ZENLAVOProductCode");
                                // Strings pass through EvalSqlString and are bound as VarChar with
                                // an explicit size; this column uses the literal size 21.
                                Utility.SqlHelper.AddWithValue(sqlCommand, "@ZENLAVOProductCode", SqlDbType.VarChar, 21, EvalSqlString(false, true, ZENLAVOProductCode));
                                performUpdate = true;
                                firstValue = false;
                            }
                            if (Manufacture != _manufacture) {
                                sqlCommand.CommandText += ((firstValue ? "" : ",") + "[Manufacture]=@Manufacture");
                                Utility.SqlHelper.AddWithValue(sqlCommand, "@Manufacture", SqlDbType.VarChar, MANUFACTURE_SIZE, EvalSqlString(false, true, Manufacture));
                                performUpdate = true;
                                firstValue = false;
                            }
                            if (Supplier != _supplier) {
                                sqlCommand.CommandText += ((firstValue ? "" : ",") + "[Supplier]=@Supplier");
                                Utility.SqlHelper.AddWithValue(sqlCommand, "@Supplier", SqlDbType.VarChar, SUPPLIER_SIZE, EvalSqlString(false, true, Supplier));
                                performUpdate = true;
                                firstValue = false;
                            }
                            if (PrivateSupplier != _privateSupplier) {
                                sqlCommand.CommandText += ((firstValue ? "" : ",") + "[PrivateSupplier]=@PrivateSupplier");
                                Utility.SqlHelper.AddWithValue(sqlCommand, "@PrivateSupplier", SqlDbType.VarChar, PRIVATESUPPLIER_SIZE, EvalSqlString(false, true, PrivateSupplier));
                                performUpdate = true;
                                firstValue = false;
                            }
                            if (Style != _style) {
                                sqlCommand.CommandText += ((firstValue ? "" : ",") + "[Style]=@Style");
                                Utility.SqlHelper.AddWithValue(sqlCommand, "@Style", SqlDbType.VarChar, STYLE_SIZE, EvalSqlString(false, true, Style));
                                performUpdate = true;
                                firstValue = false;
                            }
                            if (PrivateStyle != _privateStyle) {
                                sqlCommand.CommandText += ((firstValue ? "" : ",") + "[PrivateStyle]=@PrivateStyle");
                                Utility.SqlHelper.AddWithValue(sqlCommand, "@PrivateStyle", SqlDbType.VarChar, PRIVATESTYLE_SIZE, EvalSqlString(false, true, PrivateStyle));
                                performUpdate = true;
                                firstValue = false;
                            }
                            // Doubles are compared with exact inequality, so a computed cost that
                            // differs only in its last bit still counts as a change and is
                            // written.
                            if (Multiplier != _multiplier) {
                                sqlCommand.CommandText += ((firstValue ? "" : ",") + "[Multiplier]=@Multiplier");
                                Utility.SqlHelper.AddWithValue(sqlCommand, "@Multiplier", Multiplier);
                                performUpdate = true;
                                firstValue = false;
                            }
                            if (WindowSFCost != _windowSFCost) {
                                sqlCommand.CommandText += ((firstValue ? "" : ",") + "[WindowSFCost]=@WindowSFCost");
                                Utility.SqlHelper.AddWithValue(sqlCommand, "@WindowSFCost", WindowSFCost);
                                performUpdate = true;
                                firstValue = false;
                            }
                            if (WindowLFCost != _windowLFCost) {
                                sqlCommand.CommandText += ((firstValue ? "" : ",") + "[WindowLFCost]=@WindowLFCost");
                                Utility.SqlHelper.AddWithValue(sqlCommand, "@WindowLFCost", WindowLFCost);
                                performUpdate = true;
                                firstValue = false;
                            }
                            if (LaborCost != _laborCost) {
                                sqlCommand.CommandText += ((firstValue ? "" : ",") + "[LaborCost]=@LaborCost");
                                Utility.SqlHelper.AddWithValue(sqlCommand, "@LaborCost", LaborCost);
                                performUpdate = true;
                                firstValue = false;
                            }
                            // The integer IDs follow the same pattern; an ID that is still at its
                            // constructor default of 0 is compared and written like any other
                            // value.
                            if (ZENLAVOLaborCostID != _zenlaVoLaborCostID) {
                                sqlCommand.CommandText += ((firstValue ? "" : ",") + "[ZENLAVOLaborCostID]=@ZENLAVOLaborCostID");
                                Utility.SqlHelper.AddWithValue(sqlCommand, "@ZENLAVOLaborCostID", ZENLAVOLaborCostID);
                                performUpdate = true;
                                firstValue = false;
                            }
                            if (LaborSFCost != _laborSFCost) {
                                sqlCommand.CommandText += ((firstValue ? "" : ",") + "[LaborSFCost]=@LaborSFCost");
                                Utility.SqlHelper.AddWithValue(sqlCommand, "@LaborSFCost", LaborSFCost);
                                performUpdate = true;
                                firstValue = false;
                            }
                            if (ZENLAVOLaborSFCostID != _zenlaVoLaborSFCostID) {
                                sqlCommand.CommandText += ((firstValue ? "" : ",") + "[ZENLAVOLaborSFCostID]=@ZENLAVOLaborSFCostID");
                                Utility.SqlHelper.AddWithValue(sqlCommand, "@ZENLAVOLaborSFCostID", ZENLAVOLaborSFCostID);
                                performUpdate = true;
                                firstValue = false;
                            }
                            if (LaborLFCost != _laborLFCost) {
                                sqlCommand.CommandText += ((firstValue ? "" : ",") + "[LaborLFCost]=@LaborLFCost");
                                Utility.SqlHelper.AddWithValue(sqlCommand, "@LaborLFCost", LaborLFCost);
                                performUpdate = true;
                                firstValue = false;
                            }
                            if (ZENLAVOLaborLFCostID != _zenlaVoLaborLFCostID) {
                                sqlCommand.CommandText += ((firstValue ? "" : ",") + "[ZENLAVOLaborLFCostID]=@ZENLAVOLaborLFCostID");
                                Utility.SqlHelper.AddWithValue(sqlCommand, "@ZENLAVOLaborLFCostID", ZENLAVOLaborLFCostID);
                                performUpdate = true;
                                firstValue = false;
                            }
                            // Flags are bound as bool through the untyped AddWithValue overload,
                            // while Init reads the same columns back as bytes.
                            if (MinWidth != _minWidth) {
                                sqlCommand.CommandText += ((firstValue ? "" : ",") + "[MinWidth]=@MinWidth");
                                Utility.SqlHelper.AddWithValue(sqlCommand, "@MinWidth", MinWidth);
                                performUpdate = true;
                                firstValue = false;
                            }
                            if (MinLength != _minLength) {
                                sqlCommand.CommandText += ((firstValue ? "" : ",") + "[MinLength]=@MinLength");
                                Utility.SqlHelper.AddWithValue(sqlCommand, "@MinLength", MinLength);
                                performUpdate = true;
                                firstValue = false;
                            }
                            if (MaxWidth != _maxWidth) {
                                sqlCommand.CommandText += ((firstValue ? "" : ",") + "[MaxWidth]=@MaxWidth");
                                Utility.SqlHelper.AddWithValue(sqlCommand, "@MaxWidth", MaxWidth);
                                performUpdate = true;
                                firstValue = false;
                            }
                            if (MaxLength != _maxLength) {
                                sqlCommand.CommandText += ((firstValue ? "" : ",") + "[MaxLength]=@MaxLength");
                                Utility.SqlHelper.AddWithValue(sqlCommand, "@MaxLength", MaxLength);
                                performUpdate = true;
                                firstValue = false;
                            }
                            if (NoGrid != _noGrid) {
                                sqlCommand.CommandText += ((firstValue ? "" : ",") + "[NoGrid]=@NoGrid");
                                Utility.SqlHelper.AddWithValue(sqlCommand, "@NoGrid", NoGrid);
                                performUpdate = true;
                                firstValue = false;
                            }
                            if (AddCosts != _addCosts) {
                                sqlCommand.CommandText += ((firstValue ? "" : ",") + "[AddCosts]=@AddCosts");
                                Utility.SqlHelper.AddWithValue(sqlCommand, "@AddCosts", AddCosts);
                                performUpdate = true;
                                firstValue = false;
                            }
                            // The W1 to W25 flags each repeat the compare-and-append step, so any
                            // subset of them can appear in one SET list, in column order.
                            if (W1 != _w1) {
                                sqlCommand.CommandText += ((firstValue ? "" : ",") + "[W1]=@W1");
                                Utility.SqlHelper.AddWithValue(sqlCommand, "@W1", W1);
                                performUpdate = true;
                                firstValue = false;
                            }
                            if (W2 != _w2) {
                                sqlCommand.CommandText += ((firstValue ? "" : ",") + "[W2]=@W2");
                                Utility.SqlHelper.AddWithValue(sqlCommand, "@W2", W2);
                                performUpdate = true;
                                firstValue = false;
                            }
                            if (W3 != _w3) {
                                sqlCommand.CommandText += ((firstValue ? "" : ",") + "[W3]=@W3");
                                Utility.SqlHelper.AddWithValue(sqlCommand, "@W3", W3);
                                performUpdate = true;
                                firstValue = false;
                            }
                            if (W4 != _w4) {
                                sqlCommand.CommandText += ((firstValue ? "" : ",") + "[W4]=@W4");
                                Utility.SqlHelper.AddWithValue(sqlCommand, "@W4", W4);
                                performUpdate = true;
                                firstValue = false;
                            }
                            if (W5 != _w5) {
                                sqlCommand.CommandText += ((firstValue ? "" : ",") + "[W5]=@W5");
                                Utility.SqlHelper.AddWithValue(sqlCommand, "@W5", W5);
                                performUpdate = true;
                                firstValue = false;
                            }
                            if (W6 != _w6) {
                                sqlCommand.CommandText += ((firstValue ? "" : ",") + "[W6]=@W6");
                                Utility.SqlHelper.AddWithValue(sqlCommand, "@W6", W6);
                                performUpdate = true;
                                firstValue = false;
                            }
                            if (W7 != _w7) {
                                sqlCommand.CommandText += ((firstValue ? "" : ",") + "[W7]=@W7");
                                Utility.SqlHelper.AddWithValue(sqlCommand, "@W7", W7);
                                performUpdate = true;
                                firstValue = false;
                            }
                            if (W8 != _w8) {
                                sqlCommand.CommandText += ((firstValue ? "" : ",") + "[W8]=@W8");
                                Utility.SqlHelper.AddWithValue(sqlCommand, "@W8", W8);
                                performUpdate = true;
                                firstValue = false;
                            }
                            if (W9 != _w9) {
                                sqlCommand.CommandText += ((firstValue ? "" : ",") + "[W9]=@W9");
                                Utility.SqlHelper.AddWithValue(sqlCommand, "@W9", W9);
                                performUpdate = true;
                                firstValue = false;
                            }
                            if (W10 != _w10) {
                                sqlCommand.CommandText += ((firstValue ? "" : ",") + "[W10]=@W10");
                                Utility.SqlHelper.AddWithValue(sqlCommand, "@W10", W10);
                                performUpdate = true;
                                firstValue = false;
                            }
                            if (W11 != _w11) {
                                sqlCommand.CommandText += ((firstValue ? "" : ",") + "[W11]=@W11");
                                Utility.SqlHelper.AddWithValue(sqlCommand, "@W11", W11);
                                performUpdate = true;
                                firstValue = false;
                            }
                            if (W12 != _w12) {
                                sqlCommand.CommandText += ((firstValue ? "" : ",") + "[W12]=@W12");
                                Utility.SqlHelper.AddWithValue(sqlCommand, "@W12", W12);
                                performUpdate = true;
                                firstValue = false;
                            }
                            if (W13 != _w13) {
                                sqlCommand.CommandText += ((firstValue ? "" : ",") + "[W13]=@W13");
                                Utility.SqlHelper.AddWithValue(sqlCommand, "@W13", W13);
                                performUpdate = true;
                                firstValue = false;
                            }
                            if (W14 != _w14) {
                                sqlCommand.CommandText += ((firstValue ? "" : ",") + "[W14]=@W14");
                                Utility.SqlHelper.AddWithValue(sqlCommand, "@W14", W14);
                                performUpdate = true;
                                firstValue = false;
                            }
                            if (W15 != _w15) {
                                sqlCommand.CommandText += ((firstValue ? "" : ",") + "[W15]=@W15");
                                Utility.SqlHelper.AddWithValue(sqlCommand, "@W15", W15);
                                performUpdate = true;
                                firstValue = false;
                            }
                            if (W16 != _w16) {
                                sqlCommand.CommandText += ((firstValue ? "" : ",") + "[W16]=@W16");
                                Utility.SqlHelper.AddWithValue(sqlCommand, "@W16", W16);
                                performUpdate = true;
                                firstValue = false;
                            }
                            if (W17 != _w17) {
                                sqlCommand.CommandText += ((firstValue ? "" : ",") + "[W17]=@W17");
                                Utility.SqlHelper.AddWithValue(sqlCommand, "@W17", W17);
                                performUpdate = true;
                                firstValue = false;
                            }
                            if (W18 != _w18) {
                                sqlCommand.CommandText += ((firstValue ? "" : ",") + "[W18]=@W18");
                                Utility.SqlHelper.AddWithValue(sqlCommand, "@W18", W18);
                                performUpdate = true;
                                firstValue = false;
                            }
                            if (W19 != _w19) {
                                sqlCommand.CommandText += ((firstValue ? "" : ",") + "[W19]=@W19");
                                Utility.SqlHelper.AddWithValue(sqlCommand, "@W19", W19);
                                performUpdate = true;
                                firstValue = false;
                            }
                            if (W20 != _w20) {
                                sqlCommand.CommandText += ((firstValue ? "" : ",") + "[W20]=@W20");
                                Utility.SqlHelper.AddWithValue(sqlCommand, "@W20", W20);
                                performUpdate = true;
                                firstValue = false;
                            }
                            if (W21 != _w21) {
                                sqlCommand.CommandText += ((firstValue ? "" : ",") + "[W21]=@W21");
                                Utility.SqlHelper.AddWithValue(sqlCommand, "@W21", W21);
                                performUpdate = true;
                                firstValue = false;
                            }
                            if (W22 != _w22) {
                                sqlCommand.CommandText += ((firstValue ? "" : ",") + "[W22]=@W22");
                                Utility.SqlHelper.AddWithValue(sqlCommand, "@W22", W22);
                                performUpdate = true;
                                firstValue = false;
                            }
                            if (W23 != _w23) {
                                sqlCommand.CommandText += ((firstValue ? "" : ",") + "[W23]=@W23");
                                Utility.SqlHelper.AddWithValue(sqlCommand, "@W23", W23);
                                performUpdate = true;
                                firstValue = false;
                            }
                            if (W24 != _w24) {
                                sqlCommand.CommandText += ((firstValue ? "" : ",") + "[W24]=@W24");
                                Utility.SqlHelper.AddWithValue(sqlCommand, "@W24", W24);
                                performUpdate = true;
                                firstValue = false;
                            }
                            if (W25 != _w25) {
                                sqlCommand.CommandText += ((firstValue ? "" : ",") + "[W25]=@W25");
                                Utility.SqlHelper.AddWithValue(sqlCommand, "@W25", W25);
                                performUpdate = true;
                                firstValue = false;
                            }
                            if (ZENLAVOProductID != _zenlaVoProductID) {
                                sqlCommand.CommandText += ((firstValue ? "" : ",") + "[ZENLAVOProductID]=@ZENLAVOProductID");
                                Utility.SqlHelper.AddWithValue(sqlCommand, "@ZENLAVOProductID", ZENLAVOProductID);
                                performUpdate = true;
                                firstValue = false;
                            }
                            if (AddtlCostPerWin != _addtlCostPerWin) {
                                sqlCommand.CommandText += ((firstValue ? "" : ",") + "[AddtlCostPerWin]=@AddtlCostPerWin");
                                Utility.SqlHelper.AddWithValue(sqlCommand, "@AddtlCostPerWin", AddtlCostPerWin);
                                performUpdate = true;
                                firstValue = false;
                            }
                            // The three LaborPC strings are bound as VarChar with size 2, taken
                            // from their size constants.
                            if (LaborPC != _laborPC) {
                                sqlCommand.CommandText += ((firstValue ? "" : ",") + "[LaborPC]=@LaborPC");
                                Utility.SqlHelper.AddWithValue(sqlCommand, "@LaborPC", SqlDbType.VarChar, LABORPC_SIZE, EvalSqlString(false, true, LaborPC));
                                performUpdate = true;
                                firstValue = false;
                            }
                            if (LaborSFPC != _laborSFPC) {
                                sqlCommand.CommandText += ((firstValue ? "" : ",") + "[LaborSFPC]=@LaborSFPC");
                                Utility.SqlHelper.AddWithValue(sqlCommand, "@LaborSFPC", SqlDbType.VarChar, LABORSFPC_SIZE, EvalSqlString(false, true, LaborSFPC));
                                performUpdate = true;
                                firstValue = false;
                            }
                            if (LaborLFPC != _laborLFPC) {
                                sqlCommand.CommandText += ((firstValue ? "" : ",") + "[LaborLFPC]=@LaborLFPC");
                                Utility.SqlHelper.AddWithValue(sqlCommand, "@LaborLFPC", SqlDbType.VarChar, LABORLFPC_SIZE, EvalSqlString(false, true, LaborLFPC));
                                performUpdate = true;
                                firstValue = false;
                            }
                            // Unused is bound as a fixed-length Char of size 1, unlike the other
                            // string columns.
                            if (Unused != _unused) {
                                sqlCommand.CommandText += ((firstValue ? "" : ",") + "[Unused]=@Unused");
                                Utility.SqlHelper.AddWithValue(sqlCommand, "@Unused", SqlDbType.Char, 1, EvalSqlString(false, true, Unused));
                                performUpdate = true;
                                firstValue = false;
                            }

                            //--Finish the command
                            // Add primary key(s) to the WHERE clause
                            sqlCommand.CommandText += " WHERE [WindowTypeID]=@WindowTypeID ";
                            // The key only selects the row. WindowTypeID is never in the SET list,
                            // so an UPDATE cannot change it.
                            Utility.SqlHelper.AddWithValue(sqlCommand, "@WindowTypeID", WindowTypeID);
                            // The LastChangedDateTime from the last load serves as an optimistic
                            // concurrency check: if the row has been changed since then, the
                            // stored value differs and the WHERE clause matches no row. SQL
                            // equality never matches NULL, so a null timestamp is tested with IS
                            // NULL and gets no parameter.
                            if (LastChangedDateTime == null) {
                                sqlCommand.CommandText += "AND [LastChangedDateTime] IS NULL";
                            } else {
                                sqlCommand.CommandText += "AND [LastChangedDateTime]=@LastChangedDateTime";
                                Utility.SqlHelper.AddWithValue(sqlCommand, "@LastChangedDateTime", (DateTime)LastChangedDateTime);
                            }

                            // When performUpdate is false, the built text is discarded without
                            // being run, no result is added, Refresh is skipped, and PostSave
                            // still runs.
                            if (performUpdate) {
                                // The helper receives the command and the value 1 and returns a
                                // SqlResponse, which is added to the list under the key "Save".
                                Utility.SqlResponse updateResponse = Utility.SqlHelper.ExecuteUpdateWithErrorReporting(sqlCommand, 1);

                                saveResponses.AddResult("Save", updateResponse);

                                //--Perform post-save operations
                                if (!updateResponse.IsError) {
                                    // Refresh rereads the row so that properties and cached fields
                                    // match the database again. This clears the pending
                                    // differences and picks up whatever the audit columns now
                                    // hold, including the timestamp the next UPDATE will check.
                                    // Its boolean result is not used here.
                                    Refresh();
                                }
                            }

                            //--Perform any postsave operations defined by the subclass of this class
                            PostSave(saveResponses, skipValidation);
                        }
                    } else {
                        //--INSERT
                        saveResponses = new OperationResponseList(ModelOperation.Insert, skipValidation, this);

                        //--Perform any presave operations defined by the subclass of this class
                        PreSave(saveResponses, skipValidation);

                        //--Validate
                        if (!skipValidation) {
                            // For an insert, a freshly fetched validator is run with
                            // ModelOperation.Insert.
                            dataValidator = GetDataValidator();
                            saveResponses.Validation = dataValidator.Validate(ModelOperation.Insert);
                        }

                        if (!saveResponses.IsError) {
                            //--Insert the row
                            sqlCommand.CommandText = "INSERT INTO [dbo].[UWindowType] ([ZENLAVOProductCode],[Manufacture],[Supplier],[PrivateSupplier],[Style],[PrivateStyle],[Multiplier],[WindowSFCost],[WindowLFCost],[LaborCost],[ZENLAVOLaborCostID],[LaborSFCost],[ZENLAVOLaborSFCostID],[LaborLFCost],[ZENLAVOLaborLFCostID],[MinWidth],[MinLength],[MaxWidth],[MaxLength],[NoGrid],[AddCosts],[W1],[W2],[W3],[W4],[W5],[W6],[W7],[W8],[W9],[W10],[W11],[W12],[W13],[W14],[W15],[W16],[W17],[W18],[W19],[W20],[W21],[W22],[W23],[W24],[W25],[ZENLAVOProductID],[AddtlCostPerWin],[LaborPC],[LaborSFPC],[LaborLFPC],[Unused]) VALUES (@ZENLAVOProductCode,@Manufacture,@Supplier,@PrivateSupplier,@Style,@PrivateStyle,@Multiplier,@WindowSFCost,@WindowLFCost,@LaborCost,@ZENLAVOLaborCostID,@LaborSFCost,@ZENLAVOLaborSFCostID,@LaborLFCost,@ZENLAVOLaborLFCostID,@MinWidth,@MinLength,@MaxWidth,@MaxLength,@NoGrid,@AddCosts,@W1,@W2,@W3,@W4,@W5,@W6,@W7,@W8,@W9,@W10,@W11,@W12,@W13,@W14,@W15,@W16,@W17,@W18,@W19,@W20,@W21,@W22,@W23,@W24,@W25,@ZENLAVOProductID,@AddtlCostPerWin,@LaborPC,@LaborSFPC,@LaborLFPC,@Unused)";
                            // Names, types and sizes match the UPDATE branch, and all 52 data
                            // parameters in the VALUES list are bound.
                            Utility.SqlHelper.AddWithValue(sqlCommand, "@ZENLAVOProductCode", SqlDbType.VarChar, 21, EvalSqlString(false, true, ZENLAVOProductCode));
                            Utility.SqlHelper.AddWithValue(sqlCommand, "@Manufacture", SqlDbType.VarChar, MANUFACTURE_SIZE, EvalSqlString(false, true, Manufacture));
                            Utility.SqlHelper.AddWithValue(sqlCommand, "@Supplier", SqlDbType.VarChar, SUPPLIER_SIZE, EvalSqlString(false, true, Supplier));
                            Utility.SqlHelper.AddWithValue(sqlCommand, "@PrivateSupplier", SqlDbType.VarChar, PRIVATESUPPLIER_SIZE, EvalSqlString(false, true, PrivateSupplier));
                            Utility.SqlHelper.AddWithValue(sqlCommand, "@Style", SqlDbType.VarChar, STYLE_SIZE, EvalSqlString(false, true, Style));
                            Utility.SqlHelper.AddWithValue(sqlCommand, "@PrivateStyle", SqlDbType.VarChar, PRIVATESTYLE_SIZE, EvalSqlString(false, true, PrivateStyle));
                            Utility.SqlHelper.AddWithValue(sqlCommand, "@Multiplier", Multiplier);
                            Utility.SqlHelper.AddWithValue(sqlCommand, "@WindowSFCost", WindowSFCost);
                            Utility.SqlHelper.AddWithValue(sqlCommand, "@WindowLFCost", WindowLFCost);
                            Utility.SqlHelper.AddWithValue(sqlCommand, "@LaborCost", LaborCost);
                            Utility.SqlHelper.AddWithValue(sqlCommand, "@ZENLAVOLaborCostID", ZENLAVOLaborCostID);
                            Utility.SqlHelper.AddWithValue(sqlCommand, "@LaborSFCost", LaborSFCost);
                            Utility.SqlHelper.AddWithValue(sqlCommand, "@ZENLAVOLaborSFCostID", ZENLAVOLaborSFCostID);
                            Utility.SqlHelper.AddWithValue(sqlCommand, "@LaborLFCost", LaborLFCost);
                            Utility.SqlHelper.AddWithValue(sqlCommand, "@ZENLAVOLaborLFCostID", ZENLAVOLaborLFCostID);
                            Utility.SqlHelper.AddWithValue(sqlCommand, "@MinWidth", MinWidth);
                            Utility.SqlHelper.AddWithValue(sqlCommand, "@MinLength", MinLength);
                            Utility.SqlHelper.AddWithValue(sqlCommand, "@MaxWidth", MaxWidth);
                            Utility.SqlHelper.AddWithValue(sqlCommand, "@MaxLength", MaxLength);
                            Utility.SqlHelper.AddWithValue(sqlCommand, "@NoGrid", NoGrid);
                            Utility.SqlHelper.AddWithValue(sqlCommand, "@AddCosts", AddCosts);
                            Utility.SqlHelper.AddWithValue(sqlCommand, "@W1", W1);
                            Utility.SqlHelper.AddWithValue(sqlCommand, "@W2", W2);
                            Utility.SqlHelper.AddWithValue(sqlCommand, "@W3", W3);
                            Utility.SqlHelper.AddWithValue(sqlCommand, "@W4", W4);
                            Utility.SqlHelper.AddWithValue(sqlCommand, "@W5", W5);
                            Utility.SqlHelper.AddWithValue(sqlCommand, "@W6", W6);
                            Utility.SqlHelper.AddWithValue(sqlCommand, "@W7", W7);
                            Utility.SqlHelper.AddWithValue(sqlCommand, "@W8", W8);
                            Utility.SqlHelper.AddWithValue(sqlCommand, "@W9", W9);
                            Utility.SqlHelper.AddWithValue(sqlCommand, "@W10", W10);
                            Utility.SqlHelper.AddWithValue(sqlCommand, "@W11", W11);
                            Utility.SqlHelper.AddWithValue(sqlCommand, "@W12", W12);
                            Utility.SqlHelper.AddWithValue(sqlCommand, "@W13", W13);
                            Utility.SqlHelper.AddWithValue(sqlCommand, "@W14", W14);
                            Utility.SqlHelper.AddWithValue(sqlCommand, "@W15", W15);
                            Utility.SqlHelper.AddWithValue(sqlCommand, "@W16", W16);
                            Utility.SqlHelper.AddWithValue(sqlCommand, "@W17", W17);
                            Utility.SqlHelper.AddWithValue(sqlCommand, "@W18", W18);
                            Utility.SqlHelper.AddWithValue(sqlCommand, "@W19", W19);
                            Utility.SqlHelper.AddWithValue(sqlCommand, "@W20", W20);
                            Utility.SqlHelper.AddWithValue(sqlCommand, "@W21", W21);
                            Utility.SqlHelper.AddWithValue(sqlCommand, "@W22", W22);
                            Utility.SqlHelper.AddWithValue(sqlCommand, "@W23", W23);
                            Utility.SqlHelper.AddWithValue(sqlCommand, "@W24", W24);
                            Utility.SqlHelper.AddWithValue(sqlCommand, "@W25", W25);
                            Utility.SqlHelper.AddWithValue(sqlCommand, "@ZENLAVOProductID", ZENLAVOProductID);
                            Utility.SqlHelper.AddWithValue(sqlCommand, "@AddtlCostPerWin", AddtlCostPerWin);
                            Utility.SqlHelper.AddWithValue(sqlCommand, "@LaborPC", SqlDbType.VarChar, LABORPC_SIZE, EvalSqlString(false, true, LaborPC));
                            Utility.SqlHelper.AddWithValue(sqlCommand, "@LaborSFPC", SqlDbType.VarChar, LABORSFPC_SIZE, EvalSqlString(false, true, LaborSFPC));
                            Utility.SqlHelper.AddWithValue(sqlCommand, "@LaborLFPC", SqlDbType.VarChar, LABORLFPC_SIZE, EvalSqlString(false, true, LaborLFPC));
                            Utility.SqlHelper.AddWithValue(sqlCommand, "@Unused", SqlDbType.Char, 1, EvalSqlString(false, true, Unused));

                            // The helper runs the insert and returns the new identity value in the
                            // Identity member of its response.
                            Utility.SqlResponse insertResponse = Utility.SqlHelper.ExecuteInsertWithIdentityWithErrorReporting(sqlCommand);

                            saveResponses.AddResult("Save", insertResponse);

                            //--Perform postsave operations like update the Identity primary key
                            if (!insertResponse.IsError) {
                                // Assigning the identity makes ExistsInDatabase true. Refresh then
                                // loads the stored row into both properties and cached fields, so
                                // a second Save on this object updates instead of inserting.
                                // Example: an identity of 117 becomes WindowTypeID 117, and the
                                // refresh selects row 117.
                                WindowTypeID = insertResponse.Identity;
                                Refresh();
                            }

                            //--Perform any postsave operations defined by the subclass of this class
                            PostSave(saveResponses, skipValidation);
                        }
                    }
                }
            } catch (Exception ex) {
                // The operation recorded for the exception is taken from ExistsInDatabase at catch
                // time. The exception is added under the same "Save" key used for statement
                // results, so callers read both kinds of failure from one place.
                LOG.Error(ex);
                if (saveResponses == null) saveResponses = new OperationResponseList(ExistsInDatabase ? ModelOperation.Update : ModelOperation.Insert, skipValidation, this);
                saveResponses.AddResult("Save", ex);
            }

            //--Return
            return saveResponses;
        }


        //--Uses a select query to reinitialize all values of this row from its row in the database
        public override bool Refresh() {
            // Selects this object's row by its current WindowTypeID and passes it to Init,
            // returning true only when a row was read. A missing row leaves every value untouched
            // and returns false, and so does an exception, which is logged instead of thrown.
            // Because Init assigns columns in order, an exception partway through leaves the
            // earlier columns reloaded and the later ones unchanged.
            bool refreshed = false;

            try {
                using (SqlCommand sqlCommand = Database.DbLogon.SqlCommand) {
                    // BASE_QUERY ends with a space so the WHERE clause can be appended directly.
                    // Its NOLOCK hint lets this read see data that other transactions have not
                    // committed.
                    sqlCommand.CommandText = BASE_QUERY + "WHERE [WindowTypeID]=@WindowTypeID";
                    Utility.SqlHelper.AddWithValue(sqlCommand, "@WindowTypeID", WindowTypeID);

                    using (SqlDataReader rs = sqlCommand.ExecuteReader()) {
                        // Only the first row is read, and the WHERE clause filters on the key
                        // column.
                        if (rs.Read()) {
                            Init(rs);
                            refreshed = true;
                        }
                    }
                }
            } catch (Exception ex) {
                // The failure is logged and reported only through the false result.
                LOG.Error(ex);
                refreshed = false;
            }

            return refreshed;
        }

        //--Returns a matching object or NULL
        public static UWindowType Get(int WindowTypeID) {
            // Returns a new object loaded from the row with the matching key. It returns null both
            // when no row exists and when an exception occurs, which is logged, so the return
            // value alone does not tell those two cases apart.
            UWindowType uwindowtype = null;

            try {
                using (SqlCommand sqlCommand = Database.DbLogon.SqlCommand) {
                    sqlCommand.CommandText = BASE_QUERY + "WHERE [WindowTypeID]=@WindowTypeID";
                    Utility.SqlHelper.AddWithValue(sqlCommand, "@WindowTypeID", WindowTypeID);

                    using (SqlDataReader rs = sqlCommand.ExecuteReader()) {
                        if (rs.Read()) {
                            // The reader constructor runs the default constructor, Init and
                            // AddOnInit(false), so the returned object has no pending differences.
                            uwindowtype = new UWindowType(rs);
                        }
                    }
                }
            } catch (Exception ex) {
                LOG.Error(ex);
                uwindowtype = null;
            }

            return uwindowtype;
        }

        //--Returns all rows whose primary key is in the given list
        public static List<UWindowType> Get(List<int> WindowTypeID) {
            // Loads one object for each row whose key is in the list, with the IN clause and its
            // parameters built by AddSqlInClause using the prefix @Param. There is no ORDER BY, so
            // rows come back in whatever order the server chooses, not in the order of the input
            // list.
            List<UWindowType> uwindowtypeList = new List<UWindowType>();

            try {
                using (SqlCommand sqlCommand = Database.DbLogon.SqlCommand) {
                    sqlCommand.CommandText = BASE_QUERY + "WHERE ";
                    Utility.SqlHelper.AddSqlInClause(sqlCommand, "@Param", "[WindowTypeID]", WindowTypeID);

                    using (SqlDataReader rs = sqlCommand.ExecuteReader()) {
                        while (rs.Read()) {
                            uwindowtypeList.Add(new UWindowType(rs));
                        }
                    }
                }
            } catch (Exception ex) {
                LOG.Error(ex);
                // On any exception the error is logged and an empty list is returned, which
                // discards any objects read before the failure.
                uwindowtypeList = new List<UWindowType>();
            }

            return uwindowtypeList;
        }

        //--Resets the values of all fields from the cached values last read from the database (or set by the constructor)
        public void ResetFromCached() {
            // Copies every cached field back into its property, discarding edits made since the
            // last load, constructor or successful refresh, so a following Save finds nothing to
            // update. This also undoes a Merge, which changes only properties. WindowTypeID and
            // the audit values are restored as well; after a successful Delete those caches are 0,
            // empty and null, so resetting leaves the object new.
            WindowTypeID = _windowTypeID;
            ZENLAVOProductCode = _zenlaVoProductCode;
            Manufacture = _manufacture;
            Supplier = _supplier;
            PrivateSupplier = _privateSupplier;
            Style = _style;
            PrivateStyle = _privateStyle;
            Multiplier = _multiplier;
            WindowSFCost = _windowSFCost;
            WindowLFCost = _windowLFCost;
            LaborCost = _laborCost;
            ZENLAVOLaborCostID = _zenlaVoLaborCostID;
            LaborSFCost = _laborSFCost;
            ZENLAVOLaborSFCostID = _zenlaVoLaborSFCostID;
            LaborLFCost = _laborLFCost;
            ZENLAVOLaborLFCostID = _zenlaVoLaborLFCostID;
            MinWidth = _minWidth;
            MinLength = _minLength;
            MaxWidth = _maxWidth;
            MaxLength = _maxLength;
            NoGrid = _noGrid;
            AddCosts = _addCosts;
            W1 = _w1;
            W2 = _w2;
            W3 = _w3;
            W4 = _w4;
            W5 = _w5;
            W6 = _w6;
            W7 = _w7;
            W8 = _w8;
            W9 = _w9;
            W10 = _w10;
            W11 = _w11;
            W12 = _w12;
            W13 = _w13;
            W14 = _w14;
            W15 = _w15;
            W16 = _w16;
            W17 = _w17;
            W18 = _w18;
            W19 = _w19;
            W20 = _w20;
            W21 = _w21;
            W22 = _w22;
            W23 = _w23;
            W24 = _w24;
            W25 = _w25;
            ZENLAVOProductID = _zenlaVoProductID;
            AddtlCostPerWin = _addtlCostPerWin;
            LaborPC = _laborPC;
            LaborSFPC = _laborSFPC;
            LaborLFPC = _laborLFPC;
            Unused = _unused;
            InsertedBy = _insertedBy;
            InsertedDateTime = _insertedDateTime;
            LastChangedBy = _lastChangedBy;
            LastChangedDateTime = _lastChangedDateTime;
        }

        //--Deletes a row from the database by its primary key fields
        public override OperationResponseList Delete(bool skipValidation = false) {
            // Validates unless skipped, then removes the row by its key alone. Unlike the UPDATE,
            // there is no LastChangedDateTime condition, so a row changed by someone else since it
            // was loaded is still deleted. Exceptions are logged and added to the returned list
            // under "Delete".
            OperationResponseList deleteResponses = new OperationResponseList(ModelOperation.Delete, skipValidation, this);
            Validation.IDataValidator dataValidator = null;


            try {
                using (SqlCommand sqlCommand = Database.DbLogon.SqlCommand) {
                    //--Validate
                    if (!skipValidation) {
                        dataValidator = GetDataValidator();
                        deleteResponses.Validation = dataValidator.Validate(ModelOperation.Delete);
                    }

                    // If validation reported an error, no statement is sent and PostDelete is not
                    // called.
                    if (!deleteResponses.IsError) {
                        // On an object whose key is 0 the statement still runs, with 0 as the key
                        // value.
                        sqlCommand.CommandText = "DELETE FROM [dbo].[UWindowType] WHERE [WindowTypeID]=@WindowTypeID";
                        Utility.SqlHelper.AddWithValue(sqlCommand, "@WindowTypeID", WindowTypeID);

                        Utility.SqlResponse sqlDeleteResponse = Utility.SqlHelper.ExecuteDeleteWithErrorReporting(sqlCommand);

                        // PostDelete runs next, whether or not the statement reported an error, so
                        // subclass hooks must check the response themselves.
                        deleteResponses.AddResult("Delete", sqlDeleteResponse);

                        //--Perform any postdelete operations defined by the subclass of this class
                        PostDelete(deleteResponses);

                        //--Set state members to new
                        if (!sqlDeleteResponse.IsError) {
                            // Only the key and the audit values are reset, in both property and
                            // cache, so ExistsInDatabase becomes false while the data columns keep
                            // their values. A later Save therefore inserts them as a new row.
                            // Example: deleting row 42 and then calling Save recreates the same
                            // data under a new identity.
                            WindowTypeID = _windowTypeID = 0;
                            InsertedBy = _insertedBy = ""; InsertedDateTime = _insertedDateTime = null;
                            LastChangedBy = _lastChangedBy = ""; LastChangedDateTime = _lastChangedDateTime = null;
                        }
                    }
                }
            } catch (Exception ex) {
                LOG.Error(ex);
                deleteResponses.AddResult("Delete", ex);
            }

            //--Return
            return deleteResponses;
        }

        /// <summary>
        /// Returns the fixed table name rather than any column value, so every instance prints the
        /// same text.
        /// </summary>
        public override string ToString() => "UWindowType";
        /// <summary>
        /// Equality depends only on WindowTypeID. Two separate loads of row 42 are equal even if
        /// their other values differ, and every unsaved object with key 0 equals every other one.
        /// Instances of subclasses also pass the is check. Because Save and Delete change the key,
        /// an object's equality changes with them.
        /// </summary>
        public override bool Equals(object obj) => obj != null && obj is UWindowType && ((UWindowType)obj).WindowTypeID == WindowTypeID;
        /// <summary>
        /// The hash is the key's hash, which keeps it consistent with Equals. It changes whenever
        /// an insert assigns a key or a delete resets it to 0, so an object placed in a hash-based
        /// collection before saving is filed under its old hash.
        /// </summary>
        public override int GetHashCode() => WindowTypeID.GetHashCode();
    }
}
