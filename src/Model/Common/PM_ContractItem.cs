using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data;
using System.Data.SqlClient;
using NLog;
using Zenlavo.Database;
using Zenlavo.Model.Validation;
using Zenlavo.Utility;
using static Zenlavo.Utility.SqlHelper;
using static Zenlavo.Utility.Utilities;

namespace Zenlavo.Model.Common
{
    /// <summary>
    /// Represents a single row in the PM_ContractItem table. This class is generated.
    /// </summary>
    public class PM_ContractItem : AbstractModel
    {
        // logger instance for this class
        private static readonly Logger LOG = LogManager.GetLogger(typeof(PM_ContractItem).FullName);

        // values as last read from or written to the database
        private Int32 _seqNum;
        private Int32 _contractSeqNum;
        private Int32 _priceListSeqNum;
        private Int32 _colorSeqNum;
        private Int32 _line_Num;
        private Int32 _prGroup;
        private string _pr_Code;
        private string _supplier;
        private string _manufacturer;
        private string _style;
        private string _style_Num;
        private string _color;
        private string _color_Num;
        private string _units;
        private Double _contractPrice;
        private Double _cost;
        private Int32 _store;
        private string _insertedBy;
        private DateTime? _insertedDateTime;
        private string _lastChangedBy;
        private DateTime? _lastChangedDateTime;

        /// <summary>
        /// Table name.
        /// </summary>
        public static readonly String TABLE = "PM_ContractItem";

        /// <summary>
        /// The name of the SeqNum column.
        /// </summary>
        public static readonly String CN_SeqNum = "SeqNum";

        /// <summary>
        /// The name of the ContractSeqNum column.
        /// </summary>
        public static readonly String CN_ContractSeqNum = "ContractSeqNum";

        /// <summary>
        /// The name of the PriceListSeqNum column.
        /// </summary>
        public static readonly String CN_PriceListSeqNum = "PriceListSeqNum";

        /// <summary>
        /// The name of the ColorSeqNum column.
        /// </summary>
        public static readonly String CN_ColorSeqNum = "ColorSeqNum";

        /// <summary>
        /// The name of the Line_Num column.
        /// </summary>
        public static readonly String CN_Line_Num = "Line_Num";

        /// <summary>
        /// The name of the PrGroup column.
        /// </summary>
        public static readonly String CN_PrGroup = "PrGroup";

        /// <summary>
        /// The name of the Pr_Code column.
        /// </summary>
        public static readonly String CN_Pr_Code = "Pr_Code";

        /// <summary>
        /// The name of the Supplier column.
        /// </summary>
        public static readonly String CN_Supplier = "Supplier";

        /// <summary>
        /// The name of the Manufacturer column.
        /// </summary>
        public static readonly String CN_Manufacturer = "Manufacturer";

        /// <summary>
        /// The name of the Style column.
        /// </summary>
        public static readonly String CN_Style = "Style";

        /// <summary>
        /// The name of the Style_Num column.
        /// </summary>
        public static readonly String CN_Style_Num = "Style_Num";

        /// <summary>
        /// The name of the Color column.
        /// </summary>
        public static readonly String CN_Color = "Color";

        /// <summary>
        /// The name of the Color_Num column.
        /// </summary>
        public static readonly String CN_Color_Num = "Color_Num";

        /// <summary>
        /// The name of the Units column.
        /// </summary>
        public static readonly String CN_Units = "Units";

        /// <summary>
        /// The name of the ContractPrice column.
        /// </summary>
        public static readonly String CN_ContractPrice = "ContractPrice";

        /// <summary>
        /// The name of the Cost column.
        /// </summary>
        public static readonly String CN_Cost = "Cost";

        /// <summary>
        /// The name of the Store column.
        /// </summary>
        public static readonly String CN_Store = "Store";

        /// <summary>
        /// The name of the InsertedBy column.
        /// </summary>
        public static readonly String CN_InsertedBy = "InsertedBy";

        /// <summary>
        /// The name of the InsertedDateTime column.
        /// </summary>
        public static readonly String CN_InsertedDateTime = "InsertedDateTime";

        /// <summary>
        /// The name of the LastChangedBy column.
        /// </summary>
        public static readonly String CN_LastChangedBy = "LastChangedBy";

        /// <summary>
        /// The name of the LastChangedDateTime column.
        /// </summary>
        public static readonly String CN_LastChangedDateTime = "LastChangedDateTime";

        /// <summary>
        ///  Pr_Code database CHAR size.
        /// </summary>
        public static readonly Int32 PR_CODE_SIZE = 2;

        /// <summary>
        ///  Supplier database VARCHAR size.
        /// </summary>
        public static readonly Int32 SUPPLIER_SIZE = 80;

        /// <summary>
        ///  Manufacturer database VARCHAR size.
        /// </summary>
        public static readonly Int32 MANUFACTURER_SIZE = 80;

        /// <summary>
        ///  Style database VARCHAR size.
        /// </summary>
        public static readonly Int32 STYLE_SIZE = 80;

        /// <summary>
        ///  Style_Num database VARCHAR size.
        /// </summary>
        public static readonly Int32 STYLE_NUM_SIZE = 48;

