/*
 * Maps one row of the JERangeEditAuditLog table onto an object and back, with reads, inserts,
 * partial updates and deletes run against it. The row records the before and after values of a
 * bulk edit and the search filter that chose the rows. Every column lives twice: as a public
 * property that callers change, and as a private snapshot field holding the value last read from
 * the table. Save compares the two so an update writes only changed columns. Get, Query and
 * Refresh all read through BASE_QUERY and Init, whose column order and ordinals must match. The
 * two static SaveEstimate methods build a new entry from an edit request and its filter through
 * FromFilter, then insert it without validation.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using Zenlavo.Database;
using Zenlavo.Model.Flags;
using Zenlavo.Model.Types;
using Zenlavo.Model.Validation;
using Zenlavo.Model.Validation.Common;
using Zenlavo.Utility;

namespace Zenlavo.Model.Common
{
    /// <summary>
    /// Model for one audit entry of a range edit: the values before and after a change made to many
    /// rows at once.
    /// </summary>
    public class JERangeEditAuditLog : AbstractModel
    {
        /// <summary>
        /// NLog logger named after this class; every catch block in Save, Refresh, Query and Delete
        /// reports its exception here before carrying on instead of rethrowing.
        /// </summary>
        private static readonly NLog.Logger LOG = NLog.LogManager.GetLogger(typeof(JERangeEditAuditLog).FullName);

        /// <summary>
        /// Table name, also returned as DefaultFriendlyName. The SQL text in this class spells the
        /// table out literally instead of using this constant, so renaming the table means changing
        /// those strings as well.
        /// </summary>
        public static readonly string TABLE = "JERangeEditAuditLog";
        /// <summary>
        /// Column-name constants, one per column selected by BASE_QUERY. The queries in this class
        /// write the names literally and don't read these constants, so a renamed or added column
        /// has to be changed in both places to keep them in step.
        /// </summary>
        public static readonly string CN_Seqnum = "Seqnum";
        public static readonly string CN_RangeEditType = "RangeEditType";
        public static readonly string CN_FieldToChange = "FieldToChange";
        public static readonly string CN_OriginalNumberic = "OriginalNumberic";
        public static readonly string CN_NewNumberic = "NewNumberic";
        public static readonly string CN_OriginalString1 = "OriginalString1";
        public static readonly string CN_NewString1 = "NewString1";
        public static readonly string CN_OriginalString2 = "OriginalString2";
        public static readonly string CN_NewString2 = "NewString2";
        public static readonly string CN_OriginalString3 = "OriginalString3";
        public static readonly string CN_NewString3 = "NewString3";
        public static readonly string CN_OriginalString4 = "OriginalString4";
        public static readonly string CN_NewString4 = "NewString4";
        public static readonly string CN_OriginalString5 = "OriginalString5";
        public static readonly string CN_NewString5 = "NewString5";
        public static readonly string CN_OriginalString6 = "OriginalString6";
        public static readonly string CN_NewString6 = "NewString6";
        public static readonly string CN_OriginalString7 = "OriginalString7";
        public static readonly string CN_NewString7 = "NewString7";
        public static readonly string CN_OriginalString8 = "OriginalString8";
        public static readonly string CN_NewString8 = "NewString8";
        public static readonly string CN_OnlyFor = "OnlyFor";
        public static readonly string CN_EstimateNumber = "EstimateNumber";
        public static readonly string CN_EstimateDateFrom = "EstimateDateFrom";
        public static readonly string CN_EstimateDateTo = "EstimateDateTo";
        public static readonly string CN_CustomerName = "CustomerName";
        public static readonly string CN_ProjectName = "ProjectName";
        public static readonly string CN_Model = "Model";
        public static readonly string CN_Stores = "Stores";
        public static readonly string CN_ProductCodes = "ProductCodes";
        public static readonly string CN_Style = "Style";
        public static readonly string CN_ItemNumber = "ItemNumber";
        public static readonly string CN_Color = "Color";
        public static readonly string CN_Area = "Area";
        public static readonly string CN_Supplier = "Supplier";
        public static readonly string CN_SerialNumber = "SerialNumber";
        public static readonly string CN_ExcludeContractPricing = "ExcludeContractPricing";
        public static readonly string CN_NewPriceListSeqNum = "NewPriceListSeqNum";
        public static readonly string CN_OriginalPriceListSeqNum = "OriginalPriceListSeqNum";
        public static readonly string CN_NewColorSeqNum = "NewColorSeqNum";
        public static readonly string CN_OriginalColorSeqNum = "OriginalColorSeqNum";
        public static readonly string CN_CustomerSeqNum = "CustomerSeqNum";
        public static readonly string CN_InsertedBy = "InsertedBy";
        public static readonly string CN_InsertedDateTime = "InsertedDateTime";
        public static readonly string CN_LastChangedBy = "LastChangedBy";
        public static readonly string CN_LastChangedDateTime = "LastChangedDateTime";

        /// <summary>
        /// Lengths handed to SqlHelper.AddWithValue together with SqlDbType.VarChar for the string
        /// parameters in Save, one per string column. CustomerName uses 80, the audit and
        /// original/new text columns 100, and the -1 entries are passed through as they stand.
        /// </summary>
        public static readonly int ORIGINALSTRING1_SIZE = 100;
        public static readonly int NEWSTRING1_SIZE = 100;
        public static readonly int ORIGINALSTRING2_SIZE = 100;
        public static readonly int NEWSTRING2_SIZE = 100;
        public static readonly int ORIGINALSTRING3_SIZE = 100;
        public static readonly int NEWSTRING3_SIZE = 100;
        public static readonly int ORIGINALSTRING4_SIZE = 100;
        public static readonly int NEWSTRING4_SIZE = 100;
        public static readonly int ORIGINALSTRING5_SIZE = 100;
        public static readonly int NEWSTRING5_SIZE = 100;
        public static readonly int ORIGINALSTRING6_SIZE = 100;
        public static readonly int NEWSTRING6_SIZE = 100;
        public static readonly int ORIGINALSTRING7_SIZE = 100;
        public static readonly int NEWSTRING7_SIZE = 100;
        public static readonly int ORIGINALSTRING8_SIZE = 100;
        public static readonly int NEWSTRING8_SIZE = 100;
        public static readonly int ESTIMATENUMBER_SIZE = -1;
        public static readonly int CUSTOMERNAME_SIZE = 80;
        public static readonly int PROJECTNAME_SIZE = -1;
        public static readonly int MODEL_SIZE = -1;
        public static readonly int STORES_SIZE = -1;
        public static readonly int PRODUCTCODES_SIZE = -1;
        public static readonly int STYLE_SIZE = -1;
        public static readonly int ITEMNUMBER_SIZE = -1;
        public static readonly int COLOR_SIZE = -1;
        public static readonly int AREA_SIZE = -1;
        public static readonly int SUPPLIER_SIZE = -1;
        public static readonly int SERIALNUMBER_SIZE = -1;
        public static readonly int INSERTEDBY_SIZE = 100;
        public static readonly int LASTCHANGEDBY_SIZE = 100;

        /// <summary>
        /// Snapshot fields: each holds the column value as last loaded by Init, or the constructor
        /// default, and the property setters never touch them. Save's update branch writes a column
        /// only where its property differs from its snapshot, so code that assigns a snapshot
        /// directly hides that change from the next update.
        /// </summary>
        private int _seqnum;
        private int _rangeEditType;
        private int _fieldToChange;
        private double _originalNumberic;
        private double _newNumberic;
        private string _originalString1;
        private string _newString1;
        private string _originalString2;
        private string _newString2;
        private string _originalString3;
        private string _newString3;
        private string _originalString4;
        private string _newString4;
        private string _originalString5;
        private string _newString5;
        private string _originalString6;
        private string _newString6;
        private string _originalString7;
        private string _newString7;
        private string _originalString8;
        private string _newString8;
        /// <summary>
        /// Stored in a byte column; Init turns it into a bool, and Save sends it back as a bool
        /// parameter.
        /// </summary>
        private bool _onlyFor;
        private string _estimateNumber;
        /// <summary>
        /// Dates use the project's Date type and are parsed from string columns by
        /// Date.DateFromString; null means no date was given in the filter.
        /// </summary>
        private Date _estimateDateFrom;
        private Date _estimateDateTo;
        private string _customerName;
        private string _projectName;
        private string _model;
        private string _stores;
        private string _productCodes;
        private string _style;
        private string _itemNumber;
        private string _color;
        private string _area;
        private string _supplier;
        private string _serialNumber;
        private bool _excludeContractPricing;
        /// <summary>
        /// Price list, color and customer keys are plain ints with 0 as the no-value default;
        /// FromFilter turns a null CustomerSeqNum from the filter into 0.
        /// </summary>
        private int _newPriceListSeqNum;
        private int _originalPriceListSeqNum;
        private int _newColorSeqNum;
        private int _originalColorSeqNum;
        private int _customerSeqNum;
        private string _insertedBy;
        /// <summary>
        /// Nullable because an unsaved object has no timestamp. Save's update turns a null here
        /// into an IS NULL test, so this value takes part in the concurrency check.
        /// </summary>
        private DateTime? _insertedDateTime;
        private string _lastChangedBy;
        private DateTime? _lastChangedDateTime;

        /// <summary>
        /// Sets every property and its snapshot to the same default (0, empty string, false or
        /// null), so a fresh object has no pending changes and ExistsInDatabase is false because
        /// Seqnum is 0. AddOnInit(true) is the call made for a new object; the reader constructor
        /// makes a second call with false after loading.
        /// </summary>
        public JERangeEditAuditLog()
        {
            Seqnum = _seqnum = 0;
            RangeEditType = _rangeEditType = 0;
            FieldToChange = _fieldToChange = 0;
            OriginalNumberic = _originalNumberic = 0;
            NewNumberic = _newNumberic = 0;
            OriginalString1 = _originalString1 = "";
            NewString1 = _newString1 = "";
            OriginalString2 = _originalString2 = "";
            NewString2 = _newString2 = "";
            OriginalString3 = _originalString3 = "";
            NewString3 = _newString3 = "";
            OriginalString4 = _originalString4 = "";
            NewString4 = _newString4 = "";
            OriginalString5 = _originalString5 = "";
            NewString5 = _newString5 = "";
            OriginalString6 = _originalString6 = "";
            NewString6 = _newString6 = "";
            OriginalString7 = _originalString7 = "";
            NewString7 = _newString7 = "";
            OriginalString8 = _originalString8 = "";
            NewString8 = _newString8 = "";
            OnlyFor = _onlyFor = false;
            EstimateNumber = _estimateNumber = "";
            EstimateDateFrom = _estimateDateFrom = null;
            EstimateDateTo = _estimateDateTo = null;
            CustomerName = _customerName = "";
            ProjectName = _projectName = "";
            Model = _model = "";
            Stores = _stores = "";
            ProductCodes = _productCodes = "";
            Style = _style = "";
            ItemNumber = _itemNumber = "";
            Color = _color = "";
            Area = _area = "";
            Supplier = _supplier = "";
            SerialNumber = _serialNumber = "";
            ExcludeContractPricing = _excludeContractPricing = false;
            NewPriceListSeqNum = _newPriceListSeqNum = 0;
            OriginalPriceListSeqNum = _originalPriceListSeqNum = 0;
            NewColorSeqNum = _newColorSeqNum = 0;
            OriginalColorSeqNum = _originalColorSeqNum = 0;
            CustomerSeqNum = _customerSeqNum = 0;
            InsertedBy = _insertedBy = "";
            InsertedDateTime = _insertedDateTime = null;
            LastChangedBy = _lastChangedBy = "";
            LastChangedDateTime = _lastChangedDateTime = null;
            AddOnInit(true);
        }

        /// <summary>
        /// Chains to the parameterless constructor first, so AddOnInit runs once with true, then
        /// Init overwrites the defaults and AddOnInit runs again with false. The reader must
        /// already be positioned on a row whose columns follow BASE_QUERY's order.
        /// </summary>
        internal JERangeEditAuditLog(SqlDataReader rs) : this()
        {
            Init(rs);
            AddOnInit(false);
        }

        /// <summary>
        /// Copies the current reader row into both each property and its snapshot by ordinal, so
        /// after loading nothing counts as changed and any unsaved property edits are lost.
        /// Ordinals 0 to 45 follow BASE_QUERY's column order; adding or moving a column there means
        /// renumbering here. GetInt32, GetDouble, GetString and GetByte throw on a NULL column, so
        /// only the two audit timestamps, read through SqlHelper.GetNullableDate, may hold NULL in
        /// the table.
        /// </summary>
        private void Init(SqlDataReader rs)
        {
            Seqnum = _seqnum = rs.GetInt32(0);
            RangeEditType = _rangeEditType = rs.GetInt32(1);
            FieldToChange = _fieldToChange = rs.GetInt32(2);
            // The two numeric columns are read as doubles; Save later compares them exactly, so
            // any difference at all marks the column as changed.
            OriginalNumberic = _originalNumberic = rs.GetDouble(3);
            NewNumberic = _newNumberic = rs.GetDouble(4);
            // Text goes through Utilities.EvalStringIgnoreTab before it reaches the property.
            // Because the snapshot receives the same processed value, Save compares against what
            // the property held on load, not against the raw column.
            OriginalString1 = _originalString1 = Utilities.EvalStringIgnoreTab(rs.GetString(5));
            NewString1 = _newString1 = Utilities.EvalStringIgnoreTab(rs.GetString(6));
            OriginalString2 = _originalString2 = Utilities.EvalStringIgnoreTab(rs.GetString(7));
            NewString2 = _newString2 = Utilities.EvalStringIgnoreTab(rs.GetString(8));
            OriginalString3 = _originalString3 = Utilities.EvalStringIgnoreTab(rs.GetString(9));
            NewString3 = _newString3 = Utilities.EvalStringIgnoreTab(rs.GetString(10));
            OriginalString4 = _originalString4 = Utilities.EvalStringIgnoreTab(rs.GetString(11));
            NewString4 = _newString4 = Utilities.EvalStringIgnoreTab(rs.GetString(12));
            OriginalString5 = _originalString5 = Utilities.EvalStringIgnoreTab(rs.GetString(13));
            NewString5 = _newString5 = Utilities.EvalStringIgnoreTab(rs.GetString(14));
            OriginalString6 = _originalString6 = Utilities.EvalStringIgnoreTab(rs.GetString(15));
            NewString6 = _newString6 = Utilities.EvalStringIgnoreTab(rs.GetString(16));
            OriginalString7 = _originalString7 = Utilities.EvalStringIgnoreTab(rs.GetString(17));
            NewString7 = _newString7 = Utilities.EvalStringIgnoreTab(rs.GetString(18));
            OriginalString8 = _originalString8 = Utilities.EvalStringIgnoreTab(rs.GetString(19));
            NewString8 = _newString8 = Utilities.EvalStringIgnoreTab(rs.GetString(20));
            // The flag columns are read as a byte and converted to bool by Utilities.ConvertType,
            // with false as its fallback value.
            OnlyFor = _onlyFor = Utilities.ConvertType<bool>(rs.GetByte(21), false);
            EstimateNumber = _estimateNumber = Utilities.EvalStringIgnoreTab(rs.GetString(22));
            // Estimate dates come back from the reader as strings and are parsed by
            // Date.DateFromString into the property and snapshot alike.
            EstimateDateFrom = _estimateDateFrom = Date.DateFromString(rs.GetString(23));
            EstimateDateTo = _estimateDateTo = Date.DateFromString(rs.GetString(24));
            CustomerName = _customerName = Utilities.EvalStringIgnoreTab(rs.GetString(25));
            ProjectName = _projectName = Utilities.EvalStringIgnoreTab(rs.GetString(26));
            Model = _model = Utilities.EvalStringIgnoreTab(rs.GetString(27));
            Stores = _stores = Utilities.EvalStringIgnoreTab(rs.GetString(28));
            ProductCodes = _productCodes = Utilities.EvalStringIgnoreTab(rs.GetString(29));
            Style = _style = Utilities.EvalStringIgnoreTab(rs.GetString(30));
            ItemNumber = _itemNumber = Utilities.EvalStringIgnoreTab(rs.GetString(31));
            Color = _color = Utilities.EvalStringIgnoreTab(rs.GetString(32));
            Area = _area = Utilities.EvalStringIgnoreTab(rs.GetString(33));
            Supplier = _supplier = Utilities.EvalStringIgnoreTab(rs.GetString(34));
            SerialNumber = _serialNumber = Utilities.EvalStringIgnoreTab(rs.GetString(35));
            // Same byte-to-bool conversion as OnlyFor, with false as the fallback.
            ExcludeContractPricing = _excludeContractPricing = Utilities.ConvertType<bool>(rs.GetByte(36), false);
            NewPriceListSeqNum = _newPriceListSeqNum = rs.GetInt32(37);
            OriginalPriceListSeqNum = _originalPriceListSeqNum = rs.GetInt32(38);
            NewColorSeqNum = _newColorSeqNum = rs.GetInt32(39);
            OriginalColorSeqNum = _originalColorSeqNum = rs.GetInt32(40);
            CustomerSeqNum = _customerSeqNum = rs.GetInt32(41);
            InsertedBy = _insertedBy = Utilities.EvalStringIgnoreTab(rs.GetString(42));
            // A NULL column becomes a null DateTime? here; the LastChangedDateTime read by this
            // step is the value Save's update later matches on.
            InsertedDateTime = _insertedDateTime = SqlHelper.GetNullableDate(rs, 43);
            LastChangedBy = _lastChangedBy = Utilities.EvalStringIgnoreTab(rs.GetString(44));
            LastChangedDateTime = _lastChangedDateTime = SqlHelper.GetNullableDate(rs, 45);
        }

        /// <summary>
        /// Key and identity of the object: 0 while unsaved, set by the insert in Save from the
        /// returned identity, and set back to 0 by a successful Delete. The setter is internal, so
        /// code outside the assembly can't point the object at another row.
        /// </summary>
        public int Seqnum { get; internal set; }
        public int RangeEditType { get; set; }
        public int FieldToChange { get; set; }
        public double OriginalNumberic { get; set; }
        public double NewNumberic { get; set; }
        public string OriginalString1 { get; set; }
        public string NewString1 { get; set; }
        public string OriginalString2 { get; set; }
        public string NewString2 { get; set; }
        public string OriginalString3 { get; set; }
        public string NewString3 { get; set; }
        public string OriginalString4 { get; set; }
        public string NewString4 { get; set; }
        public string OriginalString5 { get; set; }
        public string NewString5 { get; set; }
        public string OriginalString6 { get; set; }
        public string NewString6 { get; set; }
        public string OriginalString7 { get; set; }
        public string NewString7 { get; set; }
        public string OriginalString8 { get; set; }
        public string NewString8 { get; set; }
        public bool OnlyFor { get; set; }
        public string EstimateNumber { get; set; }
        public Date EstimateDateFrom { get; set; }
        public Date EstimateDateTo { get; set; }
        public string CustomerName { get; set; }
        public string ProjectName { get; set; }
        public string Model { get; set; }
        public string Stores { get; set; }
        public string ProductCodes { get; set; }
        public string Style { get; set; }
        public string ItemNumber { get; set; }
        public string Color { get; set; }
        public string Area { get; set; }
        public string Supplier { get; set; }
        public string SerialNumber { get; set; }
        public bool ExcludeContractPricing { get; set; }
        public int NewPriceListSeqNum { get; set; }
        public int OriginalPriceListSeqNum { get; set; }
        public int NewColorSeqNum { get; set; }
        public int OriginalColorSeqNum { get; set; }
        public int CustomerSeqNum { get; set; }
        /// <summary>
        /// The four audit properties have internal setters and are never sent by Save; they change
        /// only through Init and through Delete's reset.
        /// </summary>
        public string InsertedBy { get; internal set; }
        public DateTime? InsertedDateTime { get; internal set; }
        public string LastChangedBy { get; internal set; }
        public DateTime? LastChangedDateTime { get; internal set; }

        public override bool ExistsInDatabase
        {
            // Based on the key alone, with no query made, so the answer reflects the last insert,
            // load or delete done through this object.
            get { return Seqnum != 0; }
        }

        public override bool IsInsert
        {
            // True exactly while Seqnum is 0.
            get { return !ExistsInDatabase; }
        }

        public override string DefaultFriendlyIdentity
        {
            // The key as text: "42" for Seqnum 42, "0" for an unsaved object.
            get { return Seqnum + ""; }
        }

        public override string DefaultFriendlyName
        {
            // Every instance reports the table name, so this never tells two entries apart;
            // DefaultFriendlyIdentity does that.
            get { return TABLE; }
        }

        /// <summary>
        /// An update writes only the columns changed since the row was loaded, and matches the row on
        /// the LastChangedDateTime read with it, so a row someone else saved meanwhile is not
        /// overwritten: the update then reports an error. After a write the row is reloaded.
        /// </summary>
        public override OperationResponseList Save(bool skipValidation = false)
        {
            // Chooses Update or Insert from the key at this point. That choice is what the
            // validator is asked about, and the same key test picks the SQL branch below.
            OperationResponseList ores = new OperationResponseList(ExistsInDatabase ? ModelOperation.Update : ModelOperation.Insert, skipValidation, this);
            try
            {
                // The command comes from DbLogon.SqlCommand and is disposed when the block ends.
                // PreSave runs inside the block and before validation, so any property changes it
                // makes are validated and saved with the rest.
                using (SqlCommand cmd = DbLogon.SqlCommand)
                {
                    PreSave(ores, skipValidation);
                    // With skipValidation true the validator is not consulted at all; both static
                    // range-edit methods below save that way.
                    if (!skipValidation)
                    {
                        ores.Validation = GetDataValidator().Validate(ores.Operation);
                    }
                    // Any error already in ores, from PreSave or from validation, stops here:
                    // nothing is written and PostSave is not called.
                    if (!ores.IsError)
                    {
                        // Stays null when an update finds nothing changed; that null keeps the
                        // empty case from adding a Save result or reloading the row.
                        SqlResponse res = null;
                        if (ExistsInDatabase)
                        {
                            // Each changed column appends ",[Col]=@Col" and adds its parameter in
                            // the same statement. A parameter is added only with its SET entry, so
                            // the command never carries unused parameters, and unchanged columns
                            // keep what the row already has.
                            string set = "";
                            if (RangeEditType != _rangeEditType) { set += ",[RangeEditType]=@RangeEditType"; SqlHelper.AddWithValue(cmd, "@RangeEditType", RangeEditType); }
                            if (FieldToChange != _fieldToChange) { set += ",[FieldToChange]=@FieldToChange"; SqlHelper.AddWithValue(cmd, "@FieldToChange", FieldToChange); }
                            if (OriginalNumberic != _originalNumberic) { set += ",[OriginalNumberic]=@OriginalNumberic"; SqlHelper.AddWithValue(cmd, "@OriginalNumberic", OriginalNumberic); }
                            if (NewNumberic != _newNumberic) { set += ",[NewNumberic]=@NewNumberic"; SqlHelper.AddWithValue(cmd, "@NewNumberic", NewNumberic); }
                            // String columns are sent as VarChar with the column's size constant,
                            // after the base class's EvalSqlString(false, true, ...) prepares the
                            // value. The same call is used for every string column, here and in
                            // the insert.
                            if (OriginalString1 != _originalString1) { set += ",[OriginalString1]=@OriginalString1"; SqlHelper.AddWithValue(cmd, "@OriginalString1", SqlDbType.VarChar, ORIGINALSTRING1_SIZE, EvalSqlString(false, true, OriginalString1)); }
                            if (NewString1 != _newString1) { set += ",[NewString1]=@NewString1"; SqlHelper.AddWithValue(cmd, "@NewString1", SqlDbType.VarChar, NEWSTRING1_SIZE, EvalSqlString(false, true, NewString1)); }
                            if (OriginalString2 != _originalString2) { set += ",[OriginalString2]=@OriginalString2"; SqlHelper.AddWithValue(cmd, "@OriginalString2", SqlDbType.VarChar, ORIGINALSTRING2_SIZE, EvalSqlString(false, true, OriginalString2)); }
                            if (NewString2 != _newString2) { set += ",[NewString2]=@NewString2"; SqlHelper.AddWithValue(cmd, "@NewString2", SqlDbType.VarChar, NEWSTRING2_SIZE, EvalSqlString(false, true, NewString2)); }
                            if (OriginalString3 != _originalString3) { set += ",[OriginalString3]=@OriginalString3"; SqlHelper.AddWithValue(cmd, "@OriginalString3", SqlDbType.VarChar, ORIGINALSTRING3_SIZE, EvalSqlString(false, true, OriginalString3)); }
                            if (NewString3 != _newString3) { set += ",[NewString3]=@NewString3"; SqlHelper.AddWithValue(cmd, "@NewString3", SqlDbType.VarChar, NEWSTRING3_SIZE, EvalSqlString(false, true, NewString3)); }
                            if (OriginalString4 != _originalString4) { set += ",[OriginalString4]=@OriginalString4"; SqlHelper.AddWithValue(cmd, "@OriginalString4", SqlDbType.VarChar, ORIGINALSTRING4_SIZE, EvalSqlString(false, true, OriginalString4)); }
                            if (NewString4 != _newString4) { set += ",[NewString4]=@NewString4"; SqlHelper.AddWithValue(cmd, "@NewString4", SqlDbType.VarChar, NEWSTRING4_SIZE, EvalSqlString(false, true, NewString4)); }
                            if (OriginalString5 != _originalString5) { set += ",[OriginalString5]=@OriginalString5"; SqlHelper.AddWithValue(cmd, "@OriginalString5", SqlDbType.VarChar, ORIGINALSTRING5_SIZE, EvalSqlString(false, true, OriginalString5)); }
                            if (NewString5 != _newString5) { set += ",[NewString5]=@NewString5"; SqlHelper.AddWithValue(cmd, "@NewString5", SqlDbType.VarChar, NEWSTRING5_SIZE, EvalSqlString(false, true, NewString5)); }
                            if (OriginalString6 != _originalString6) { set += ",[OriginalString6]=@OriginalString6"; SqlHelper.AddWithValue(cmd, "@OriginalString6", SqlDbType.VarChar, ORIGINALSTRING6_SIZE, EvalSqlString(false, true, OriginalString6)); }
                            if (NewString6 != _newString6) { set += ",[NewString6]=@NewString6"; SqlHelper.AddWithValue(cmd, "@NewString6", SqlDbType.VarChar, NEWSTRING6_SIZE, EvalSqlString(false, true, NewString6)); }
                            if (OriginalString7 != _originalString7) { set += ",[OriginalString7]=@OriginalString7"; SqlHelper.AddWithValue(cmd, "@OriginalString7", SqlDbType.VarChar, ORIGINALSTRING7_SIZE, EvalSqlString(false, true, OriginalString7)); }
                            if (NewString7 != _newString7) { set += ",[NewString7]=@NewString7"; SqlHelper.AddWithValue(cmd, "@NewString7", SqlDbType.VarChar, NEWSTRING7_SIZE, EvalSqlString(false, true, NewString7)); }
                            if (OriginalString8 != _originalString8) { set += ",[OriginalString8]=@OriginalString8"; SqlHelper.AddWithValue(cmd, "@OriginalString8", SqlDbType.VarChar, ORIGINALSTRING8_SIZE, EvalSqlString(false, true, OriginalString8)); }
                            if (NewString8 != _newString8) { set += ",[NewString8]=@NewString8"; SqlHelper.AddWithValue(cmd, "@NewString8", SqlDbType.VarChar, NEWSTRING8_SIZE, EvalSqlString(false, true, NewString8)); }
                            // Flags are compared as bool and sent as bool parameters, though Init
                            // reads them as bytes.
                            if (OnlyFor != _onlyFor) { set += ",[OnlyFor]=@OnlyFor"; SqlHelper.AddWithValue(cmd, "@OnlyFor", OnlyFor); }
                            if (EstimateNumber != _estimateNumber) { set += ",[EstimateNumber]=@EstimateNumber"; SqlHelper.AddWithValue(cmd, "@EstimateNumber", SqlDbType.VarChar, ESTIMATENUMBER_SIZE, EvalSqlString(false, true, EstimateNumber)); }
                            if (EstimateDateFrom != _estimateDateFrom) { set += ",[EstimateDateFrom]=@EstimateDateFrom"; SqlHelper.AddWithValue(cmd, "@EstimateDateFrom", EstimateDateFrom); }
                            if (EstimateDateTo != _estimateDateTo) { set += ",[EstimateDateTo]=@EstimateDateTo"; SqlHelper.AddWithValue(cmd, "@EstimateDateTo", EstimateDateTo); }
                            if (CustomerName != _customerName) { set += ",[CustomerName]=@CustomerName"; SqlHelper.AddWithValue(cmd, "@CustomerName", SqlDbType.VarChar, CUSTOMERNAME_SIZE, EvalSqlString(false, true, CustomerName)); }
                            if (ProjectName != _projectName) { set += ",[ProjectName]=@ProjectName"; SqlHelper.AddWithValue(cmd, "@ProjectName", SqlDbType.VarChar, PROJECTNAME_SIZE, EvalSqlString(false, true, ProjectName)); }
                            if (Model != _model) { set += ",[Model]=@Model"; SqlHelper.AddWithValue(cmd, "@Model", SqlDbType.VarChar, MODEL_SIZE, EvalSqlString(false, true, Model)); }
                            if (Stores != _stores) { set += ",[Stores]=@Stores"; SqlHelper.AddWithValue(cmd, "@Stores", SqlDbType.VarChar, STORES_SIZE, EvalSqlString(false, true, Stores)); }
                            if (ProductCodes != _productCodes) { set += ",[ProductCodes]=@ProductCodes"; SqlHelper.AddWithValue(cmd, "@ProductCodes", SqlDbType.VarChar, PRODUCTCODES_SIZE, EvalSqlString(false, true, ProductCodes)); }
                            if (Style != _style) { set += ",[Style]=@Style"; SqlHelper.AddWithValue(cmd, "@Style", SqlDbType.VarChar, STYLE_SIZE, EvalSqlString(false, true, Style)); }
                            if (ItemNumber != _itemNumber) { set += ",[ItemNumber]=@ItemNumber"; SqlHelper.AddWithValue(cmd, "@ItemNumber", SqlDbType.VarChar, ITEMNUMBER_SIZE, EvalSqlString(false, true, ItemNumber)); }
                            if (Color != _color) { set += ",[Color]=@Color"; SqlHelper.AddWithValue(cmd, "@Color", SqlDbType.VarChar, COLOR_SIZE, EvalSqlString(false, true, Color)); }
                            if (Area != _area) { set += ",[Area]=@Area"; SqlHelper.AddWithValue(cmd, "@Area", SqlDbType.VarChar, AREA_SIZE, EvalSqlString(false, true, Area)); }
                            if (Supplier != _supplier) { set += ",[Supplier]=@Supplier"; SqlHelper.AddWithValue(cmd, "@Supplier", SqlDbType.VarChar, SUPPLIER_SIZE, EvalSqlString(false, true, Supplier)); }
                            if (SerialNumber != _serialNumber) { set += ",[SerialNumber]=@SerialNumber"; SqlHelper.AddWithValue(cmd, "@SerialNumber", SqlDbType.VarChar, SERIALNUMBER_SIZE, EvalSqlString(false, true, SerialNumber)); }
                            if (ExcludeContractPricing != _excludeContractPricing) { set += ",[ExcludeContractPricing]=@ExcludeContractPricing"; SqlHelper.AddWithValue(cmd, "@ExcludeContractPricing", ExcludeContractPricing); }
                            if (NewPriceListSeqNum != _newPriceListSeqNum) { set += ",[NewPriceListSeqNum]=@NewPriceListSeqNum"; SqlHelper.AddWithValue(cmd, "@NewPriceListSeqNum", NewPriceListSeqNum); }
                            if (OriginalPriceListSeqNum != _originalPriceListSeqNum) { set += ",[OriginalPriceListSeqNum]=@OriginalPriceListSeqNum"; SqlHelper.AddWithValue(cmd, "@OriginalPriceListSeqNum", OriginalPriceListSeqNum); }
                            if (NewColorSeqNum != _newColorSeqNum) { set += ",[NewColorSeqNum]=@NewColorSeqNum"; SqlHelper.AddWithValue(cmd, "@NewColorSeqNum", NewColorSeqNum); }
                            if (OriginalColorSeqNum != _originalColorSeqNum) { set += ",[OriginalColorSeqNum]=@OriginalColorSeqNum"; SqlHelper.AddWithValue(cmd, "@OriginalColorSeqNum", OriginalColorSeqNum); }
                            if (CustomerSeqNum != _customerSeqNum) { set += ",[CustomerSeqNum]=@CustomerSeqNum"; SqlHelper.AddWithValue(cmd, "@CustomerSeqNum", CustomerSeqNum); }
                            // Nothing changed: no UPDATE runs, res stays null, and control goes
                            // straight to PostSave.
                            if (set.Length > 0)
                            {
                                // Substring(1) drops the leading comma of the first entry. With
                                // only RangeEditType and Color changed, set is
                                // ",[RangeEditType]=@RangeEditType,[Color]=@Color" and the
                                // statement reads "SET
                                // [RangeEditType]=@RangeEditType,[Color]=@Color". The WHERE adds
                                // the LastChangedDateTime read with the row, or IS NULL when there
                                // was none, because = NULL never matches in SQL.
                                cmd.CommandText = "UPDATE [dbo].[JERangeEditAuditLog] SET " + set.Substring(1) + " WHERE [Seqnum]=@Seqnum AND " +
                                    (LastChangedDateTime.HasValue ? "[LastChangedDateTime]=@LastChangedDateTime" : "[LastChangedDateTime] IS NULL");
                                SqlHelper.AddWithValue(cmd, "@Seqnum", Seqnum);
                                // The parameter is added only when the WHERE text refers to it,
                                // keeping the SQL and the parameter list in step.
                                if (LastChangedDateTime.HasValue)
                                {
                                    SqlHelper.AddWithValue(cmd, "@LastChangedDateTime", LastChangedDateTime.Value);
                                }
                                res = SqlHelper.ExecuteUpdateWithErrorReporting(cmd, 1);
                            }
                        }
                        else
                        {
                            // The insert lists every data column and leaves out Seqnum and the
                            // four audit columns. Seqnum comes back as the identity, and the audit
                            // values reach the object only through the Refresh below. A column
                            // added to the class must go into this list, into the parameters under
                            // it, into the update branch, into Init and into BASE_QUERY.
                            cmd.CommandText = "INSERT INTO [dbo].[JERangeEditAuditLog] ([RangeEditType],[FieldToChange],[OriginalNumberic],[NewNumberic],[OriginalString1],[NewString1],[OriginalString2],[NewString2],[OriginalString3],[NewString3],[OriginalString4],[NewString4],[OriginalString5],[NewString5],[OriginalString6],[NewString6],[OriginalString7],[NewString7],[OriginalString8],[NewString8],[OnlyFor],[EstimateNumber],[EstimateDateFrom],[EstimateDateTo],[CustomerName],[ProjectName],[Model],[Stores],[ProductCodes],[Style],[ItemNumber],[Color],[Area],[Supplier],[SerialNumber],[ExcludeContractPricing],[NewPriceListSeqNum],[OriginalPriceListSeqNum],[NewColorSeqNum],[OriginalColorSeqNum],[CustomerSeqNum]) VALUES (@RangeEditType,@FieldToChange,@OriginalNumberic,@NewNumberic,@OriginalString1,@NewString1,@OriginalString2,@NewString2,@OriginalString3,@NewString3,@OriginalString4,@NewString4,@OriginalString5,@NewString5,@OriginalString6,@NewString6,@OriginalString7,@NewString7,@OriginalString8,@NewString8,@OnlyFor,@EstimateNumber,@EstimateDateFrom,@EstimateDateTo,@CustomerName,@ProjectName,@Model,@Stores,@ProductCodes,@Style,@ItemNumber,@Color,@Area,@Supplier,@SerialNumber,@ExcludeContractPricing,@NewPriceListSeqNum,@OriginalPriceListSeqNum,@NewColorSeqNum,@OriginalColorSeqNum,@CustomerSeqNum)";
                            // Every data column gets a parameter, including those still at their
                            // defaults, so the new row holds the object's full state.
                            SqlHelper.AddWithValue(cmd, "@RangeEditType", RangeEditType);
                            SqlHelper.AddWithValue(cmd, "@FieldToChange", FieldToChange);
                            SqlHelper.AddWithValue(cmd, "@OriginalNumberic", OriginalNumberic);
                            SqlHelper.AddWithValue(cmd, "@NewNumberic", NewNumberic);
                            SqlHelper.AddWithValue(cmd, "@OriginalString1", SqlDbType.VarChar, ORIGINALSTRING1_SIZE, EvalSqlString(false, true, OriginalString1));
                            SqlHelper.AddWithValue(cmd, "@NewString1", SqlDbType.VarChar, NEWSTRING1_SIZE, EvalSqlString(false, true, NewString1));
                            SqlHelper.AddWithValue(cmd, "@OriginalString2", SqlDbType.VarChar, ORIGINALSTRING2_SIZE, EvalSqlString(false, true, OriginalString2));
                            SqlHelper.AddWithValue(cmd, "@NewString2", SqlDbType.VarChar, NEWSTRING2_SIZE, EvalSqlString(false, true, NewString2));
                            SqlHelper.AddWithValue(cmd, "@OriginalString3", SqlDbType.VarChar, ORIGINALSTRING3_SIZE, EvalSqlString(false, true, OriginalString3));
                            SqlHelper.AddWithValue(cmd, "@NewString3", SqlDbType.VarChar, NEWSTRING3_SIZE, EvalSqlString(false, true, NewString3));
                            SqlHelper.AddWithValue(cmd, "@OriginalString4", SqlDbType.VarChar, ORIGINALSTRING4_SIZE, EvalSqlString(false, true, OriginalString4));
                            SqlHelper.AddWithValue(cmd, "@NewString4", SqlDbType.VarChar, NEWSTRING4_SIZE, EvalSqlString(false, true, NewString4));
                            SqlHelper.AddWithValue(cmd, "@OriginalString5", SqlDbType.VarChar, ORIGINALSTRING5_SIZE, EvalSqlString(false, true, OriginalString5));
                            SqlHelper.AddWithValue(cmd, "@NewString5", SqlDbType.VarChar, NEWSTRING5_SIZE, EvalSqlString(false, true, NewString5));
                            SqlHelper.AddWithValue(cmd, "@OriginalString6", SqlDbType.VarChar, ORIGINALSTRING6_SIZE, EvalSqlString(false, true, OriginalString6));
                            SqlHelper.AddWithValue(cmd, "@NewString6", SqlDbType.VarChar, NEWSTRING6_SIZE, EvalSqlString(false, true, NewString6));
                            SqlHelper.AddWithValue(cmd, "@OriginalString7", SqlDbType.VarChar, ORIGINALSTRING7_SIZE, EvalSqlString(false, true, OriginalString7));
                            SqlHelper.AddWithValue(cmd, "@NewString7", SqlDbType.VarChar, NEWSTRING7_SIZE, EvalSqlString(false, true, NewString7));
                            SqlHelper.AddWithValue(cmd, "@OriginalString8", SqlDbType.VarChar, ORIGINALSTRING8_SIZE, EvalSqlString(false, true, OriginalString8));
                            SqlHelper.AddWithValue(cmd, "@NewString8", SqlDbType.VarChar, NEWSTRING8_SIZE, EvalSqlString(false, true, NewString8));
                            SqlHelper.AddWithValue(cmd, "@OnlyFor", OnlyFor);
                            SqlHelper.AddWithValue(cmd, "@EstimateNumber", SqlDbType.VarChar, ESTIMATENUMBER_SIZE, EvalSqlString(false, true, EstimateNumber));
                            SqlHelper.AddWithValue(cmd, "@EstimateDateFrom", EstimateDateFrom);
                            SqlHelper.AddWithValue(cmd, "@EstimateDateTo", EstimateDateTo);
                            SqlHelper.AddWithValue(cmd, "@CustomerName", SqlDbType.VarChar, CUSTOMERNAME_SIZE, EvalSqlString(false, true, CustomerName));
                            SqlHelper.AddWithValue(cmd, "@ProjectName", SqlDbType.VarChar, PROJECTNAME_SIZE, EvalSqlString(false, true, ProjectName));
                            SqlHelper.AddWithValue(cmd, "@Model", SqlDbType.VarChar, MODEL_SIZE, EvalSqlString(false, true, Model));
                            SqlHelper.AddWithValue(cmd, "@Stores", SqlDbType.VarChar, STORES_SIZE, EvalSqlString(false, true, Stores));
                            SqlHelper.AddWithValue(cmd, "@ProductCodes", SqlDbType.VarChar, PRODUCTCODES_SIZE, EvalSqlString(false, true, ProductCodes));
                            SqlHelper.AddWithValue(cmd, "@Style", SqlDbType.VarChar, STYLE_SIZE, EvalSqlString(false, true, Style));
                            SqlHelper.AddWithValue(cmd, "@ItemNumber", SqlDbType.VarChar, ITEMNUMBER_SIZE, EvalSqlString(false, true, ItemNumber));
                            SqlHelper.AddWithValue(cmd, "@Color", SqlDbType.VarChar, COLOR_SIZE, EvalSqlString(false, true, Color));
                            SqlHelper.AddWithValue(cmd, "@Area", SqlDbType.VarChar, AREA_SIZE, EvalSqlString(false, true, Area));
                            SqlHelper.AddWithValue(cmd, "@Supplier", SqlDbType.VarChar, SUPPLIER_SIZE, EvalSqlString(false, true, Supplier));
                            SqlHelper.AddWithValue(cmd, "@SerialNumber", SqlDbType.VarChar, SERIALNUMBER_SIZE, EvalSqlString(false, true, SerialNumber));
                            SqlHelper.AddWithValue(cmd, "@ExcludeContractPricing", ExcludeContractPricing);
                            SqlHelper.AddWithValue(cmd, "@NewPriceListSeqNum", NewPriceListSeqNum);
                            SqlHelper.AddWithValue(cmd, "@OriginalPriceListSeqNum", OriginalPriceListSeqNum);
                            SqlHelper.AddWithValue(cmd, "@NewColorSeqNum", NewColorSeqNum);
                            SqlHelper.AddWithValue(cmd, "@OriginalColorSeqNum", OriginalColorSeqNum);
                            SqlHelper.AddWithValue(cmd, "@CustomerSeqNum", CustomerSeqNum);
                            // res.Identity is used only when the insert succeeded. On failure
                            // Seqnum stays 0, so the object remains unsaved and a later Save tries
                            // another insert.
                            res = SqlHelper.ExecuteInsertWithIdentityWithErrorReporting(cmd);
                            if (!res.IsError)
                            {
                                // The new key makes ExistsInDatabase true, and the Refresh below
                                // needs it to find the row.
                                Seqnum = res.Identity;
                            }
                        }
                        // Only a statement that actually ran adds a Save result. A success then
                        // reloads the row, so every snapshot equals its property again and the
                        // audit fields are filled; a second Save with no edits then runs no
                        // UPDATE. Refresh's own return value is not checked.
                        if (res != null)
                        {
                            ores.AddResult("Save", res);
                            if (!res.IsError)
                            {
                                Refresh();
                            }
                        }
                        // Runs after a write that succeeded or failed, and also when the update
                        // had nothing to write. It is skipped when validation failed or an
                        // exception was thrown earlier.
                        PostSave(ores, skipValidation);
                    }
                }
            }
            catch (Exception ex)
            {
                // Exceptions from PreSave, validation, the SQL helpers or PostSave are logged and
                // returned as a Save result instead of being thrown, so callers must inspect the
                // returned list to learn whether anything was written.
                LOG.Error(ex);
                ores.AddResult("Save", ex);
            }
            return ores;
        }

        public override bool Refresh()
        {
            // Returns true only when a row was read; a missing row or a logged exception gives
            // false.
            bool ret = false;
            try
            {
                using (SqlCommand cmd = DbLogon.SqlCommand)
                {
                    // BASE_QUERY ends with a space, so the WHERE clause can be appended directly.
                    cmd.CommandText = BASE_QUERY + "WHERE [Seqnum]=@Seqnum";
                    SqlHelper.AddWithValue(cmd, "@Seqnum", Seqnum);
                    using (SqlDataReader rs = cmd.ExecuteReader())
                    {
                        // If no row matches, Init is not called and the object keeps its current
                        // values, including any unsaved edits; otherwise those edits are replaced
                        // by the stored row.
                        if (rs.Read())
                        {
                            Init(rs);
                            ret = true;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LOG.Error(ex);
            }
            return ret;
        }

        /// <summary>
        /// Null when no row has this key or the query fails.
        /// </summary>
        public static JERangeEditAuditLog Get(int seqnum)
        {
            // Query names its first parameter @P0, matching the placeholder here; FirstOrDefault
            // turns an empty result into null.
            return Query(BASE_QUERY + "WHERE [Seqnum]=@P0", seqnum).FirstOrDefault();
        }

        /// <summary>
        /// Runs a query built on BASE_QUERY with the values as parameters @P0, @P1 ...; a failed query
        /// is logged and gives an empty list.
        /// </summary>
        private static List<JERangeEditAuditLog> Query(string sql, params object[] values)
        {
            // The list is created before the try, so the method never returns null.
            List<JERangeEditAuditLog> list = new List<JERangeEditAuditLog>();
            try
            {
                using (SqlCommand cmd = DbLogon.SqlCommand)
                {
                    cmd.CommandText = sql;
                    // Parameters are named by position: values[0] becomes @P0 and values[1]
                    // becomes @P1, so the SQL text must use those names in that order.
                    for (int i = 0; i < values.Length; i++)
                    {
                        SqlHelper.AddWithValue(cmd, "@P" + i, values[i]);
                    }
                    using (SqlDataReader rs = cmd.ExecuteReader())
                    {
                        while (rs.Read())
                        {
                            // Each row becomes a new object through the reader constructor, which
                            // reads by ordinal, so sql must select BASE_QUERY's columns in its
                            // order.
                            list.Add(new JERangeEditAuditLog(rs));
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LOG.Error(ex);
            }
            return list;
        }

        public override OperationResponseList Delete(bool skipValidation = false)
        {
            // Deletes by key after optional validation. PostDelete sees the result whether the
            // delete succeeded or not, and only a success clears the key and audit fields.
            OperationResponseList ores = new OperationResponseList(ModelOperation.Delete, skipValidation, this);
            try
            {
                if (!skipValidation)
                {
                    ores.Validation = GetDataValidator().Validate(ModelOperation.Delete);
                }
                if (!ores.IsError)
                {
                    using (SqlCommand cmd = DbLogon.SqlCommand)
                    {
                        // Unlike the update, the delete matches on Seqnum alone and does not
                        // compare LastChangedDateTime.
                        cmd.CommandText = "DELETE FROM [dbo].[JERangeEditAuditLog] WHERE [Seqnum]=@Seqnum";
                        SqlHelper.AddWithValue(cmd, "@Seqnum", Seqnum);
                        SqlResponse res = SqlHelper.ExecuteDeleteWithErrorReporting(cmd);
                        ores.AddResult("Delete", res);
                        // Called before the reset below, so PostDelete still sees the old Seqnum.
                        PostDelete(ores);
                        if (!res.IsError)
                        {
                            // The object becomes unsaved again, so a later Save inserts a new row.
                            Seqnum = _seqnum = 0;
                            // The audit values belonged to the deleted row and are cleared with
                            // the key. The data properties and their snapshots stay, and a later
                            // Save inserts them all as a new row.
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
                // Logged and returned in ores; the reset above is skipped when the exception came
                // before it.
                LOG.Error(ex);
                ores.AddResult("Delete", ex);
            }
            return ores;
        }

        /// <summary>
        /// Logs a range edit of estimate headers: the field, the value replaced and the new name,
        /// address and telephone values (new strings 1 to 8), with the filter that chose the estimates.
        /// </summary>
        public static OperationResponseList SaveEstimateRangeEdit(Find.BidPro.BidProRangeEditEstimates edit)
        {
            // FromFilter starts a new object with Seqnum 0, so the Save at the end always takes
            // the insert path.
            JERangeEditAuditLog log = FromFilter(edit.FindFilter, edit.OnlyFor);
            // The helper turns the enum value into the int stored in RangeEditType; FieldToChange
            // is mapped the same way by the header helper.
            log.RangeEditType = BidProRangeEditTypeHelper.Get(BidProRangeEditType.HeaderEdit);
            log.FieldToChange = BidProRangeEditHeaderHelper.Get(edit.FieldToChange);
            // Only the first pair records an original value. OriginalString2 to 8 stay empty from
            // the constructor, while NewString1 to 8 hold the replacement name, address and
            // telephone values.
            log.OriginalString1 = edit.OriginalString;
            log.NewString1 = edit.Name;
            log.NewString2 = edit.Address1;
            log.NewString3 = edit.Address2;
            log.NewString4 = edit.City;
            log.NewString5 = edit.State;
            log.NewString6 = edit.ZIP;
            log.NewString7 = edit.Telephone1;
            log.NewString8 = edit.Telephone2;
            // A nonzero customer from the edit replaces the one FromFilter copied; with 0 the
            // filter's value stays. For example, filter 12 with edit 0 logs 12, and filter 12 with
            // edit 7 logs 7.
            if (edit.CustomerSeqNum != 0)
            {
                log.CustomerSeqNum = edit.CustomerSeqNum;
            }
            // Saved with skipValidation true, so no validator runs for entries written here; the
            // result list goes straight back to the caller.
            return log.Save(true);
        }

        /// <summary>
        /// Logs a range edit of estimate lines: the field, the numbers and the string, product code,
        /// style, item, color, supplier, serial number and units replaced (pairs 1 to 8), the price list
        /// entries swapped, and the filter that chose the lines.
        /// </summary>
        public static OperationResponseList SaveEstimateLineRangeEdit(Find.BidPro.BidProRangeEditLines edit)
        {
            // Same pattern as the header version, but RangeEditType marks a line edit, and both
            // numeric fields and all eight original/new pairs are filled.
            JERangeEditAuditLog log = FromFilter(edit.FindFilter, edit.OnlyFor);
            log.RangeEditType = BidProRangeEditTypeHelper.Get(BidProRangeEditType.LineEdit);
            log.FieldToChange = BidProRangeEditLineHelper.Get(edit.FieldToChange);
            log.OriginalNumberic = edit.OriginalNumeric;
            log.NewNumberic = edit.NewNumeric;
            log.OriginalString1 = edit.OriginalString; log.NewString1 = edit.NewString;
            log.OriginalString2 = edit.OriginalProductCode; log.NewString2 = edit.NewProductCode;
            log.OriginalString3 = edit.OriginalStyle; log.NewString3 = edit.NewStyle;
            log.OriginalString4 = edit.OriginalItemNumber; log.NewString4 = edit.NewItemNumber;
            log.OriginalString5 = edit.OriginalColor; log.NewString5 = edit.NewColor;
            log.OriginalString6 = edit.OriginalSupplier; log.NewString6 = edit.NewSupplier;
            log.OriginalString7 = edit.OriginalSerialNumber; log.NewString7 = edit.NewSerialNumber;
            log.OriginalString8 = edit.OriginalUnits; log.NewString8 = edit.NewUnits;
            // The customer key comes only from the filter here; unlike the header version, the
            // edit has no customer of its own to apply.
            log.OriginalPriceListSeqNum = edit.OriginalPriceListSeqNum;
            log.NewPriceListSeqNum = edit.NewPriceListSeqNum;
            log.OriginalColorSeqNum = edit.OriginalColorSeqNum;
            log.NewColorSeqNum = edit.NewColorSeqNum;
            // Inserted without validation, as in SaveEstimateRangeEdit.
            return log.Save(true);
        }

        private static JERangeEditAuditLog FromFilter(Find.BidProRangeEditFind find, bool onlyFor)
        {
            // With a null find only OnlyFor is set, and every filter column keeps its constructor
            // default: empty text, null dates, false and 0.
            JERangeEditAuditLog log = new JERangeEditAuditLog();
            log.OnlyFor = onlyFor;
            if (find != null)
            {
                // Joins any collection into one comma-separated string with no spaces, using each
                // item's ToString; Cast<object> lets the same lambda take lists of numbers or
                // strings. A null or empty list gives "", and estimate numbers 1001 and 1002
                // become "1001,1002".
                Func<System.Collections.IEnumerable, string> join = l => l == null ? "" : string.Join(",", l.Cast<object>());
                log.EstimateNumber = join(find.EstimateNumbers);
                // Both dates stay null when the filter has no date range; otherwise From and To
                // are copied as they are.
                if (find.EstimateDate != null)
                {
                    log.EstimateDateFrom = find.EstimateDate.From;
                    log.EstimateDateTo = find.EstimateDate.To;
                }
                // CustomerName is taken as one value, not joined, and null becomes "";
                // CustomerSeqNum is nullable on the filter, and null becomes 0.
                log.CustomerName = find.CustomerName ?? "";
                log.ProjectName = join(find.Project);
                log.Model = join(find.Model);
                log.Stores = join(find.Stores);
                log.ProductCodes = join(find.ProductCodes);
                log.Style = join(find.Styles);
                log.ItemNumber = join(find.ItemNumbers);
                log.Color = join(find.Colors);
                log.Area = join(find.Areas);
                log.Supplier = join(find.Suppliers);
                log.SerialNumber = join(find.SerialNumbers);
                log.ExcludeContractPricing = find.ExcludeContractPricing;
                log.CustomerSeqNum = find.CustomerSeqNum ?? 0;
            }
            return log;
        }

        public override string ToString()
        {
            // Returns a fixed text without the key, so two entries look alike in logs;
            // DefaultFriendlyIdentity gives the key.
            return "JERangeEditAuditLog";
        }

        /// <summary>
        /// Identity is the key alone, so two unsaved objects compare equal.
        /// </summary>
        public override bool Equals(object obj)
        {
            // object.Equals on the two boxed ints compares their values, so entries with the same
            // Seqnum are equal whatever their other fields hold.
            return obj is JERangeEditAuditLog && Equals(((JERangeEditAuditLog)obj).Seqnum, Seqnum);
        }

        public override int GetHashCode()
        {
            // Matches Equals by hashing only Seqnum. Seqnum changes on insert and on a successful
            // Delete, so an object placed in a hash-based collection before either can no longer
            // be found there afterwards.
            return Seqnum.GetHashCode();
        }

        /// <summary>
        /// Column order here is tied to the ordinals used in Init.
        /// </summary>
        internal static string BASE_QUERY = "SELECT " +
            "[JERangeEditAuditLog].[Seqnum]," + //0
            "[JERangeEditAuditLog].[RangeEditType]," + //1
            "[JERangeEditAuditLog].[FieldToChange]," + //2
            "[JERangeEditAuditLog].[OriginalNumberic]," + //3
            "[JERangeEditAuditLog].[NewNumberic]," + //4
            "[JERangeEditAuditLog].[OriginalString1]," + //5
            "[JERangeEditAuditLog].[NewString1]," + //6
            "[JERangeEditAuditLog].[OriginalString2]," + //7
            "[JERangeEditAuditLog].[NewString2]," + //8
            "[JERangeEditAuditLog].[OriginalString3]," + //9
            "[JERangeEditAuditLog].[NewString3]," + //10
            "[JERangeEditAuditLog].[OriginalString4]," + //11
            "[JERangeEditAuditLog].[NewString4]," + //12
            "[JERangeEditAuditLog].[OriginalString5]," + //13
            "[JERangeEditAuditLog].[NewString5]," + //14
            "[JERangeEditAuditLog].[OriginalString6]," + //15
            "[JERangeEditAuditLog].[NewString6]," + //16
            "[JERangeEditAuditLog].[OriginalString7]," + //17
            "[JERangeEditAuditLog].[NewString7]," + //18
            "[JERangeEditAuditLog].[OriginalString8]," + //19
            "[JERangeEditAuditLog].[NewString8]," + //20
            "[JERangeEditAuditLog].[OnlyFor]," + //21
            "[JERangeEditAuditLog].[EstimateNumber]," + //22
            "[JERangeEditAuditLog].[EstimateDateFrom]," + //23
            "[JERangeEditAuditLog].[EstimateDateTo]," + //24
            "[JERangeEditAuditLog].[CustomerName]," + //25
            "[JERangeEditAuditLog].[ProjectName]," + //26
            "[JERangeEditAuditLog].[Model]," + //27
            "[JERangeEditAuditLog].[Stores]," + //28
            "[JERangeEditAuditLog].[ProductCodes]," + //29
            "[JERangeEditAuditLog].[Style]," + //30
            "[JERangeEditAuditLog].[ItemNumber]," + //31
            "[JERangeEditAuditLog].[Color]," + //32
            "[JERangeEditAuditLog].[Area]," + //33
            "[JERangeEditAuditLog].[Supplier]," + //34
            "[JERangeEditAuditLog].[SerialNumber]," + //35
            "[JERangeEditAuditLog].[ExcludeContractPricing]," + //36
            "[JERangeEditAuditLog].[NewPriceListSeqNum]," + //37
            "[JERangeEditAuditLog].[OriginalPriceListSeqNum]," + //38
            "[JERangeEditAuditLog].[NewColorSeqNum]," + //39
            "[JERangeEditAuditLog].[OriginalColorSeqNum]," + //40
            "[JERangeEditAuditLog].[CustomerSeqNum]," + //41
            "[JERangeEditAuditLog].[InsertedBy]," + //42
            "[JERangeEditAuditLog].[InsertedDateTime]," + //43
            "[JERangeEditAuditLog].[LastChangedBy]," + //44
            "[JERangeEditAuditLog].[LastChangedDateTime] " + //45
            "FROM [dbo].[JERangeEditAuditLog] WITH(NOLOCK) ";
    }
}
