/*
 * Maps one row of the XDPTCAP table to an object that loads, inserts, updates and deletes itself.
 * Each row holds a depot name and a material type, plus seven numbered slots each of limits,
 * quantities, crew counts and crew totals. Rows are read through BASE_QUERY and copied by column
 * position into both the public properties and a private set of cached fields; the cached set is
 * the last state known to match the database. Save compares the two sets so an update writes only
 * changed columns, guards the row by its LastChangedDateTime, and calls Refresh after a successful
 * write to realign both sets. Static Get overloads load records by key, key list, depot or depot
 * and material, and CreateDepotCapacities adds a record for each material type a depot lacks.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Text;
using Zenlavo.Database;
using Zenlavo.Model;
using Zenlavo.Model.Validation;
using Zenlavo.Model.Flags;
using Zenlavo.Utility;
using NLog;

namespace Zenlavo.Model.Common
{
    /// <summary>
    /// Derives from AbstractModel, whose PreSave, PostSave, PostDelete, GetDataValidator, AddOnInit
    /// and EvalSqlString members this class calls, and takes every SqlCommand from
    /// DbLogon.SqlCommand. Each instance stands for at most one row, identified by DepCapID, where
    /// 0 means the object has not been inserted or its row was deleted.
    /// </summary>
    public class XDPTCAP : AbstractModel
    {
        /// <summary>
        /// One logger shared by all instances. Every catch block in this class writes the exception
        /// here and then turns the failure into a return value (a response entry, false, null, a
        /// list or a null tuple) instead of rethrowing.
        /// </summary>
        private static readonly Logger LOG = LogManager.GetLogger(typeof(XDPTCAP).FullName);

        #region Public Static Constants
        /// <summary>
        /// Table name, also returned by DefaultFriendlyName and ToString and passed as the target
        /// when CreateDepotCapacities builds its response list.
        /// </summary>
        public static readonly String TABLE = "XDPTCAP";
        /// <summary>
        /// Column name constants. The SQL text in this class spells the same names out directly
        /// rather than building it from these, so renaming a column means changing both the
        /// constant and every statement.
        /// </summary>
        public static readonly String CN_DepCapID = "DepCapID";
        public static readonly String CN_DepotName = "DepotName";
        public static readonly String CN_MaterialType = "MaterialType";
        public static readonly String CN_DailyLimit1 = "DailyLimit1";
        public static readonly String CN_DailyLimit2 = "DailyLimit2";
        public static readonly String CN_DailyLimit3 = "DailyLimit3";
        public static readonly String CN_DailyLimit4 = "DailyLimit4";
        public static readonly String CN_DailyLimit5 = "DailyLimit5";
        public static readonly String CN_DailyLimit6 = "DailyLimit6";
        public static readonly String CN_DailyLimit7 = "DailyLimit7";
        public static readonly String CN_DailyQty1 = "DailyQty1";
        public static readonly String CN_DailyQty2 = "DailyQty2";
        public static readonly String CN_DailyQty3 = "DailyQty3";
        public static readonly String CN_DailyQty4 = "DailyQty4";
        public static readonly String CN_DailyQty5 = "DailyQty5";
        public static readonly String CN_DailyQty6 = "DailyQty6";
        public static readonly String CN_DailyQty7 = "DailyQty7";
        public static readonly String CN_DailyCrews1 = "DailyCrews1";
        public static readonly String CN_DailyCrews2 = "DailyCrews2";
        public static readonly String CN_DailyCrews3 = "DailyCrews3";
        public static readonly String CN_DailyCrews4 = "DailyCrews4";
        public static readonly String CN_DailyCrews5 = "DailyCrews5";
        public static readonly String CN_DailyCrews6 = "DailyCrews6";
        public static readonly String CN_DailyCrews7 = "DailyCrews7";
        public static readonly String CN_TotalCrews1 = "TotalCrews1";
        public static readonly String CN_TotalCrews2 = "TotalCrews2";
        public static readonly String CN_TotalCrews3 = "TotalCrews3";
        public static readonly String CN_TotalCrews4 = "TotalCrews4";
        public static readonly String CN_TotalCrews5 = "TotalCrews5";
        public static readonly String CN_TotalCrews6 = "TotalCrews6";
        public static readonly String CN_TotalCrews7 = "TotalCrews7";
        public static readonly String CN_Unused = "Unused";
        public static readonly String CN_InsertedBy = "InsertedBy";
        public static readonly String CN_InsertedDateTime = "InsertedDateTime";
        public static readonly String CN_LastChangedBy = "LastChangedBy";
        public static readonly String CN_LastChangedDateTime = "LastChangedDateTime";
        /// <summary>
        /// Maximum length passed for the Unused parameter in both the insert and the update,
        /// matching the varchar(19) column.
        /// </summary>
        public static readonly int UNUSED_SIZE = 19;
        public static readonly int INSERTEDBY_SIZE = 100;
        public static readonly int LASTCHANGEDBY_SIZE = 100;

        /// <summary>
        /// Shared SELECT used by Refresh and every Get overload. The column order here fixes the
        /// ordinals Init reads, DepCapID at 0 through LastChangedDateTime at 35, so adding,
        /// removing or moving a column means renumbering Init. It ends with a space so callers can
        /// append WHERE directly, and WITH(NOLOCK) lets reads proceed without waiting on locks, at
        /// the cost of possibly seeing uncommitted rows.
        /// </summary>
        internal static String BASE_QUERY = "SELECT "
           + "[XDPTCAP].[DepCapID],[XDPTCAP].[DepotName],[XDPTCAP].[MaterialType],"
           + "[XDPTCAP].[DailyLimit1],[XDPTCAP].[DailyLimit2],[XDPTCAP].[DailyLimit3],[XDPTCAP].[DailyLimit4],[XDPTCAP].[DailyLimit5],"
           + "[XDPTCAP].[DailyLimit6],[XDPTCAP].[DailyLimit7],[XDPTCAP].[DailyQty1],[XDPTCAP].[DailyQty2],[XDPTCAP].[DailyQty3],"
           + "[XDPTCAP].[DailyQty4],[XDPTCAP].[DailyQty5],[XDPTCAP].[DailyQty6],[XDPTCAP].[DailyQty7],[XDPTCAP].[DailyCrews1],"
           + "[XDPTCAP].[DailyCrews2],[XDPTCAP].[DailyCrews3],[XDPTCAP].[DailyCrews4],[XDPTCAP].[DailyCrews5],[XDPTCAP].[DailyCrews6],"
           + "[XDPTCAP].[DailyCrews7],[XDPTCAP].[TotalCrews1],[XDPTCAP].[TotalCrews2],[XDPTCAP].[TotalCrews3],"
           + "[XDPTCAP].[TotalCrews4],[XDPTCAP].[TotalCrews5],[XDPTCAP].[TotalCrews6],[XDPTCAP].[TotalCrews7],[XDPTCAP].[Unused],"
           + "[XDPTCAP].[InsertedBy],[XDPTCAP].[InsertedDateTime],[XDPTCAP].[LastChangedBy],[XDPTCAP].[LastChangedDateTime] "
           + "FROM [dbo].[XDPTCAP] WITH(NOLOCK) ";
        #endregion

        #region Cached Values
        /// <summary>
        /// Cached copies of each column as last read from or written to the database. Init, the
        /// constructors and Delete keep them equal to the properties; Save's update path compares
        /// each property to its cached twin to decide which columns to write, and ResetFromCached
        /// copies them back into the properties.
        /// </summary>
        private int _depCapID;
        private String _depotName;
        private String _materialType;
        private double _dailyLimit1;
        private double _dailyLimit2;
        private double _dailyLimit3;
        private double _dailyLimit4;
        private double _dailyLimit5;
        private double _dailyLimit6;
        private double _dailyLimit7;
        private double _dailyQty1;
        private double _dailyQty2;
        private double _dailyQty3;
        private double _dailyQty4;
        private double _dailyQty5;
        private double _dailyQty6;
        private double _dailyQty7;
        private int _dailyCrews1;
        private int _dailyCrews2;
        private int _dailyCrews3;
        private int _dailyCrews4;
        private int _dailyCrews5;
        private int _dailyCrews6;
        private int _dailyCrews7;
        private int _totalCrews1;
        private int _totalCrews2;
        private int _totalCrews3;
        private int _totalCrews4;
        private int _totalCrews5;
        private int _totalCrews6;
        private int _totalCrews7;
        private String _unused;
        private String _insertedBy;
        /// <summary>
        /// Nullable because the column may hold NULL; Init reads both timestamps through
        /// SqlHelper.GetNullableDate.
        /// </summary>
        private DateTime? _insertedDateTime;
        private String _lastChangedBy;
        /// <summary>
        /// The LastChangedDateTime property, seeded together with this field on every load, is the
        /// concurrency value Save puts in its WHERE clause, so the update only matches while the
        /// stored timestamp still equals it.
        /// </summary>
        private DateTime? _lastChangedDateTime;
        #endregion

        #region Public Bean Properties

        /// <summary>
        /// Primary Key of this bean's database table.  This value will only be populated for existing records.
        /// </summary>
        public int DepCapID { get; internal set; }

        /// <summary>
        /// DepotName not null char(30)
        /// </summary>
        public String DepotName { get; set; }

        /// <summary>
        /// MaterialType not null char(30)
        /// </summary>
        public String MaterialType { get; set; }

        /// <summary>
        /// DailyLimit1 not null numeric(9,2)
        /// </summary>
        public double DailyLimit1 { get; set; }
        /// <summary>
        /// DailyLimit2 not null numeric(9,2)
        /// </summary>
        public double DailyLimit2 { get; set; }
        /// <summary>
        /// DailyLimit3 not null numeric(9,2)
        /// </summary>
        public double DailyLimit3 { get; set; }
        /// <summary>
        /// DailyLimit4 not null numeric(9,2)
        /// </summary>
        public double DailyLimit4 { get; set; }
        /// <summary>
        /// DailyLimit5 not null numeric(9,2)
        /// </summary>
        public double DailyLimit5 { get; set; }
        /// <summary>
        /// DailyLimit6 not null numeric(9,2)
        /// </summary>
        public double DailyLimit6 { get; set; }
        /// <summary>
        /// DailyLimit7 not null numeric(9,2)
        /// </summary>
        public double DailyLimit7 { get; set; }

        /// <summary>
        /// DailyQty1 not null numeric(9,2)
        /// </summary>
        public double DailyQty1 { get; set; }
        /// <summary>
        /// DailyQty2 not null numeric(9,2)
        /// </summary>
        public double DailyQty2 { get; set; }
        /// <summary>
        /// DailyQty3 not null numeric(9,2)
        /// </summary>
        public double DailyQty3 { get; set; }
        /// <summary>
        /// DailyQty4 not null numeric(9,2)
        /// </summary>
        public double DailyQty4 { get; set; }
        /// <summary>
        /// DailyQty5 not null numeric(9,2)
        /// </summary>
        public double DailyQty5 { get; set; }
        /// <summary>
        /// DailyQty6 not null numeric(9,2)
        /// </summary>
        public double DailyQty6 { get; set; }
        /// <summary>
        /// DailyQty7 not null numeric(9,2)
        /// </summary>
        public double DailyQty7 { get; set; }

        /// <summary>
        /// DailyCrews1 not null numeric(9,0)
        /// </summary>
        public int DailyCrews1 { get; set; }
        /// <summary>
        /// DailyCrews2 not null numeric(9,0)
        /// </summary>
        public int DailyCrews2 { get; set; }
        /// <summary>
        /// DailyCrews3 not null numeric(9,0)
        /// </summary>
        public int DailyCrews3 { get; set; }
        /// <summary>
        /// DailyCrews4 not null numeric(9,0)
        /// </summary>
        public int DailyCrews4 { get; set; }
        /// <summary>
        /// DailyCrews5 not null numeric(9,0)
        /// </summary>
        public int DailyCrews5 { get; set; }
        /// <summary>
        /// DailyCrews6 not null numeric(9,0)
        /// </summary>
        public int DailyCrews6 { get; set; }
        /// <summary>
        /// DailyCrews7 not null numeric(9,0)
        /// </summary>
        public int DailyCrews7 { get; set; }

        /// <summary>
        /// TotalCrews1 not null numeric(9,0)
        /// </summary>
        public int TotalCrews1 { get; set; }
        /// <summary>
        /// TotalCrews2 not null numeric(9,0)
        /// </summary>
        public int TotalCrews2 { get; set; }
        /// <summary>
        /// TotalCrews3 not null numeric(9,0)
        /// </summary>
        public int TotalCrews3 { get; set; }
        /// <summary>
        /// TotalCrews4 not null numeric(9,0)
        /// </summary>
        public int TotalCrews4 { get; set; }
        /// <summary>
        /// TotalCrews5 not null numeric(9,0)
        /// </summary>
        public int TotalCrews5 { get; set; }
        /// <summary>
        /// TotalCrews6 not null numeric(9,0)
        /// </summary>
        public int TotalCrews6 { get; set; }
        /// <summary>
        /// TotalCrews7 not null numeric(9,0)
        /// </summary>
        public int TotalCrews7 { get; set; }

        /// <summary>
        /// Unused not null varchar(19)
        /// </summary>
        public String Unused { get; set; }

        /// <summary>
        /// Exactly how the record was inserted.  Will be read only value when sent to client.
        /// </summary>
        public String InsertedBy { get; internal set; }
        /// <summary>
        /// When this record was inserted.  Will be read only value when sent to client.
        /// </summary>
        public DateTime? InsertedDateTime { get; internal set; }
        /// <summary>
        /// Exactly how the record was last changed.  Will be read only value when sent to client.
        /// </summary>
        public String LastChangedBy { get; internal set; }
        /// <summary>
        /// When this record was last changed.  Will be read only value when sent to client.
        /// </summary>
        public DateTime? LastChangedDateTime { get; internal set; }
        #endregion

        #region ISimpleModel Members
        /// <summary>
        /// Indicates if this bean has values loaded from an existing database table
        /// record, or if this represents a new record which has not yet been
        /// inserted into the database.
        /// </summary>
        public override bool ExistsInDatabase
        {
            get
            {
                // The key is the identity value returned on insert, so 0 marks an object that has
                // never been inserted or whose row was deleted. Delete resets it to 0 for this
                // reason, and Save uses this test to choose between UPDATE and INSERT.
                return DepCapID != 0;
            }
        }
        /// <summary>
        /// Exact opposite of the ExistsInDatabase property.
        /// </summary>
        public override Boolean IsInsert
        {
            get
            {
                // Save takes the insert branch exactly when this is true.
                return !ExistsInDatabase;
            }
        }

        /// <summary>
        /// Describes what makes this object identifiable by a user (e.g. market
        /// code, property number, etc)
        /// </summary>
        public override String DefaultFriendlyIdentity
        {
            get
            {
                // An unsaved record reports "0" here.
                return DepCapID.ToString();
            }
        }
        /// <summary>
        /// Reports the table name for every instance, unlike the identity above, which varies per
        /// row.
        /// </summary>
        public override String DefaultFriendlyName
        {
            get
            {
                return TABLE;
            }
        }
        #endregion

        #region Beans Methods

        /// <summary>
        /// Returns a new seven-element array on each call, slot 1 at index 0. Writing into the
        /// array does not change this object, so pass it back through SetDailyLimits to apply
        /// edits.
        /// </summary>
        public double[] GetDailyLimits()
        {
            return new Double[]
            {
                DailyLimit1,DailyLimit2,DailyLimit3,DailyLimit4,DailyLimit5,DailyLimit6,DailyLimit7
            };
        }
        /// <summary>
        /// Index 0 to 6 map to slots 1 to 7. Elements past index 6 are ignored, while an array
        /// shorter than seven throws IndexOutOfRangeException partway through, after the earlier
        /// slots have already been assigned; for example a four-element array sets DailyLimit1 to
        /// DailyLimit4 and then throws on index 4.
        /// </summary>
        public void SetDailyLimits(double[] inDailyLimits)
        {
            if (inDailyLimits != null)
            {
                DailyLimit1 = inDailyLimits[0];
                DailyLimit2 = inDailyLimits[1];
                DailyLimit3 = inDailyLimits[2];
                DailyLimit4 = inDailyLimits[3];
                DailyLimit5 = inDailyLimits[4];
                DailyLimit6 = inDailyLimits[5];
                DailyLimit7 = inDailyLimits[6];
            }
            else
            {
                // A null array clears every slot to zero instead of leaving the old values, so the
                // next Save treats any previously nonzero slot as changed.
                DailyLimit1 = DailyLimit2 = DailyLimit3 = DailyLimit4 = DailyLimit5 = DailyLimit6 = DailyLimit7 = 0;
            }
        }
        /// <summary>
        /// Same shape as GetDailyLimits: a fresh copy of the seven quantity slots, slot 1 at index
        /// 0.
        /// </summary>
        public double[] GetDailyQty()
        {
            return new Double[]
            {
                DailyQty1,DailyQty2,DailyQty3,DailyQty4,DailyQty5,DailyQty6,DailyQty7
            };
        }
        /// <summary>
        /// Same rules as SetDailyLimits: at least seven elements are needed, only the first seven
        /// are read, and null zeroes all seven quantity slots.
        /// </summary>
        public void SetDailyQty(double[] inDailyQty)
        {
            if (inDailyQty != null)
            {
                DailyQty1 = inDailyQty[0];
                DailyQty2= inDailyQty[1];
                DailyQty3 = inDailyQty[2];
                DailyQty4 = inDailyQty[3];
                DailyQty5 = inDailyQty[4];
                DailyQty6 = inDailyQty[5];
                DailyQty7 = inDailyQty[6];
            }
            else
            {
                DailyQty1 = DailyQty2 = DailyQty3 = DailyQty4 = DailyQty5 = DailyQty6 = DailyQty7 = 0;
            }
        }

        /// <summary>
        /// Fresh seven-element copy of the crew counts; edits to it reach the object only through
        /// SetDailyCrews.
        /// </summary>
        public int[] GetDailyCrews()
        {
            return new int[]
            {
                DailyCrews1,DailyCrews2,DailyCrews3,DailyCrews4,DailyCrews5,DailyCrews6,DailyCrews7
            };
        }
        /// <summary>
        /// Index i sets DailyCrews(i+1). A short array fails with IndexOutOfRangeException after
        /// setting the earlier slots, and null resets all seven to 0.
        /// </summary>
        public void SetDailyCrews(int[] inDailyCrews)
        {
            if (inDailyCrews != null)
            {
                DailyCrews1 = inDailyCrews[0];
                DailyCrews2 = inDailyCrews[1];
                DailyCrews3 = inDailyCrews[2];
                DailyCrews4 = inDailyCrews[3];
                DailyCrews5 = inDailyCrews[4];
                DailyCrews6 = inDailyCrews[5];
                DailyCrews7 = inDailyCrews[6];
            }
            else
            {
                DailyCrews1 = DailyCrews2 = DailyCrews3 = DailyCrews4 = DailyCrews5 = DailyCrews6 = DailyCrews7 = 0;
            }
        }

        /// <summary>
        /// Fresh seven-element copy of the crew totals, slot 1 at index 0.
        /// </summary>
        public int[] GetTotalCrews()
        {
            return new int[]
            {
                TotalCrews1,TotalCrews2,TotalCrews3,TotalCrews4,TotalCrews5,TotalCrews6,TotalCrews7
            };
        }
        /// <summary>
        /// Index i sets TotalCrews(i+1). Only the first seven elements are read, a shorter array
        /// throws after partial assignment, and null resets all seven to 0.
        /// </summary>
        public void SetTotalCrews(int[] inTotalCrews)
        {
            if (inTotalCrews != null)
            {
                TotalCrews1 = inTotalCrews[0];
                TotalCrews2 = inTotalCrews[1];
                TotalCrews3 = inTotalCrews[2];
                TotalCrews4 = inTotalCrews[3];
                TotalCrews5 = inTotalCrews[4];
                TotalCrews6 = inTotalCrews[5];
                TotalCrews7 = inTotalCrews[6];
            }
            else
            {
                TotalCrews1 = TotalCrews2 = TotalCrews3 = TotalCrews4 = TotalCrews5 = TotalCrews6 = TotalCrews7 = 0;
            }
        }
        #endregion

        #region Constructor
        /// <summary>
        /// Default no arg constructor
        /// </summary>
        public XDPTCAP() : base()
        {
            // Every property and its cached twin start equal, so the update path would find
            // nothing to write. The object is still treated as new because DepCapID is 0. Strings
            // start as empty strings rather than null.
            _depCapID = DepCapID = default(int);
            _depotName = DepotName = "";
            _materialType = MaterialType = "";
            _dailyLimit1 = DailyLimit1 = default(double);
            _dailyLimit2 = DailyLimit2 = default(double);
            _dailyLimit3 = DailyLimit3 = default(double);
            _dailyLimit4 = DailyLimit4 = default(double);
            _dailyLimit5 = DailyLimit5 = default(double);
            _dailyLimit6 = DailyLimit6 = default(double);
            _dailyLimit7 = DailyLimit7 = default(double);
            _dailyQty1 = DailyQty1 = default(double);
            _dailyQty2 = DailyQty2 = default(double);
            _dailyQty3 = DailyQty3 = default(double);
            _dailyQty4 = DailyQty4 = default(double);
            _dailyQty5 = DailyQty5 = default(double);
            _dailyQty6 = DailyQty6 = default(double);
            _dailyQty7 = DailyQty7 = default(double);
            _dailyCrews1 = DailyCrews1 = default(int);
            _dailyCrews2 = DailyCrews2 = default(int);
            _dailyCrews3 = DailyCrews3 = default(int);
            _dailyCrews4 = DailyCrews4 = default(int);
            _dailyCrews5 = DailyCrews5 = default(int);
            _dailyCrews6 = DailyCrews6 = default(int);
            _dailyCrews7 = DailyCrews7 = default(int);
            _totalCrews1 = TotalCrews1 = default(int);
            _totalCrews2 = TotalCrews2 = default(int);
            _totalCrews3 = TotalCrews3 = default(int);
            _totalCrews4 = TotalCrews4 = default(int);
            _totalCrews5 = TotalCrews5 = default(int);
            _totalCrews6 = TotalCrews6 = default(int);
            _totalCrews7 = TotalCrews7 = default(int);
            _unused = Unused = "";
            _insertedBy = InsertedBy = "";
            // Audit timestamps start null; a new object only gets them from the database when
            // Refresh runs after a successful insert.
            _insertedDateTime = InsertedDateTime = default(DateTime?);
            _lastChangedBy = LastChangedBy = "";
            _lastChangedDateTime = LastChangedDateTime = default(DateTime?);
            // Called with true only from this no-argument constructor; the other constructors and
            // Merge call it again with false after copying their values.
            AddOnInit(true);
        }

        /// <summary>
        /// Copy constructor.  Creates an instance initialized with value copied from the passed in XDPTCAP, optionally clearing the primary key.
        /// </summary>
        /// <param name="xDPTCAP">The XDPTCAP object to be copied.</param>
        /// <param name="clearPrimaryKey">true to clear the primary key of the newly constructed instance, false otherwise.</param>
        public XDPTCAP(XDPTCAP xDPTCAP, Boolean clearPrimaryKey = true) : this()
        {
            // A null source leaves the defaults from this() in place and skips the
            // AddOnInit(false) call, so only the AddOnInit(true) from the no-argument constructor
            // has run.
            if (xDPTCAP != null)
            {
                // By default the key stays 0, so saving the copy inserts a new row. Passing false
                // keeps the key and makes the copy an existing record; because its cached fields
                // are set to the same values as its properties, saving it unchanged sends no
                // UPDATE.
                if (!clearPrimaryKey)
                    DepCapID = _depCapID = xDPTCAP.DepCapID;
                DepotName = _depotName = xDPTCAP.DepotName;
                MaterialType = _materialType = xDPTCAP.MaterialType;
                DailyLimit1 = _dailyLimit1 = xDPTCAP.DailyLimit1;
                DailyLimit2 = _dailyLimit2 = xDPTCAP.DailyLimit2;
                DailyLimit3 = _dailyLimit3 = xDPTCAP.DailyLimit3;
                DailyLimit4 = _dailyLimit4 = xDPTCAP.DailyLimit4;
                DailyLimit5 = _dailyLimit5 = xDPTCAP.DailyLimit5;
                DailyLimit6 = _dailyLimit6 = xDPTCAP.DailyLimit6;
                DailyLimit7 = _dailyLimit7 = xDPTCAP.DailyLimit7;
                DailyQty1 = _dailyQty1 = xDPTCAP.DailyQty1;
                DailyQty2 = _dailyQty2 = xDPTCAP.DailyQty2;
                DailyQty3 = _dailyQty3 = xDPTCAP.DailyQty3;
                DailyQty4 = _dailyQty4 = xDPTCAP.DailyQty4;
                DailyQty5 = _dailyQty5 = xDPTCAP.DailyQty5;
                DailyQty6 = _dailyQty6 = xDPTCAP.DailyQty6;
                DailyQty7 = _dailyQty7 = xDPTCAP.DailyQty7;
                DailyCrews1 = _dailyCrews1 = xDPTCAP.DailyCrews1;
                DailyCrews2 = _dailyCrews2 = xDPTCAP.DailyCrews2;
                DailyCrews3 = _dailyCrews3 = xDPTCAP.DailyCrews3;
                DailyCrews4 = _dailyCrews4 = xDPTCAP.DailyCrews4;
                DailyCrews5 = _dailyCrews5 = xDPTCAP.DailyCrews5;
                DailyCrews6 = _dailyCrews6 = xDPTCAP.DailyCrews6;
                DailyCrews7 = _dailyCrews7 = xDPTCAP.DailyCrews7;
                TotalCrews1 = _totalCrews1 = xDPTCAP.TotalCrews1;
                TotalCrews2 = _totalCrews2 = xDPTCAP.TotalCrews2;
                TotalCrews3 = _totalCrews3 = xDPTCAP.TotalCrews3;
                TotalCrews4 = _totalCrews4 = xDPTCAP.TotalCrews4;
                TotalCrews5 = _totalCrews5 = xDPTCAP.TotalCrews5;
                TotalCrews6 = _totalCrews6 = xDPTCAP.TotalCrews6;
                TotalCrews7 = _totalCrews7 = xDPTCAP.TotalCrews7;
                Unused = _unused = xDPTCAP.Unused;
                // Audit fields are copied too, including LastChangedDateTime, so a copy that keeps
                // its key carries the source's concurrency value into its own updates.
                InsertedBy = _insertedBy = xDPTCAP.InsertedBy;
                InsertedDateTime = _insertedDateTime = xDPTCAP.InsertedDateTime;
                LastChangedBy = _lastChangedBy = xDPTCAP.LastChangedBy;
                LastChangedDateTime = _lastChangedDateTime = xDPTCAP.LastChangedDateTime;
                AddOnInit(false);
            }
        }

        /// <summary>
        /// Constructor used when initializing from an SqlDataReader object.  There will be no need to call Refresh() after construction.
        /// </summary>
        /// <param name="rs">SqlDataReader which was created with the BASE_QUERY field in this class</param>
        internal XDPTCAP(SqlDataReader rs) : this()
        {
            // Init fills properties and cached fields from the current row, so the object starts
            // as an unchanged existing record. The reader must already be positioned on a row by
            // Read().
            Init(rs);
            AddOnInit(false);
        }

        /// <summary>
        /// Initializes all fields to corresponding column index positions in select statement
        /// </summary>
        /// <param name="rs">SqlDataReader which was created with the BASE_QUERY field in this class</param>
        private void Init(SqlDataReader rs)
        {
            // Ordinals follow BASE_QUERY's column order. A reader built from any other select list
            // would put values in the wrong fields or fail the typed getter calls.
            DepCapID = _depCapID = rs.GetInt32(0);
            // Both sides of each assignment get the same value, which is what lets Save detect
            // later edits by comparing them.
            DepotName = _depotName = Utilities.EvalStringIgnoreTab(rs.GetString(1));
            MaterialType = _materialType = Utilities.EvalStringIgnoreTab(rs.GetString(2));
            // Ordinals 3 to 9 are the limits, 10 to 16 the quantities, 17 to 23 the crew counts
            // and 24 to 30 the crew totals; for example DailyQty1 is ordinal 10 and TotalCrews7 is
            // ordinal 30.
            DailyLimit1 = _dailyLimit1 = rs.GetDouble(3);
            DailyLimit2 = _dailyLimit2 = rs.GetDouble(4);
            DailyLimit3 = _dailyLimit3 = rs.GetDouble(5);
            DailyLimit4 = _dailyLimit4 = rs.GetDouble(6);
            DailyLimit5 = _dailyLimit5 = rs.GetDouble(7);
            DailyLimit6 = _dailyLimit6 = rs.GetDouble(8);
            DailyLimit7 = _dailyLimit7 = rs.GetDouble(9);
            DailyQty1 = _dailyQty1 = rs.GetDouble(10);
            DailyQty2 = _dailyQty2 = rs.GetDouble(11);
            DailyQty3 = _dailyQty3 = rs.GetDouble(12);
            DailyQty4 = _dailyQty4 = rs.GetDouble(13);
            DailyQty5 = _dailyQty5 = rs.GetDouble(14);
            DailyQty6 = _dailyQty6 = rs.GetDouble(15);
            DailyQty7 = _dailyQty7 = rs.GetDouble(16);
            DailyCrews1 = _dailyCrews1 = rs.GetInt32(17);
            DailyCrews2 = _dailyCrews2 = rs.GetInt32(18);
            DailyCrews3 = _dailyCrews3 = rs.GetInt32(19);
            DailyCrews4 = _dailyCrews4 = rs.GetInt32(20);
            DailyCrews5 = _dailyCrews5 = rs.GetInt32(21);
            DailyCrews6 = _dailyCrews6 = rs.GetInt32(22);
            DailyCrews7 = _dailyCrews7 = rs.GetInt32(23);
            TotalCrews1 = _totalCrews1 = rs.GetInt32(24);
            TotalCrews2 = _totalCrews2 = rs.GetInt32(25);
            TotalCrews3 = _totalCrews3 = rs.GetInt32(26);
            TotalCrews4 = _totalCrews4 = rs.GetInt32(27);
            TotalCrews5 = _totalCrews5 = rs.GetInt32(28);
            TotalCrews6 = _totalCrews6 = rs.GetInt32(29);
            TotalCrews7 = _totalCrews7 = rs.GetInt32(30);
            // Ordinals 31 to 35 are Unused followed by the four audit columns.
            Unused = _unused = Utilities.EvalStringIgnoreTab(rs.GetString(31));
            InsertedBy = _insertedBy = Utilities.EvalStringIgnoreTab(rs.GetString(32));
            // The two timestamps may be NULL, so they go through SqlHelper.GetNullableDate instead
            // of GetDateTime, which throws on NULL.
            InsertedDateTime = _insertedDateTime = SqlHelper.GetNullableDate(rs, 33);
            LastChangedBy = _lastChangedBy = Utilities.EvalStringIgnoreTab(rs.GetString(34));
            LastChangedDateTime = _lastChangedDateTime = SqlHelper.GetNullableDate(rs, 35);
        }

        /// <summary>
        /// Merges all of the data from the passed in XDPTCAP object into the current object, not including the
        /// primary key field.
        /// </summary>
        /// <param name="xDPTCAP">The XDPTCAP object to copy from, must not be null.</param>
        public void Merge(XDPTCAP xDPTCAP)
        {
            // Only the public properties change; the cached fields keep their loaded values. After
            // merging into an existing record, Save therefore writes exactly the columns where the
            // merged value differs from what was last loaded; for example, if only DailyCrews3
            // differs, the UPDATE sets only [DailyCrews3].
            if (xDPTCAP != null)
            {
                DepotName = xDPTCAP.DepotName;
                MaterialType = xDPTCAP.MaterialType;
                DailyLimit1 = xDPTCAP.DailyLimit1;
                DailyLimit2 = xDPTCAP.DailyLimit2;
                DailyLimit3 = xDPTCAP.DailyLimit3;
                DailyLimit4 = xDPTCAP.DailyLimit4;
                DailyLimit5 = xDPTCAP.DailyLimit5;
                DailyLimit6 = xDPTCAP.DailyLimit6;
                DailyLimit7 = xDPTCAP.DailyLimit7;
                DailyQty1 = xDPTCAP.DailyQty1;
                DailyQty2 = xDPTCAP.DailyQty2;
                DailyQty3 = xDPTCAP.DailyQty3;
                DailyQty4 = xDPTCAP.DailyQty4;
                DailyQty5 = xDPTCAP.DailyQty5;
                DailyQty6 = xDPTCAP.DailyQty6;
                DailyQty7 = xDPTCAP.DailyQty7;
                DailyCrews1 = xDPTCAP.DailyCrews1;
                DailyCrews2 = xDPTCAP.DailyCrews2;
                DailyCrews3 = xDPTCAP.DailyCrews3;
                DailyCrews4 = xDPTCAP.DailyCrews4;
                DailyCrews5 = xDPTCAP.DailyCrews5;
                DailyCrews6 = xDPTCAP.DailyCrews6;
                DailyCrews7 = xDPTCAP.DailyCrews7;
                TotalCrews1 = xDPTCAP.TotalCrews1;
                TotalCrews2 = xDPTCAP.TotalCrews2;
                TotalCrews3 = xDPTCAP.TotalCrews3;
                TotalCrews4 = xDPTCAP.TotalCrews4;
                TotalCrews5 = xDPTCAP.TotalCrews5;
                TotalCrews6 = xDPTCAP.TotalCrews6;
                TotalCrews7 = xDPTCAP.TotalCrews7;
                Unused = xDPTCAP.Unused;
                // The audit values are copied through their internal setters, and
                // LastChangedDateTime is among them, so the WHERE clause of a following Save uses
                // the source object's timestamp rather than this object's.
                InsertedBy = xDPTCAP.InsertedBy;
                InsertedDateTime = xDPTCAP.InsertedDateTime;
                LastChangedBy = xDPTCAP.LastChangedBy;
                LastChangedDateTime = xDPTCAP.LastChangedDateTime;
            }
            // Runs even when the argument is null.
            AddOnInit(false);
        }
        #endregion

        #region ModelValidation
        /// <summary>
        /// Delegates responsibility for saving to internal private methods.  The save can either be an insert or an update.
        /// </summary>
        /// <param name="skipValidation">true to skip validation of this call, false otherwise</param>
        /// <returns>OperationResponseList</returns>
        public override OperationResponseList Save(Boolean skipValidation = false)
        {
            // Stays null until a branch creates it; the catch block below builds one if an
            // exception is thrown before that.
            OperationResponseList operationResponse = null;
            IDataValidator dataValidator = null;

            // Any exception from getting the command through executing SQL is caught below and
            // added to the response.
            try
            {
                // One command per Save. Parameters are added to it as the SQL text grows, and the
                // using block disposes it whichever branch runs.
                using (SqlCommand sqlCmd = DbLogon.SqlCommand)
                {
                    #region Update
                    // A nonzero DepCapID selects UPDATE, otherwise INSERT. Neither statement
                    // writes the key column.
                    if (ExistsInDatabase)
                    {
                        // The response records the Update operation and the skipValidation flag
                        // before any hook or validator runs.
                        operationResponse = new OperationResponseList(ModelOperation.Update, skipValidation, this);
                        // PreSave runs before validation, so the validator sees, and the change
                        // detection below compares, whatever values the object holds after
                        // PreSave.
                        PreSave(operationResponse, skipValidation);

                        #region Validation
                        // With skipValidation the validator is never created, and the write goes
                        // ahead unless the response already reports an error.
                        if (!skipValidation)
                        {
                            dataValidator = GetDataValidator();
                            operationResponse.Validation = dataValidator.Validate(ModelOperation.Update);
                        }
                        #endregion

                        // A failed validation skips both the SQL and PostSave; the response
                        // carries the validation result back to the caller.
                        if (!operationResponse.IsError)
                        {
                            // first is true until the first changed column is written. It
                            // suppresses the comma before the first SET item. Example: if only
                            // DailyQty2 and TotalCrews1 changed, the text becomes "SET
                            // [DailyQty2]=@DailyQty2,[TotalCrews1]=@TotalCrews1".
                            bool first = true;
                            // changes stays false when no column differs. In that case no
                            // statement runs at all, which also avoids sending an UPDATE whose SET
                            // list would be empty.
                            bool changes = false;
                            sqlCmd.CommandText = "UPDATE [dbo].[XDPTCAP] SET ";

                            // Each block below compares a property with its cached value and, when
                            // they differ, appends one assignment and adds its parameter. String
                            // != is ordinal and case-sensitive, so changing only the letter case
                            // of DepotName counts as a change.
                            if (DepotName != _depotName)
                            {
                                sqlCmd.CommandText += (!first ? "," : "") + "[DepotName]=@DepotName";
                                // The two string columns are sent with an explicit char(30) type
                                // and size; the numeric columns use the overload without a type.
                                SqlHelper.AddWithValue(sqlCmd, "@DepotName", SqlDbType.Char, 30, EvalSqlString(false, true, DepotName));
                                changes = true;
                                first = false;
                            }
                            if (MaterialType != _materialType)
                            {
                                sqlCmd.CommandText += (!first ? "," : "") + "[MaterialType]=@MaterialType";
                                SqlHelper.AddWithValue(sqlCmd, "@MaterialType", SqlDbType.Char, 30, EvalSqlString(false, true, MaterialType));
                                changes = true;
                                first = false;
                            }
                            // double comparison is exact: 10.0 against a cached 10.0 is no change,
                            // but a value computed as 0.1 + 0.2 differs from a loaded 0.3 and is
                            // written.
                            if (DailyLimit1 != _dailyLimit1)
                            {
                                sqlCmd.CommandText += (!first ? "," : "") + "[DailyLimit1]=@DailyLimit1";
                                SqlHelper.AddWithValue(sqlCmd, "@DailyLimit1", DailyLimit1);
                                changes = true;
                                first = false;
                            }
                            if (DailyLimit2 != _dailyLimit2)
                            {
                                sqlCmd.CommandText += (!first ? "," : "") + "[DailyLimit2]=@DailyLimit2";
                                SqlHelper.AddWithValue(sqlCmd, "@DailyLimit2", DailyLimit2);
                                changes = true;
                                first = false;
                            }
                            if (DailyLimit3 != _dailyLimit3)
                            {
                                sqlCmd.CommandText += (!first ? "," : "") + "[DailyLimit3]=@DailyLimit3";
                                SqlHelper.AddWithValue(sqlCmd, "@DailyLimit3", DailyLimit3);
                                changes = true;
                                first = false;
                            }
                            if (DailyLimit4 != _dailyLimit4)
                            {
                                sqlCmd.CommandText += (!first ? "," : "") + "[DailyLimit4]=@DailyLimit4";
                                SqlHelper.AddWithValue(sqlCmd, "@DailyLimit4", DailyLimit4);
                                changes = true;
                                first = false;
                            }
                            if (DailyLimit5 != _dailyLimit5)
                            {
                                sqlCmd.CommandText += (!first ? "," : "") + "[DailyLimit5]=@DailyLimit5";
                                SqlHelper.AddWithValue(sqlCmd, "@DailyLimit5", DailyLimit5);
                                changes = true;
                                first = false;
                            }
                            if (DailyLimit6 != _dailyLimit6)
                            {
                                sqlCmd.CommandText += (!first ? "," : "") + "[DailyLimit6]=@DailyLimit6";
                                SqlHelper.AddWithValue(sqlCmd, "@DailyLimit6", DailyLimit6);
                                changes = true;
                                first = false;
                            }
                            if (DailyLimit7 != _dailyLimit7)
                            {
                                sqlCmd.CommandText += (!first ? "," : "") + "[DailyLimit7]=@DailyLimit7";
                                SqlHelper.AddWithValue(sqlCmd, "@DailyLimit7", DailyLimit7);
                                changes = true;
                                first = false;
                            }
                            // The seven quantity slots follow the same pattern, in column order.
                            if (DailyQty1 != _dailyQty1)
                            {
                                sqlCmd.CommandText += (!first ? "," : "") + "[DailyQty1]=@DailyQty1";
                                SqlHelper.AddWithValue(sqlCmd, "@DailyQty1", DailyQty1);
                                changes = true;
                                first = false;
                            }
                            if (DailyQty2 != _dailyQty2)
                            {
                                sqlCmd.CommandText += (!first ? "," : "") + "[DailyQty2]=@DailyQty2";
                                SqlHelper.AddWithValue(sqlCmd, "@DailyQty2", DailyQty2);
                                changes = true;
                                first = false;
                            }
                            if (DailyQty3 != _dailyQty3)
                            {
                                sqlCmd.CommandText += (!first ? "," : "") + "[DailyQty3]=@DailyQty3";
                                SqlHelper.AddWithValue(sqlCmd, "@DailyQty3", DailyQty3);
                                changes = true;
                                first = false;
                            }
                            if (DailyQty4 != _dailyQty4)
                            {
                                sqlCmd.CommandText += (!first ? "," : "") + "[DailyQty4]=@DailyQty4";
                                SqlHelper.AddWithValue(sqlCmd, "@DailyQty4", DailyQty4);
                                changes = true;
                                first = false;
                            }
                            if (DailyQty5 != _dailyQty5)
                            {
                                sqlCmd.CommandText += (!first ? "," : "") + "[DailyQty5]=@DailyQty5";
                                SqlHelper.AddWithValue(sqlCmd, "@DailyQty5", DailyQty5);
                                changes = true;
                                first = false;
                            }
                            if (DailyQty6 != _dailyQty6)
                            {
                                sqlCmd.CommandText += (!first ? "," : "") + "[DailyQty6]=@DailyQty6";
                                SqlHelper.AddWithValue(sqlCmd, "@DailyQty6", DailyQty6);
                                changes = true;
                                first = false;
                            }
                            if (DailyQty7 != _dailyQty7)
                            {
                                sqlCmd.CommandText += (!first ? "," : "") + "[DailyQty7]=@DailyQty7";
                                SqlHelper.AddWithValue(sqlCmd, "@DailyQty7", DailyQty7);
                                changes = true;
                                first = false;
                            }
                            // Crew counts are int and compared exactly, one block per slot.
                            if (DailyCrews1 != _dailyCrews1)
                            {
                                sqlCmd.CommandText += (!first ? "," : "") + "[DailyCrews1]=@DailyCrews1";
                                SqlHelper.AddWithValue(sqlCmd, "@DailyCrews1", DailyCrews1);
                                changes = true;
                                first = false;
                            }
                            if (DailyCrews2 != _dailyCrews2)
                            {
                                sqlCmd.CommandText += (!first ? "," : "") + "[DailyCrews2]=@DailyCrews2";
                                SqlHelper.AddWithValue(sqlCmd, "@DailyCrews2", DailyCrews2);
                                changes = true;
                                first = false;
                            }
                            if (DailyCrews3 != _dailyCrews3)
                            {
                                sqlCmd.CommandText += (!first ? "," : "") + "[DailyCrews3]=@DailyCrews3";
                                SqlHelper.AddWithValue(sqlCmd, "@DailyCrews3", DailyCrews3);
                                changes = true;
                                first = false;
                            }
                            if (DailyCrews4 != _dailyCrews4)
                            {
                                sqlCmd.CommandText += (!first ? "," : "") + "[DailyCrews4]=@DailyCrews4";
                                SqlHelper.AddWithValue(sqlCmd, "@DailyCrews4", DailyCrews4);
                                changes = true;
                                first = false;
                            }
                            if (DailyCrews5 != _dailyCrews5)
                            {
                                sqlCmd.CommandText += (!first ? "," : "") + "[DailyCrews5]=@DailyCrews5";
                                SqlHelper.AddWithValue(sqlCmd, "@DailyCrews5", DailyCrews5);
                                changes = true;
                                first = false;
                            }
                            if (DailyCrews6 != _dailyCrews6)
                            {
                                sqlCmd.CommandText += (!first ? "," : "") + "[DailyCrews6]=@DailyCrews6";
                                SqlHelper.AddWithValue(sqlCmd, "@DailyCrews6", DailyCrews6);
                                changes = true;
                                first = false;
                            }
                            if (DailyCrews7 != _dailyCrews7)
                            {
                                sqlCmd.CommandText += (!first ? "," : "") + "[DailyCrews7]=@DailyCrews7";
                                SqlHelper.AddWithValue(sqlCmd, "@DailyCrews7", DailyCrews7);
                                changes = true;
                                first = false;
                            }
                            // Crew totals follow the same pattern.
                            if (TotalCrews1 != _totalCrews1)
                            {
                                sqlCmd.CommandText += (!first ? "," : "") + "[TotalCrews1]=@TotalCrews1";
                                SqlHelper.AddWithValue(sqlCmd, "@TotalCrews1", TotalCrews1);
                                changes = true;
                                first = false;
                            }
                            if (TotalCrews2 != _totalCrews2)
                            {
                                sqlCmd.CommandText += (!first ? "," : "") + "[TotalCrews2]=@TotalCrews2";
                                SqlHelper.AddWithValue(sqlCmd, "@TotalCrews2", TotalCrews2);
                                changes = true;
                                first = false;
                            }
                            if (TotalCrews3 != _totalCrews3)
                            {
                                sqlCmd.CommandText += (!first ? "," : "") + "[TotalCrews3]=@TotalCrews3";
                                SqlHelper.AddWithValue(sqlCmd, "@TotalCrews3", TotalCrews3);
                                changes = true;
                                first = false;
                            }
                            if (TotalCrews4 != _totalCrews4)
                            {
                                sqlCmd.CommandText += (!first ? "," : "") + "[TotalCrews4]=@TotalCrews4";
                                SqlHelper.AddWithValue(sqlCmd, "@TotalCrews4", TotalCrews4);
                                changes = true;
                                first = false;
                            }
                            if (TotalCrews5 != _totalCrews5)
                            {
                                sqlCmd.CommandText += (!first ? "," : "") + "[TotalCrews5]=@TotalCrews5";
                                SqlHelper.AddWithValue(sqlCmd, "@TotalCrews5", TotalCrews5);
                                changes = true;
                                first = false;
                            }
                            if (TotalCrews6 != _totalCrews6)
                            {
                                sqlCmd.CommandText += (!first ? "," : "") + "[TotalCrews6]=@TotalCrews6";
                                SqlHelper.AddWithValue(sqlCmd, "@TotalCrews6", TotalCrews6);
                                changes = true;
                                first = false;
                            }
                            if (TotalCrews7 != _totalCrews7)
                            {
                                sqlCmd.CommandText += (!first ? "," : "") + "[TotalCrews7]=@TotalCrews7";
                                SqlHelper.AddWithValue(sqlCmd, "@TotalCrews7", TotalCrews7);
                                changes = true;
                                first = false;
                            }
                            // Unused is sent as varchar limited to UNUSED_SIZE characters, after
                            // the same EvalSqlString call used for the other strings.
                            if (Unused != _unused)
                            {
                                sqlCmd.CommandText += (!first ? "," : "") + "[Unused]=@Unused";
                                SqlHelper.AddWithValue(sqlCmd, "@Unused", SqlDbType.VarChar, UNUSED_SIZE, EvalSqlString(false, true, Unused));
                                changes = true;
                                first = false;
                            }

                            // The key parameter is added whether or not anything changed; it only
                            // matters when the command executes below.
                            sqlCmd.CommandText += " WHERE [DepCapID]=@DepCapID ";
                            SqlHelper.AddWithValue(sqlCmd, "@DepCapID", DepCapID);

                            // SQL equality never matches NULL, so a record loaded with a null
                            // timestamp needs IS NULL to find its row. Either way, if the stored
                            // timestamp has moved since this object's value was set, the WHERE
                            // clause matches no row and the update does not take effect.
                            if (!LastChangedDateTime.HasValue)
                                sqlCmd.CommandText += "AND [LastChangedDateTime] IS NULL";
                            else
                            {
                                sqlCmd.CommandText += "AND [LastChangedDateTime]=@LastChangedDateTime";
                                SqlHelper.AddWithValue(sqlCmd, "@LastChangedDateTime", LastChangedDateTime.Value);
                            }

                            if (changes)
                            {
                                // The 1 passed here belongs with the timestamp check above, as the
                                // inline note says. The result, success or failure, is recorded in
                                // the response list under "Save".
                                SqlResponse sqlResponse = SqlHelper.ExecuteUpdateWithErrorReporting(sqlCmd, 1); //Enforce concurrency.
                                operationResponse.AddResult("Save", sqlResponse);
                                // Refresh reloads the row so the cached fields match the new
                                // values and LastChangedDateTime takes whatever the stored row now
                                // holds. Without it, the next Save would compare against the old
                                // cached values and resend these columns. Refresh's own return
                                // value is not checked.
                                if (!sqlResponse.IsError)
                                    Refresh();
                            }
                            // PostSave runs after a passing validation whether or not any column
                            // changed and whether or not the update succeeded.
                            PostSave(operationResponse, skipValidation);
                        }
                    }
                    #endregion
                    #region Insert
                    else
                    {
                        // The insert path repeats the update's opening steps: it creates the
                        // response, runs PreSave, then runs optional validation.
                        operationResponse = new OperationResponseList(ModelOperation.Insert, skipValidation, this);
                        PreSave(operationResponse, skipValidation);

                        #region Data Validation
                        if (!skipValidation)
                        {
                            dataValidator = GetDataValidator();
                            operationResponse.Validation = dataValidator.Validate(ModelOperation.Insert);
                        }
                        #endregion

                        // When validation fails, DepCapID stays 0 and PostSave is skipped.
                        if (!operationResponse.IsError)
                        {
                            // Every data column is written, changed or not. DepCapID and the four
                            // audit columns are left out of the column list, so whatever the
                            // database stores for them reaches this object only through the
                            // Refresh below.
                            sqlCmd.CommandText = "INSERT INTO [dbo].[XDPTCAP] ([DepotName],[MaterialType],[DailyLimit1],[DailyLimit2],[DailyLimit3],[DailyLimit4],[DailyLimit5],[DailyLimit6],[DailyLimit7],[DailyQty1],[DailyQty2],[DailyQty3],[DailyQty4],[DailyQty5],[DailyQty6],[DailyQty7],[DailyCrews1],[DailyCrews2],[DailyCrews3],[DailyCrews4],[DailyCrews5],[DailyCrews6],[DailyCrews7],[TotalCrews1],[TotalCrews2],[TotalCrews3],[TotalCrews4],[TotalCrews5],[TotalCrews6],[TotalCrews7],[Unused]) VALUES "
                                + "(@DepotName,@MaterialType,@DailyLimit1,@DailyLimit2,@DailyLimit3,@DailyLimit4,@DailyLimit5,@DailyLimit6,@DailyLimit7,@DailyQty1,@DailyQty2,@DailyQty3,@DailyQty4,@DailyQty5,@DailyQty6,@DailyQty7,@DailyCrews1,@DailyCrews2,@DailyCrews3,@DailyCrews4,@DailyCrews5,@DailyCrews6,@DailyCrews7,@TotalCrews1,@TotalCrews2,@TotalCrews3,@TotalCrews4,@TotalCrews5,@TotalCrews6,@TotalCrews7,@Unused)";
                            // Strings are sent as char(30) parameters after EvalSqlString, with
                            // the same flags the update uses.
                            SqlHelper.AddWithValue(sqlCmd, "@DepotName", SqlDbType.Char, 30, EvalSqlString(false, true, DepotName));
                            SqlHelper.AddWithValue(sqlCmd, "@MaterialType", SqlDbType.Char, 30, EvalSqlString(false, true, MaterialType));
                            SqlHelper.AddWithValue(sqlCmd, "@DailyLimit1", DailyLimit1);
                            SqlHelper.AddWithValue(sqlCmd, "@DailyLimit2", DailyLimit2);
                            SqlHelper.AddWithValue(sqlCmd, "@DailyLimit3", DailyLimit3);
                            SqlHelper.AddWithValue(sqlCmd, "@DailyLimit4", DailyLimit4);
                            SqlHelper.AddWithValue(sqlCmd, "@DailyLimit5", DailyLimit5);
                            SqlHelper.AddWithValue(sqlCmd, "@DailyLimit6", DailyLimit6);
                            SqlHelper.AddWithValue(sqlCmd, "@DailyLimit7", DailyLimit7);
                            SqlHelper.AddWithValue(sqlCmd, "@DailyQty1", DailyQty1);
                            SqlHelper.AddWithValue(sqlCmd, "@DailyQty2", DailyQty2);
                            SqlHelper.AddWithValue(sqlCmd, "@DailyQty3", DailyQty3);
                            SqlHelper.AddWithValue(sqlCmd, "@DailyQty4", DailyQty4);
                            SqlHelper.AddWithValue(sqlCmd, "@DailyQty5", DailyQty5);
                            SqlHelper.AddWithValue(sqlCmd, "@DailyQty6", DailyQty6);
                            SqlHelper.AddWithValue(sqlCmd, "@DailyQty7", DailyQty7);
                            SqlHelper.AddWithValue(sqlCmd, "@DailyCrews1", DailyCrews1);
                            SqlHelper.AddWithValue(sqlCmd, "@DailyCrews2", DailyCrews2);
                            SqlHelper.AddWithValue(sqlCmd, "@DailyCrews3", DailyCrews3);
                            SqlHelper.AddWithValue(sqlCmd, "@DailyCrews4", DailyCrews4);
                            SqlHelper.AddWithValue(sqlCmd, "@DailyCrews5", DailyCrews5);
                            SqlHelper.AddWithValue(sqlCmd, "@DailyCrews6", DailyCrews6);
                            SqlHelper.AddWithValue(sqlCmd, "@DailyCrews7", DailyCrews7);
                            SqlHelper.AddWithValue(sqlCmd, "@TotalCrews1", TotalCrews1);
                            SqlHelper.AddWithValue(sqlCmd, "@TotalCrews2", TotalCrews2);
                            SqlHelper.AddWithValue(sqlCmd, "@TotalCrews3", TotalCrews3);
                            SqlHelper.AddWithValue(sqlCmd, "@TotalCrews4", TotalCrews4);
                            SqlHelper.AddWithValue(sqlCmd, "@TotalCrews5", TotalCrews5);
                            SqlHelper.AddWithValue(sqlCmd, "@TotalCrews6", TotalCrews6);
                            SqlHelper.AddWithValue(sqlCmd, "@TotalCrews7", TotalCrews7);
                            // Parameters are matched by name, so their order need not follow the
                            // column list.
                            SqlHelper.AddWithValue(sqlCmd, "@Unused", SqlDbType.VarChar, UNUSED_SIZE, EvalSqlString(false, true, Unused));

                            // The response carries the generated identity, which is read below
                            // only when there is no error.
                            SqlResponse sqlResponse = SqlHelper.ExecuteInsertWithIdentityWithErrorReporting(sqlCmd);
                            operationResponse.AddResult("Save", sqlResponse);
                            if (!sqlResponse.IsError)
                            {
                                // The key must be set before Refresh, because Refresh selects by
                                // DepCapID; with the key still 0 it would find no row and leave
                                // the cached fields and audit values unsynchronized.
                                DepCapID = sqlResponse.Identity;
                                // Refresh loads the stored audit columns and sets the cached
                                // fields, so a following Save sees no changes until the properties
                                // are edited again.
                                Refresh();
                            }
                            // As on the update path, PostSave runs even when the insert reported
                            // an error, and in that case DepCapID is still 0.
                            PostSave(operationResponse, skipValidation);
                        }
                    }
                    #endregion
                }
            }
            catch (Exception ex)
            {
                LOG.Error(ex);
                // ExistsInDatabase is evaluated at catch time, so the operation recorded matches
                // the branch Save takes for the current key.
                if (operationResponse == null) operationResponse = new OperationResponseList(ExistsInDatabase ? ModelOperation.Update : ModelOperation.Insert, skipValidation, this);
                operationResponse.AddResult("Save", ex);
            }
            // On the exception path the response holds the exception under "Save" in place of a
            // SQL result.
            return operationResponse;
        }
        /// <summary>
        /// Refreshes the data of the current instance with a new fresh copy from the database.
        /// </summary>
        /// <returns>true if refresh was successful, false otherwise.</returns>
        public override Boolean Refresh()
        {
            // Stays false when the key matches no row, for example on a new object with key 0 or
            // after Delete, and the fields are then left as they were.
            Boolean success = false;
            try
            {
                using (SqlCommand sqlCmd = DbLogon.SqlCommand)
                {
                    // Same select and key filter as Get(int), but Init writes into this instance
                    // instead of creating a new one.
                    sqlCmd.CommandText = XDPTCAP.BASE_QUERY
                        + "WHERE [DepCapID]=@DepCapID";
                    SqlHelper.AddWithValue(sqlCmd, "@DepCapID", DepCapID);

                    using (SqlDataReader sqlReader = sqlCmd.ExecuteReader())
                    {
                        if (sqlReader.Read())
                        {
                            // Init replaces both the properties and the cached fields, discarding
                            // any unsaved edits.
                            Init(sqlReader);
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
        /// Factory load method for an instance with the given primary key.
        /// Will return null if passed in invalid primary key or an error occurs.
        /// </summary>
        /// <param name="DepCapID">DepCapID</param>
        /// <returns>XDPTCAP instance if success, null otherwise</returns>
        public static XDPTCAP Get(int DepCapID)
        {
            // Returns null both when no row has the key and when the query throws; the return
            // value does not tell the two apart.
            XDPTCAP found = null;
            try
            {
                using (SqlCommand sqlCmd = DbLogon.SqlCommand)
                {
                    sqlCmd.CommandText = XDPTCAP.BASE_QUERY
                        + "WHERE [DepCapID]=@DepCapID";
                    SqlHelper.AddWithValue(sqlCmd, "@DepCapID", DepCapID);

                    using (SqlDataReader sqlReader = sqlCmd.ExecuteReader())
                    {
                        // The key is the primary key, so at most one row can match.
                        if (sqlReader.Read())
                        {
                            found = new XDPTCAP(sqlReader);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LOG.Error(ex);
                found = null;
            }
            return found;
        }

        /// <summary>
        /// Factory load method for an instance with the given list of primary keys.
        /// Will return empty list upon error, or a list with entries where there were
        /// matches.  Thus, output size may not equal input size.
        /// </summary>
        /// <param name="DepCapID">List of DepCapID</param>
        /// <returns>XDPTCAP List if success, empty list otherwise</returns>
        public static List<XDPTCAP> Get(List<int> DepCapID)
        {
            // Starts empty, so a key list with no matching rows yields an empty list rather than
            // null.
            List<XDPTCAP> found = new List<XDPTCAP>();
            try
            {
                using (SqlCommand sqlCmd = DbLogon.SqlCommand)
                {
                    // The text ends in WHERE, and AddSqlInClause is relied on to append the
                    // condition on [DepCapID] with parameters named from the @Param prefix.
                    sqlCmd.CommandText = XDPTCAP.BASE_QUERY + "WHERE ";
                    SqlHelper.AddSqlInClause<int>(sqlCmd, "@Param", "[DepCapID]", DepCapID);
                    using (SqlDataReader sqlReader = sqlCmd.ExecuteReader())
                    {
                        // No ORDER BY is given, so the result order is whatever the database
                        // returns and need not follow the input list. Keys with no row add
                        // nothing, and a key repeated in the input still matches its row only
                        // once.
                        while (sqlReader.Read())
                        {
                            found.Add(new XDPTCAP(sqlReader));
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LOG.Error(ex);
                // Rows read before the error are discarded, so the caller gets either every match
                // or an empty list.
                found = new List<XDPTCAP>();
            }
            return found;
        }

        /// <summary>
        /// Useful for update collisions.  Will return all data to last read state
        /// from database.  Does not save any modified data.
        /// </summary>
        public void ResetFromCached()
        {
            // Copies cached values into properties, including the key and the audit fields, so
            // edits made since the last Init or constructor copy are lost. The database is not
            // touched.
            DepCapID = _depCapID;
            DepotName = _depotName;
            MaterialType = _materialType;
            DailyLimit1 = _dailyLimit1;
            DailyLimit2 = _dailyLimit2;
            DailyLimit3 = _dailyLimit3;
            DailyLimit4 = _dailyLimit4;
            DailyLimit5 = _dailyLimit5;
            DailyLimit6 = _dailyLimit6;
            DailyLimit7 = _dailyLimit7;
            DailyQty1 = _dailyQty1;
            DailyQty2 = _dailyQty2;
            DailyQty3 = _dailyQty3;
            DailyQty4 = _dailyQty4;
            DailyQty5 = _dailyQty5;
            DailyQty6 = _dailyQty6;
            DailyQty7 = _dailyQty7;
            DailyCrews1 = _dailyCrews1;
            DailyCrews2 = _dailyCrews2;
            DailyCrews3 = _dailyCrews3;
            DailyCrews4 = _dailyCrews4;
            DailyCrews5 = _dailyCrews5;
            DailyCrews6 = _dailyCrews6;
            DailyCrews7 = _dailyCrews7;
            TotalCrews1 = _totalCrews1;
            TotalCrews2 = _totalCrews2;
            TotalCrews3 = _totalCrews3;
            TotalCrews4 = _totalCrews4;
            TotalCrews5 = _totalCrews5;
            TotalCrews6 = _totalCrews6;
            TotalCrews7 = _totalCrews7;
            Unused = _unused;
            InsertedBy = _insertedBy;
            InsertedDateTime = _insertedDateTime;
            LastChangedBy = _lastChangedBy;
            // LastChangedDateTime also returns to its cached value, restoring the timestamp the
            // next update will check.
            LastChangedDateTime = _lastChangedDateTime;
        }

        /// <summary>
        /// Deletes the database record which corresponds to this instance.
        /// </summary>
        /// <param name="skipValidation">true to skip validation of this call, false otherwise</param>
        /// <returns>OperationResponseList</returns>
        public override OperationResponseList Delete(Boolean skipValidation = false)
        {
            // Unlike Save, the response exists from the start, so the catch block can always
            // append to it.
            OperationResponseList operationResponse = new OperationResponseList(ModelOperation.Delete, skipValidation, this);
            IDataValidator dataValidator = null;
            try
            {
                using (SqlCommand sqlCmd = DbLogon.SqlCommand)
                {
                    #region Validation
                    // Nothing runs before validation here, unlike Save's PreSave; when not
                    // skipped, validation is the only gate before the DELETE.
                    if (!skipValidation)
                    {
                        dataValidator = GetDataValidator();
                        operationResponse.Validation = dataValidator.Validate(ModelOperation.Delete);
                    }
                    #endregion

                    if (!operationResponse.IsError)
                    {
                        // Deletes by key alone; unlike the update, the statement has no
                        // LastChangedDateTime condition.
                        sqlCmd.CommandText = "DELETE FROM [dbo].[XDPTCAP] WHERE [DepCapID]=@DepCapID";
                        SqlHelper.AddWithValue(sqlCmd, "@DepCapID", DepCapID);

                        SqlResponse sqlResponse = SqlHelper.ExecuteDeleteWithErrorReporting(sqlCmd);
                        operationResponse.AddResult("Delete", sqlResponse);
                        // PostDelete runs before the success check, so it is called for failed
                        // deletes as well, and it sees the object while it still holds its key.
                        PostDelete(operationResponse);
                        if (!sqlResponse.IsError)
                        {
                            // Clearing the key makes the object count as new again, so a later
                            // Save inserts a fresh row carrying the same data properties under a
                            // new key. The audit fields are cleared on both sides because the
                            // deleted row's values no longer apply.
                            DepCapID = _depCapID = default(int);
                            _insertedBy = InsertedBy = "";
                            _insertedDateTime = InsertedDateTime = default(DateTime?);
                            _lastChangedBy = LastChangedBy = "";
                            _lastChangedDateTime = LastChangedDateTime = default(DateTime?);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LOG.Error(ex);
                operationResponse.AddResult("Delete", ex);
            }
            return operationResponse;
        }

        /// <summary>
        /// Loads every record for one depot, sorted by MaterialType.
        /// </summary>
        public static List<XDPTCAP> Get(string inDepotName)
        {
            List<XDPTCAP> found = new List<XDPTCAP>();
            try
            {
                using (SqlCommand sqlCmd = Database.DbLogon.SqlCommand)
                {
                    sqlCmd.CommandText = XDPTCAP.BASE_QUERY
                        + "WHERE [DepotName]=@DepotName ORDER BY [MaterialType]";
                    // The depot name goes through the untyped AddWithValue overload, not the
                    // char(30) form Save uses.
                    SqlHelper.AddWithValue(sqlCmd, "@DepotName", inDepotName);

                    using (SqlDataReader sqlReader = sqlCmd.ExecuteReader())
                    {
                        while (sqlReader.Read())
                        {
                            XDPTCAP rec = new XDPTCAP(sqlReader);
                            found.Add(rec);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // The exception is only logged; records read before it are still returned, unlike
                // Get(List<int>), which returns an empty list on error.
                LOG.Error(ex);
            }
            return found;
        }

        /// <summary>
        /// Returns the first matching record, or null when nothing matches or the query fails.
        /// </summary>
        public static XDPTCAP Get(string inDepotName, string inMaterialType)
        {
            XDPTCAP found = null;
            try
            {
                using (SqlCommand sqlCmd = Database.DbLogon.SqlCommand)
                {
                    // Only the exact, case-sensitive value "ALL" under the QtyAvailable capacity
                    // type drops the material filter. In that case any row of the depot may be
                    // returned, and which one comes first is up to the database because there is
                    // no ORDER BY. For example, with rows under "ALL" and two other material
                    // types, any of the three may be returned. Any other value, including "ALL"
                    // under another capacity type, needs an exact MaterialType match.
                    if (inMaterialType == "ALL" && Database.DbLogon.SystemConfiguration.ScheduleProSettings.CapacityType == Zenlavo.Model.Flags.CapacityType.QtyAvailable)
                    {
                        sqlCmd.CommandText = XDPTCAP.BASE_QUERY
                            + "WHERE [DepotName]=@DepotName";
                    }
                    else
                    {
                        sqlCmd.CommandText = XDPTCAP.BASE_QUERY
                            + "WHERE [DepotName]=@DepotName AND [MaterialType] = @MaterialType";
                    }
                    SqlHelper.AddWithValue(sqlCmd, "@DepotName", inDepotName);
                    SqlHelper.AddWithValue(sqlCmd, "@MaterialType", inMaterialType);

                    using (SqlDataReader sqlReader = sqlCmd.ExecuteReader())
                    {
                        // Only the first row is read even if the query matches several.
                        if (sqlReader.Read())
                            found = new XDPTCAP(sqlReader);
                    }
                }
            }
            catch (Exception ex)
            {
                LOG.Error(ex);
            }
            return found;
        }

        /// <summary>
        /// Returns the response list paired with the records it created, not the ones that already
        /// existed, or null when an exception reaches the catch block; in that case the results of
        /// saves made before the exception are not returned to the caller.
        /// </summary>
        public static Tuple<OperationResponseList, List<XDPTCAP>> CreateDepotCapacities(string inDepotName)
        {
            Tuple<OperationResponseList, List<XDPTCAP>> created = null;

            // One response list collects the results of every Save below through AddResults.
            OperationResponseList opResp = new OperationResponseList(ModelOperation.Insert, false, TABLE);
            List<XDPTCAP> newCaps = new List<XDPTCAP>();

            try
            {
                List<XMATTYPE> materialTypes = XMATTYPE.List();
                // Loaded once, before any insert below, so it holds only the depot's records as
                // they stood at the start.
                List<XDPTCAP> existingDepotCapacities = Get(inDepotName);
                bool alreadyExists = false;


                // In Manual calculate mode the depot also gets an "ALL" record if the lookup finds
                // none.
                if (Database.DbLogon.SystemConfiguration.ScheduleProSettings.CalculateCapacity == Model.Flags.CalculateCapacity.Manual)
                {
                    // This lookup goes through Get(string, string). When the capacity type is also
                    // QtyAvailable, that drops the material filter, so any existing record for the
                    // depot counts as found and no "ALL" record is created.
                    XDPTCAP forAllMaterial = Get(inDepotName, "ALL");
                    if (forAllMaterial == null)
                    {
                        forAllMaterial = new XDPTCAP();
                        forAllMaterial.DepotName = inDepotName;
                        forAllMaterial.MaterialType = "ALL";
                        // Save runs with validation on, and its results are merged into opResp.
                        opResp.AddResults(forAllMaterial.Save());
                        // Added whether or not the save reported an error, so a listed record can
                        // still have DepCapID 0; the response list tells which saves failed.
                        newCaps.Add(forAllMaterial);
                    }
                }


                // A candidate is built for each material type and saved only if the depot has no
                // record with that MaterialType. Example: with types A, B and C and an existing
                // record for A, records for B and C are saved and returned; if both saves succeed,
                // a second call creates nothing for them.
                foreach (XMATTYPE xmt in materialTypes)
                {
                    alreadyExists = false;
                    XDPTCAP newCap = new XDPTCAP();
                    newCap.DepotName = inDepotName;
                    newCap.MaterialType = xmt.MaterialType;
                    // Linear scan using exact, case-sensitive string equality, so a record whose
                    // MaterialType differs only in letter case does not count as existing.
                    foreach (XDPTCAP xdptcap in existingDepotCapacities)
                    {
                        if (newCap.MaterialType == xdptcap.MaterialType)
                        {
                            alreadyExists = true;
                            break;
                        }
                    }
                    if (!alreadyExists)
                    {
                        // Each candidate is saved separately, so a failed save for one type does
                        // not stop the others.
                        opResp.AddResults(newCap.Save());
                        newCaps.Add(newCap);
                    }
                }

                // Built only after the loop finishes; this tuple is the only non-null result.
                created = new Tuple<OperationResponseList, List<XDPTCAP>>(opResp, newCaps);
            }
            catch (Exception ex)
            {
                // The partly filled opResp and newCaps are dropped here, and null is returned.
                LOG.Error(ex);
            }

            return created;
        }
        #endregion

        #region ReferenceMethods
        /// <summary>
        /// Returns the table name for every instance, not the row's key or values.
        /// </summary>
        public override String ToString()
        {
            return "XDPTCAP";
        }
        public override bool Equals(Object obj)
        {
            // Equality uses only the key, so two unsaved records, both with key 0, compare equal
            // whatever their data, and a copy made with clearPrimaryKey false equals its source.
            // Subclasses of XDPTCAP also pass the is check.
            return obj != null && obj is XDPTCAP && ((XDPTCAP)obj).DepCapID == DepCapID;
        }
        public override int GetHashCode()
        {
            // Matches Equals by hashing only the key, so the hash changes when an insert assigns
            // the key or Delete clears it.
            return DepCapID.GetHashCode();
        }
        #endregion
    }
}