        /// <summary>
        ///  Color database VARCHAR size.
        /// </summary>
        public static readonly Int32 COLOR_SIZE = 80;

        /// <summary>
        ///  Color_Num database VARCHAR size.
        /// </summary>
        public static readonly Int32 COLOR_NUM_SIZE = 48;

        /// <summary>
        ///  Units database CHAR size.
        /// </summary>
        public static readonly Int32 UNITS_SIZE = 5;

        /// <summary>
        ///  InsertedBy database VARCHAR size.
        /// </summary>
        public static readonly Int32 INSERTEDBY_SIZE = 100;

        /// <summary>
        ///  LastChangedBy database VARCHAR size.
        /// </summary>
        public static readonly Int32 LASTCHANGEDBY_SIZE = 100;

        /// <summary>
        /// Base query (use this to construct statements).
        /// </summary>
        internal static string BASE_QUERY = @"SELECT [PM_ContractItem].[SeqNum]
,[PM_ContractItem].[ContractSeqNum]
,[PM_ContractItem].[PriceListSeqNum]
,[PM_ContractItem].[ColorSeqNum]
,[PM_ContractItem].[Line_Num]
,[PM_ContractItem].[PrGroup]
,[PM_ContractItem].[Pr_Code]
,[PM_ContractItem].[Supplier]
,[PM_ContractItem].[Manufacturer]
,[PM_ContractItem].[Style]
,[PM_ContractItem].[Style_Num]
,[PM_ContractItem].[Color]
,[PM_ContractItem].[Color_Num]
,[PM_ContractItem].[Units]
,[PM_ContractItem].[ContractPrice]
,[PM_ContractItem].[Cost]
,[PM_ContractItem].[Store]
,[PM_ContractItem].[InsertedBy]
,[PM_ContractItem].[InsertedDateTime]
,[PM_ContractItem].[LastChangedBy]
,[PM_ContractItem].[LastChangedDateTime]
FROM [dbo].[PM_ContractItem] WITH(NOLOCK) ";

        public PM_ContractItem() : base()
        {
            // Property and cached field start out equal, so a new object has no pending changes.
            // SeqNum 0 marks it as not yet stored, which makes Save perform an INSERT.
            SeqNum = _seqNum = new Int32();
            ContractSeqNum = _contractSeqNum = new Int32();
            PriceListSeqNum = _priceListSeqNum = new Int32();
            ColorSeqNum = _colorSeqNum = new Int32();
            Line_Num = _line_Num = new Int32();
            PrGroup = _prGroup = new Int32();
            // Strings start as empty rather than null. The cache comparisons in Save then see no
            // change until a value is assigned.
            Pr_Code = _pr_Code = new string("".ToCharArray());
            Supplier = _supplier = new string("".ToCharArray());
            Manufacturer = _manufacturer = new string("".ToCharArray());
            Style = _style = new string("".ToCharArray());
            Style_Num = _style_Num = new string("".ToCharArray());
            Color = _color = new string("".ToCharArray());
            Color_Num = _color_Num = new string("".ToCharArray());
            Units = _units = new string("".ToCharArray());
            ContractPrice = _contractPrice = new Double();
            Cost = _cost = new Double();
            Store = _store = new Int32();
            InsertedBy = _insertedBy = new string("".ToCharArray());
            InsertedDateTime = _insertedDateTime = new DateTime?();
            LastChangedBy = _lastChangedBy = new string("".ToCharArray());
            LastChangedDateTime = _lastChangedDateTime = new DateTime?();
            // The default constructor is the only one that passes true here. The copy, reader and
            // Merge paths all pass false.
            AddOnInit(true);
        }

        /// <summary>
        /// Copy Constructor.
        /// </summary>
        /// <param name="pm_contractitem">PM_ContractItem to copy.</param>
        public PM_ContractItem(PM_ContractItem pm_contractitem, bool clearPrimaryKey = true) : this()
        {
            // A null source leaves the defaults from this() in place and skips the
            // AddOnInit(false) call below.
            if (pm_contractitem != null)
            {
                // By default the key is not copied and stays 0, so saving the copy inserts a new
                // row. Pass false to keep the source's SeqNum and treat the copy as the same row.
                if (!clearPrimaryKey) SeqNum = _seqNum = pm_contractitem.SeqNum;
                ContractSeqNum = _contractSeqNum = pm_contractitem.ContractSeqNum;
                PriceListSeqNum = _priceListSeqNum = pm_contractitem.PriceListSeqNum;
                ColorSeqNum = _colorSeqNum = pm_contractitem.ColorSeqNum;
                Line_Num = _line_Num = pm_contractitem.Line_Num;
                PrGroup = _prGroup = pm_contractitem.PrGroup;
                Pr_Code = _pr_Code = pm_contractitem.Pr_Code;
                Supplier = _supplier = pm_contractitem.Supplier;
                Manufacturer = _manufacturer = pm_contractitem.Manufacturer;
                Style = _style = pm_contractitem.Style;
                Style_Num = _style_Num = pm_contractitem.Style_Num;
                Color = _color = pm_contractitem.Color;
                Color_Num = _color_Num = pm_contractitem.Color_Num;
                Units = _units = pm_contractitem.Units;
                ContractPrice = _contractPrice = pm_contractitem.ContractPrice;
                Cost = _cost = pm_contractitem.Cost;
                Store = _store = pm_contractitem.Store;
                InsertedBy = _insertedBy = pm_contractitem.InsertedBy;
                InsertedDateTime = _insertedDateTime = pm_contractitem.InsertedDateTime;
                LastChangedBy = _lastChangedBy = pm_contractitem.LastChangedBy;
                LastChangedDateTime = _lastChangedDateTime = pm_contractitem.LastChangedDateTime;
                AddOnInit(false);
            }
        }

        /// <summary>
        /// Constructor for use inside this class and derived classes.
        /// </summary>
        /// <param name="rs">SqlDataReader result.</param>
        internal PM_ContractItem(SqlDataReader rs)
            : this()
        {
            // Init must run before AddOnInit so the hook sees the values just read.
            Init(rs);
            AddOnInit(false);
        }

        /// <summary>
        /// Initializes a PM_ContractItem from the current row of the given SqlDataReader.
        /// Use this when you are reading from the PM_ContractItem using a custom 
        /// query and don't want to have to constantly rewrite certain parts 
        /// of the already written initialization logic.
        /// 
        /// It is required that the given SqlDataReader have the same columns, 
        /// in the same order, as the BASE_QUERY.
        /// </summary>
        /// <param name="rs">SqlDataReader with rows from the PM_ContractItem table.</param>
        /// 
        void Init(SqlDataReader rs)
        {
            // Ordinals are positional and must follow the column order of BASE_QUERY exactly.
            // Adding or reordering a column there shifts every index below. GetString and GetInt32
            // throw on a NULL value, so only the two date columns can hold NULL in rows read here.
            SeqNum = _seqNum = rs.GetInt32(0);
            ContractSeqNum = _contractSeqNum = rs.GetInt32(1);
            PriceListSeqNum = _priceListSeqNum = rs.GetInt32(2);
            ColorSeqNum = _colorSeqNum = rs.GetInt32(3);
            Line_Num = _line_Num = rs.GetInt32(4);
            PrGroup = _prGroup = rs.GetInt32(5);
            // Each value is written to both the cached field and the property, so a freshly read
            // object shows no pending changes.
            Pr_Code = _pr_Code = Utilities.EvalStringIgnoreTab(rs.GetString(6));
            Supplier = _supplier = Utilities.EvalStringIgnoreTab(rs.GetString(7));
            Manufacturer = _manufacturer = Utilities.EvalStringIgnoreTab(rs.GetString(8));
            Style = _style = Utilities.EvalStringIgnoreTab(rs.GetString(9));
            Style_Num = _style_Num = Utilities.EvalStringIgnoreTab(rs.GetString(10));
            Color = _color = Utilities.EvalStringIgnoreTab(rs.GetString(11));
            Color_Num = _color_Num = Utilities.EvalStringIgnoreTab(rs.GetString(12));
            Units = _units = Utilities.EvalStringIgnoreTab(rs.GetString(13));
            ContractPrice = _contractPrice = rs.GetDouble(14);
            Cost = _cost = rs.GetDouble(15);
            Store = _store = rs.GetInt32(16);
            InsertedBy = _insertedBy = Utilities.EvalStringIgnoreTab(rs.GetString(17));
            InsertedDateTime = _insertedDateTime = SqlHelper.GetNullableDate(rs, 18);
            LastChangedBy = _lastChangedBy = Utilities.EvalStringIgnoreTab(rs.GetString(19));
            LastChangedDateTime = _lastChangedDateTime = SqlHelper.GetNullableDate(rs, 20);
        }

        /// <summary>
        /// Merge the given object's properties into this one, except the primary key is not copied. 
        /// Properties on this object are overwritten by the given argument's properties.
        ///
        /// Note that this merge is conservative, if a new property is added to either this or the 
        /// given argument after the initial codegen, it will not be 
        /// copied over and would require a new codegen at this or a higher level.
        /// </summary>
        /// <param name="pm_contractitem">PM_ContractItem that will be copied into this object.</param>
        /// 
        public void Merge(PM_ContractItem pm_contractitem)
        {
            // Only the properties are overwritten, not the cached fields. Save therefore sees
            // every merged value that differs from the stored row as a change. SeqNum is never
            // copied, so this object keeps its own identity.
            if (pm_contractitem != null)
            {
                // Audit properties are merged too, including LastChangedDateTime. That value feeds
                // the concurrency check in Save, so merging from an object read at another time
                // changes which row version the update expects to find.
                ContractSeqNum = pm_contractitem.ContractSeqNum;
                PriceListSeqNum = pm_contractitem.PriceListSeqNum;
                ColorSeqNum = pm_contractitem.ColorSeqNum;
                Line_Num = pm_contractitem.Line_Num;
                PrGroup = pm_contractitem.PrGroup;
                Pr_Code = pm_contractitem.Pr_Code;
                Supplier = pm_contractitem.Supplier;
                Manufacturer = pm_contractitem.Manufacturer;
                Style = pm_contractitem.Style;
                Style_Num = pm_contractitem.Style_Num;
                Color = pm_contractitem.Color;
                Color_Num = pm_contractitem.Color_Num;
                Units = pm_contractitem.Units;
                ContractPrice = pm_contractitem.ContractPrice;
                Cost = pm_contractitem.Cost;
                Store = pm_contractitem.Store;
                InsertedBy = pm_contractitem.InsertedBy;
                InsertedDateTime = pm_contractitem.InsertedDateTime;
                LastChangedBy = pm_contractitem.LastChangedBy;
                LastChangedDateTime = pm_contractitem.LastChangedDateTime;
            }
            // This call runs even when the argument is null.
            AddOnInit(false);
        }

        /// <summary>
        /// SeqNum
        /// </summary>
        ///
        public Int32 SeqNum
        {
            get;
            // The key is only settable inside this assembly. It is normally assigned from a
            // database read or from the identity returned by an insert.
            internal set;
        }

        /// <summary>
        /// ContractSeqNum
        /// </summary>
        ///
        public Int32 ContractSeqNum
        {
            get;
            set;
        }

        /// <summary>
        /// PriceListSeqNum
        /// </summary>
        ///
        public Int32 PriceListSeqNum
        {
            get;
            set;
        }

        /// <summary>
        /// ColorSeqNum
        /// </summary>
        ///
        public Int32 ColorSeqNum
        {
            get;
            set;
        }

        /// <summary>
        /// Line_Num
        /// </summary>
        ///
        public Int32 Line_Num
        {
            get;
            set;
        }

        /// <summary>
        /// PrGroup
        /// </summary>
        ///
        public Int32 PrGroup
        {
            get;
            set;
        }

        /// <summary>
        /// Pr_Code
        /// </summary>
        ///
        public string Pr_Code
        {
            get;
            set;
        }

        /// <summary>
        /// Supplier
        /// </summary>
        ///
        public string Supplier
        {
            get;
            set;
        }

        /// <summary>
        /// Manufacturer
        /// </summary>
        ///
        public string Manufacturer
        {
            get;
            set;
        }

        /// <summary>
        /// Style
        /// </summary>
        ///
        public string Style
        {
            get;
            set;
        }

        /// <summary>
        /// Style_Num
        /// </summary>
        ///
        public string Style_Num
        {
            get;
            set;
        }

        /// <summary>
        /// Color
        /// </summary>
        ///
        public string Color
        {
            get;
            set;
        }

        /// <summary>
        /// Color_Num
        /// </summary>
        ///
        public string Color_Num
        {
            get;
            set;
        }

        /// <summary>
        /// Units
        /// </summary>
        ///
        public string Units
        {
            get;
            set;
        }

        /// <summary>
        /// ContractPrice
        /// </summary>
        ///
        public Double ContractPrice
        {
            get;
            set;
        }

        /// <summary>
        /// Cost
        /// </summary>
        ///
        public Double Cost
        {
            get;
            set;
        }

        /// <summary>
        /// Store
        /// </summary>
        ///
        public Int32 Store
        {
            get;
            set;
        }

        /// <summary>
        /// InsertedBy
        /// </summary>
        ///
        public string InsertedBy
        {
            get;
            // Audit values are never written by Insert or Update here. They come only from rows
            // read from the database.
            internal set;
        }

        /// <summary>
        /// InsertedDateTime
        /// </summary>
        ///
        public DateTime? InsertedDateTime
        {
            get;
            internal set;
        }

        /// <summary>
        /// LastChangedBy
        /// </summary>
        ///
        public string LastChangedBy
        {
            get;
            internal set;
        }

        /// <summary>
        /// LastChangedDateTime
        /// </summary>
        ///
        public DateTime? LastChangedDateTime
        {
            get;
            internal set;
        }

        /// <summary>
        /// True if this object exists in the database.
        /// </summary>
        public override bool ExistsInDatabase
        {
            // A SeqNum of 0 is the only marker of an unsaved object. Save, Equals and GetHashCode
            // all depend on it.
            get { return SeqNum != 0; }
        }

        /// <summary>
        /// True if this object does not exist in the database.
        /// </summary>
        public override bool IsInsert
        {
            // This is always the exact opposite of ExistsInDatabase.
            get { return !ExistsInDatabase; }
        }

        /// <summary>
        /// Default display name for this object.
        /// </summary>
        public override string DefaultFriendlyIdentity
        {
            get
            {
                // The identity is the key as text. For example, SeqNum 42 gives "42", and an
                // unsaved object gives "0".
                return "" + SeqNum;
            }
        }

        /// <summary>
        /// Default display name for this type of object.
        /// </summary>
        public override string DefaultFriendlyName
        {
            get
            {
                // This is the table name, the same for every instance.
                return TABLE;
            }
        }

        /// <summary>
        /// Save this object to the database. If SeqNum==0, an INSERT is performed, 
        /// otherwise an UPDATE is performed.
        /// 
        /// This function performs validation, see Validate(ModelOperation op) for more details.
        /// </summary>
        /// <returns>the responses and validation results of the save.</returns>
        /// <see cref="AbstractModel#Validate(ModelOperation)"/>
        public override OperationResponseList Save(bool skipValidation = false)
        {
            // The response is assigned inside the try once the command has been obtained, or in the catch if that fails.
            OperationResponseList response = null;
            IDataValidator validator = null;

            try
            {
                // The command is disposed when Save finishes, on both the insert and the update
                // path.
                using (SqlCommand cmd = DbLogon.SqlCommand)
                {
                    // Determine if we need to do an update or an insert
                    if (ExistsInDatabase)
                    {
                        // Updates require a non-zero SeqNum, and only changed columns are written.
                        response = new OperationResponseList(ModelOperation.Update, skipValidation, this);
                        // Presave
                        PreSave(response, skipValidation);
                        // With skipValidation set, no validator runs, and only errors from PreSave
                        // can stop the write.
                        if (!skipValidation)
                        {
                            // Data validation.
                            validator = GetDataValidator();
                            // Update validation also runs after PreSave.
                            response.Validation = validator.Validate(ModelOperation.Update);
                        }
                        if (!response.IsError)
                        {
                            // Update
                            bool first = true;
                            // The UPDATE is only sent when at least one column differs from its
                            // cached value. If nothing changed, no statement runs and Refresh is
                            // skipped, but PostSave is still called.
                            bool testChangedOb = false;  // make sure we have some changes in this update object before we execute
                            cmd.CommandText = "UPDATE [dbo].[PM_ContractItem] SET ";
                            // Every check compares the current property with the value last read
                            // or saved. C# string != compares contents, so assigning an equal
                            // string is not treated as a change.
                            if (ContractSeqNum != _contractSeqNum)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[ContractSeqNum]=@ContractSeqNum";
                                SqlHelper.AddWithValue(cmd, "@ContractSeqNum", ContractSeqNum);
                                testChangedOb = true;
                                first = false;
                            }
                            if (PriceListSeqNum != _priceListSeqNum)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[PriceListSeqNum]=@PriceListSeqNum";
                                SqlHelper.AddWithValue(cmd, "@PriceListSeqNum", PriceListSeqNum);
                                testChangedOb = true;
                                first = false;
                            }
                            if (ColorSeqNum != _colorSeqNum)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[ColorSeqNum]=@ColorSeqNum";
                                SqlHelper.AddWithValue(cmd, "@ColorSeqNum", ColorSeqNum);
                                testChangedOb = true;
                                first = false;
                            }
                            if (Line_Num != _line_Num)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[Line_Num]=@Line_Num";
                                SqlHelper.AddWithValue(cmd, "@Line_Num", Line_Num);
                                testChangedOb = true;
                                first = false;
                            }
                            if (PrGroup != _prGroup)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[PrGroup]=@PrGroup";
                                SqlHelper.AddWithValue(cmd, "@PrGroup", PrGroup);
                                testChangedOb = true;
                                first = false;
                            }
                            if (Pr_Code != _pr_Code)
                            {
                                // Strings are sent as sized VarChar parameters, using the size
                                // constants declared above.
                                cmd.CommandText += (first ? "" : ",") + "[Pr_Code]=@Pr_Code";
                                SqlHelper.AddWithValue(cmd,
                                    "@Pr_Code", SqlDbType.VarChar, PR_CODE_SIZE, EvalSqlString(false, true, Pr_Code));
                                testChangedOb = true;
                                first = false;
                            }
                            if (Supplier != _supplier)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[Supplier]=@Supplier";
                                SqlHelper.AddWithValue(cmd,
                                    "@Supplier", SqlDbType.VarChar, SUPPLIER_SIZE, EvalSqlString(false, true, Supplier));
                                testChangedOb = true;
                                first = false;
                            }
                            if (Manufacturer != _manufacturer)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[Manufacturer]=@Manufacturer";
                                SqlHelper.AddWithValue(cmd,
                                    "@Manufacturer", SqlDbType.VarChar, MANUFACTURER_SIZE, EvalSqlString(false, true, Manufacturer));
                                testChangedOb = true;
                                first = false;
                            }
                            if (Style != _style)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[Style]=@Style";
                                SqlHelper.AddWithValue(cmd,
                                    "@Style", SqlDbType.VarChar, STYLE_SIZE, EvalSqlString(false, true, Style));
                                testChangedOb = true;
                                first = false;
                            }
                            if (Style_Num != _style_Num)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[Style_Num]=@Style_Num";
                                SqlHelper.AddWithValue(cmd,
                                    "@Style_Num", SqlDbType.VarChar, STYLE_NUM_SIZE, EvalSqlString(false, true, Style_Num));
                                testChangedOb = true;
                                first = false;
                            }
                            if (Color != _color)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[Color]=@Color";
                                SqlHelper.AddWithValue(cmd,
                                    "@Color", SqlDbType.VarChar, COLOR_SIZE, EvalSqlString(false, true, Color));
                                testChangedOb = true;
                                first = false;
                            }
                            if (Color_Num != _color_Num)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[Color_Num]=@Color_Num";
                                SqlHelper.AddWithValue(cmd,
                                    "@Color_Num", SqlDbType.VarChar, COLOR_NUM_SIZE, EvalSqlString(false, true, Color_Num));
                                testChangedOb = true;
                                first = false;
                            }
                            if (Units != _units)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[Units]=@Units";
                                SqlHelper.AddWithValue(cmd,
                                    "@Units", SqlDbType.VarChar, UNITS_SIZE, EvalSqlString(false, true, Units));
                                testChangedOb = true;
                                first = false;
                            }
                            if (ContractPrice != _contractPrice)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[ContractPrice]=@ContractPrice";
                                SqlHelper.AddWithValue(cmd, "@ContractPrice", ContractPrice);
                                testChangedOb = true;
                                first = false;
                            }
                            if (Cost != _cost)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[Cost]=@Cost";
                                SqlHelper.AddWithValue(cmd, "@Cost", Cost);
                                testChangedOb = true;
                                first = false;
                            }
                            if (Store != _store)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[Store]=@Store";
                                SqlHelper.AddWithValue(cmd, "@Store", Store);
                                testChangedOb = true;
                                first = false;
                            }

                            // WHERE clause
                            cmd.CommandText += " WHERE [SeqNum]=@SeqNum ";
                            // The key parameter is always added, even when no column changed and
                            // the statement is not executed.
                            SqlHelper.AddWithValue(cmd, "@SeqNum", SeqNum);

                            // LastChangedDateTime check to make sure we don't overwrite someones work
                            if (!LastChangedDateTime.HasValue)
                            {
                                // SQL equality never matches NULL, so a row that has never had a
                                // change time needs IS NULL instead of a parameter.
                                cmd.CommandText += "AND [LastChangedDateTime] IS NULL";
                            }
                            else
                            {
                                // The stored value must match exactly. A time altered by rounding
                                // in the client would fail the check.
                                cmd.CommandText += "AND [LastChangedDateTime]=@LastChangedDateTime";
                                SqlHelper.AddWithValue(cmd, "@LastChangedDateTime", (DateTime)LastChangedDateTime);
                            }

                            // if we have modifications, execute the update
                            if (testChangedOb)
                            {
                                // Execute and report results
                                SqlResponse result = SqlHelper.ExecuteUpdateWithErrorReporting(cmd, 1);
                                // The result is recorded whether or not a row was changed.
                                response.AddResult("Save", result);
                                // On a failed update, including a concurrency mismatch, the cache
                                // is not refreshed. The pending changes and the old
                                // LastChangedDateTime are kept, and the next Save will fail the
                                // same check until the object is refreshed or reloaded.
                                if (!result.IsError)
                                {
                                    // refresh on success
                                    Refresh();
                                }
                            }

                            // Postsave
                            PostSave(response, skipValidation);
                        }
                    }
                    else
                    {
                        // The key is 0 here, and the database assigns it from the identity
                        // returned by the insert.
                        response = new OperationResponseList(ModelOperation.Insert, skipValidation, this);
                        // Presave
                        PreSave(response, skipValidation);
                        if (!skipValidation)
                        {
                            // Data validation.
                            validator = GetDataValidator();
                            // Insert validation runs after PreSave, so values set by PreSave are
                            // validated too.
                            response.Validation = validator.Validate(ModelOperation.Insert);
                        }
                        if (!response.IsError)
                        {
                            // Insert
                            cmd.CommandText = "INSERT INTO [dbo].[PM_ContractItem] ([ContractSeqNum],[PriceListSeqNum],[ColorSeqNum],[Line_Num],[PrGroup],[Pr_Code],[Supplier],[Manufacturer],[Style],[Style_Num],[Color],[Color_Num],[Units],[ContractPrice],[Cost],[Store]) VALUES (@ContractSeqNum,@PriceListSeqNum,@ColorSeqNum,@Line_Num,@PrGroup,@Pr_Code,@Supplier,@Manufacturer,@Style,@Style_Num,@Color,@Color_Num,@Units,@ContractPrice,@Cost,@Store)";
                            SqlHelper.AddWithValue(cmd, "@ContractSeqNum", ContractSeqNum);
                            SqlHelper.AddWithValue(cmd, "@PriceListSeqNum", PriceListSeqNum);
                            SqlHelper.AddWithValue(cmd, "@ColorSeqNum", ColorSeqNum);
                            SqlHelper.AddWithValue(cmd, "@Line_Num", Line_Num);
                            SqlHelper.AddWithValue(cmd, "@PrGroup", PrGroup);
                            SqlHelper.AddWithValue(cmd, "@Pr_Code", SqlDbType.VarChar, PR_CODE_SIZE, EvalSqlString(false, true, Pr_Code));
                            SqlHelper.AddWithValue(cmd, "@Supplier", SqlDbType.VarChar, SUPPLIER_SIZE, EvalSqlString(false, true, Supplier));
                            SqlHelper.AddWithValue(cmd, "@Manufacturer", SqlDbType.VarChar, MANUFACTURER_SIZE, EvalSqlString(false, true, Manufacturer));
                            SqlHelper.AddWithValue(cmd, "@Style", SqlDbType.VarChar, STYLE_SIZE, EvalSqlString(false, true, Style));
                            SqlHelper.AddWithValue(cmd, "@Style_Num", SqlDbType.VarChar, STYLE_NUM_SIZE, EvalSqlString(false, true, Style_Num));
                            SqlHelper.AddWithValue(cmd, "@Color", SqlDbType.VarChar, COLOR_SIZE, EvalSqlString(false, true, Color));
                            SqlHelper.AddWithValue(cmd, "@Color_Num", SqlDbType.VarChar, COLOR_NUM_SIZE, EvalSqlString(false, true, Color_Num));
                            SqlHelper.AddWithValue(cmd, "@Units", SqlDbType.VarChar, UNITS_SIZE, EvalSqlString(false, true, Units));
                            SqlHelper.AddWithValue(cmd, "@ContractPrice", ContractPrice);
                            SqlHelper.AddWithValue(cmd, "@Cost", Cost);
                            SqlHelper.AddWithValue(cmd, "@Store", Store);

                            // Execute and report results
                            SqlResponse result = SqlHelper.ExecuteInsertWithIdentityWithErrorReporting(cmd);
                            // The result is recorded before the identity is applied or the object
                            // refreshed.
                            response.AddResult("Save", result);
                            // On a failed insert the key stays 0, so a retried Save attempts
                            // another INSERT.
                            if (!result.IsError)
                            {
                                // Update identity
                                SeqNum = result.Identity;
                                // refresh on success
                                Refresh();
                            }

                            // Postsave
                            PostSave(response, skipValidation);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LOG.Error(ex);
                if (response == null) response = new OperationResponseList(ExistsInDatabase ? ModelOperation.Update : ModelOperation.Insert, skipValidation, this);
                response.AddResult("Save", ex);
            }

            return response;
        }

        /// <summary>
        /// Refreshes the property values for this model object from the database.
        /// Useful when there is a database trigger acting on records in this table and you
        /// need to get those values into this model object.
        /// 
        /// Returns true on success false otherwise.
        /// </summary>
        public override bool Refresh()
        {
            // If no row has this SeqNum, the method returns false and all properties and cached
            // fields are left unchanged.
            bool result = false;
            // The query reads the current SeqNum, so this is only useful once the object has been
            // stored or its key assigned.
            try
            {
                using (SqlCommand cmd = DbLogon.SqlCommand)
                {
                    // BASE_QUERY ends with a space, so the WHERE can be appended directly.
                    cmd.CommandText = BASE_QUERY + @"WHERE [SeqNum]=@SeqNum";
                    SqlHelper.AddWithValue(cmd, "@SeqNum", SeqNum);
                    using (SqlDataReader rs = cmd.ExecuteReader())
                    {
                        if (rs.Read())
                        {
                            // A successful read overwrites any unsaved property changes along with
                            // the cache.
                            Init(rs);
                            result = true;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LOG.Error(ex);
                result = false;
            }
#pragma warning disable CS0162
            return result;
#pragma warning restore CS0162
        }

        /// <summary>
        /// Retrieves a PM_ContractItem from the database using the given Int32, will return null if not found.
        /// </summary>
        /// <returns>The PM_ContractItem found, or null.</returns>
        public static PM_ContractItem Get(Int32 SeqNum)
        {
            // Returns null both when no row matches and when the query fails. The failure case is
            // only visible in the log.
            PM_ContractItem contractitem = null;
            try
            {
                using (SqlCommand cmd = Database.DbLogon.SqlCommand)
                {
                    cmd.CommandText = BASE_QUERY + @"WHERE [SeqNum]=@SeqNum";
                    SqlHelper.AddWithValue(cmd, "@SeqNum", SeqNum);
                    using (SqlDataReader rs = cmd.ExecuteReader())
                    {
                        // Only the first row is used.
                        if (rs.Read())
                        {
                            // The reader constructor both fills the cache and calls
                            // AddOnInit(false).
                            contractitem = new PM_ContractItem(rs);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LOG.Error(ex);
                // A reader failure after a successful read still returns null, not a partially
                // built item.
                contractitem = null;
            }
#pragma warning disable CS0162
            return contractitem;
#pragma warning restore CS0162
        }

        /// <summary>
        /// Retrieves a List of PM_ContractItem from the database using the given list of Int32, will return an empty list if not found.
        /// </summary>
        /// <returns>The PM_ContractItem found or an empty list. Never returns null.</returns>
        public static List<PM_ContractItem> Get(List<Int32> SeqNum)
        {
            // Never returns null. Both an empty match and a failure return an empty list.
            var objects = new List<PM_ContractItem>();
            try
            {
                using (SqlCommand cmd = Database.DbLogon.SqlCommand)
                {
                    cmd.CommandText = BASE_QUERY + @"WHERE ";
                    // The IN clause is built from the list, with one parameter per value based on
                    // the "@Param" prefix.
                    SqlHelper.AddSqlInClause(cmd, "@Param", "[SeqNum]", SeqNum);
                    using (SqlDataReader rs = cmd.ExecuteReader())
                    {
                        // Rows come back in whatever order the server returns them, not in the
                        // order of the list, and keys with no row are simply missing.
                        while (rs.Read())
                        {
                            // Each row becomes its own instance with its own cache, with no
                            // pending changes.
                            objects.Add(new PM_ContractItem(rs));
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LOG.Error(ex);
                // The partial list is replaced, not cleared in place, so a list already handed out
                // is never affected.
                objects = new List<PM_ContractItem>();
            }
#pragma warning disable CS0162
            return objects;
#pragma warning restore CS0162
        }

        /// <summary>
        /// Resets this instance back to the original state from when it was retrieved 
        /// from the database or last saved to the database.
        /// </summary>
        public void ResetFromCached()
        {
            // The key is restored as well, so after a Delete this yields SeqNum 0 rather than the
            // deleted row's key.
            SeqNum = _seqNum;
            ContractSeqNum = _contractSeqNum;
            PriceListSeqNum = _priceListSeqNum;
            ColorSeqNum = _colorSeqNum;
            Line_Num = _line_Num;
            PrGroup = _prGroup;
            Pr_Code = _pr_Code;
            Supplier = _supplier;
            Manufacturer = _manufacturer;
            Style = _style;
            Style_Num = _style_Num;
            Color = _color;
            Color_Num = _color_Num;
            Units = _units;
            ContractPrice = _contractPrice;
            Cost = _cost;
            Store = _store;
            InsertedBy = _insertedBy;
            InsertedDateTime = _insertedDateTime;
            // The audit values are restored too, so the concurrency check of the next Save again
            // uses the timestamp last read.
            LastChangedBy = _lastChangedBy;
            LastChangedDateTime = _lastChangedDateTime;
        }


        /// <summary>
        /// Delete this object from the database.
        /// </summary>
        public override OperationResponseList Delete(bool skipValidation = false)
        {
            // The response is created before the try block, so the catch below always has a
            // response to record into.
            var response = new OperationResponseList(ModelOperation.Delete, skipValidation, this);
            IDataValidator validator = null;

            try
            {
                using (SqlCommand cmd = DbLogon.SqlCommand)
                {
                    // Delete does not call a pre-delete hook. Validation is the only check before
                    // the statement.
                    if (!skipValidation)
                    {
                        // Data validation.
                        validator = GetDataValidator();
                        response.Validation = validator.Validate(ModelOperation.Delete);
                    }
                    // A failed validation skips the DELETE and also skips PostDelete.
                    if (!response.IsError)
                    {
                        // Delete
                        cmd.CommandText = "DELETE FROM [dbo].[PM_ContractItem] WHERE [SeqNum]=@SeqNum";
                        SqlHelper.AddWithValue(cmd, "@SeqNum", SeqNum);

                        // Execute and report results
                        SqlResponse result = SqlHelper.ExecuteDeleteWithErrorReporting(cmd);
                        response.AddResult("Delete", result);
                        // Postdelete
                        PostDelete(response);
                        if (!result.IsError)
                        {
                            // Immediately clear out primary key so accidental save do not
                            // cause a mistaken insert with the old primary key.
                            SeqNum = _seqNum = 0;
                            // Audit fields become empty and null rather than keeping values from a
                            // row that no longer exists.
                            _insertedBy = InsertedBy = "";
                            _insertedDateTime = InsertedDateTime = null;
                            _lastChangedBy = LastChangedBy = "";
                            _lastChangedDateTime = LastChangedDateTime = null;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LOG.Error(ex);
                response.AddResult("Delete", ex);
            }

            return response;
        }

        /// <summary>
        /// Returns this object as a string.
        /// </summary>
        /// <returns>this object as a string.</returns>
        public override string ToString()
        {
            // The text is the same for every instance and holds no field values. Use
            // DefaultFriendlyIdentity to tell items apart.
            return "PM_ContractItem";
        }

        /// <summary>
        /// True if obj is not null and has the same database identity as this object.
        /// </summary>
        /// <param name="obj">other object</param>
        /// <returns>true if this equals obj.</returns>
        public override bool Equals(object obj)
        {
            // Equality is by key only. Any two unsaved items, both with SeqNum 0, compare equal
            // whatever their contents.
            return obj != null && obj is PM_ContractItem && ((PM_ContractItem)obj).SeqNum == this.SeqNum;
        }


        /// <summary>
        /// Returns the hash code for this object (database identity hashed).
        /// </summary>
        /// <returns>database identity hash code.</returns>
        public override int GetHashCode()
        {
            // The hash follows SeqNum, which changes when an insert succeeds or a delete clears
            // it. An item kept in a hash set or dictionary across Save or Delete will no longer be
            // found under its old hash.
            return SeqNum.GetHashCode();
        }

        /// <summary>
        /// Retrieves a List of PM_ContractItem from the database for the given PM_Contract
        /// </summary>
        /// <returns>The list found or an empty List.</returns>
        public static List<PM_ContractItem> Get(PM_Contract contract)
        {
            // Never returns null.
            var result = new List<PM_ContractItem>();
            try
            {
                using (SqlCommand cmd = Database.DbLogon.SqlCommand)
                {
                    // The filter is on the contract key alone. Every line of the contract is
                    // returned, in no fixed order.
                    cmd.CommandText = BASE_QUERY + "WHERE [PM_ContractItem].[ContractSeqNum]=@Contract";
                    // A null contract throws here, inside the try, so the caller gets an empty
                    // list instead of an exception.
                    SqlHelper.AddWithValue(cmd, "@Contract", contract.SeqNum);
                    using (SqlDataReader rs = cmd.ExecuteReader())
                    {
                        while (rs.Read())
                        {
                            result.Add(new PM_ContractItem(rs));
                        }
                    }
                }
            }
            catch (Exception)
            {
                // The partial list is replaced by a new empty one.
                result = new List<PM_ContractItem>();
            }
            return result;
        }
    }

}
