/*
 * Maps rows of the dbo.Truck table to an in-memory model and writes changes back. Each column is
 * held twice: a public property that callers edit, and a private underscore field that caches the
 * value as last loaded or initialised. The constructors, Init and Refresh set both copies, while
 * Merge and ordinary property sets change only the property. Save compares the two copies to build
 * an UPDATE of just the changed columns, or issues an INSERT when SeqNum is zero, and then reloads
 * the row through Refresh. Refresh and both Get overloads read through BASE_QUERY, whose column
 * order must match the ordinals Init reads; their failures are logged and turned into a response
 * entry, false, null or an empty list instead of being thrown.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;

using Zenlavo.Database;
using Zenlavo.Model.Types;
using Zenlavo.Model.Validation;
using Zenlavo.Utility;

using NLog;

namespace Zenlavo.Model.Common
{
    /// <summary>
    /// Persistable model for one Truck row; it overrides the AbstractModel members for saving,
    /// deleting, refreshing and identity, and SeqNum is the only key it uses.
    /// </summary>
    public class Truck : AbstractModel
    {
        /// <summary>
        /// Shared logger used by every catch block in Save, Refresh, Get and Delete before the
        /// error is folded into the return value.
        /// </summary>
        private static readonly Logger LOG = LogManager.GetLogger(typeof(Truck).FullName);

        /// <summary>
        /// Table Name
        /// </summary>
        public static readonly string TABLE = "Truck";

        /// <summary>
        /// SeqNum
        /// </summary>
        public static readonly string CN_SeqNum = "SeqNum";

        /// <summary>
        /// TruckNum
        /// </summary>
        public static readonly string CN_TruckNum = "TruckNum";

        /// <summary>
        /// Store
        /// </summary>
        public static readonly string CN_Store = "Store";

        /// <summary>
        /// Year
        /// </summary>
        public static readonly string CN_Year = "Year";

        /// <summary>
        /// Make
        /// </summary>
        public static readonly string CN_Make = "Make";

        /// <summary>
        /// Model
        /// </summary>
        public static readonly string CN_Model = "Model";

        /// <summary>
        /// Description
        /// </summary>
        public static readonly string CN_Description = "Description";

        /// <summary>
        /// VIN
        /// </summary>
        public static readonly string CN_VIN = "VIN";

        /// <summary>
        /// PlateNumber
        /// </summary>
        public static readonly string CN_PlateNumber = "PlateNumber";

        /// <summary>
        /// RegExpDate
        /// </summary>
        public static readonly string CN_RegExpDate = "RegExpDate";

        /// <summary>
        /// Odometer_Current
        /// </summary>
        public static readonly string CN_Odometer_Current = "Odometer_Current";

        /// <summary>
        /// Purchase_Price
        /// </summary>
        public static readonly string CN_Purchase_Price = "Purchase_Price";

        /// <summary>
        /// Purchase_Date
        /// </summary>
        public static readonly string CN_Purchase_Date = "Purchase_Date";

        /// <summary>
        /// Odometer_Purchase
        /// </summary>
        public static readonly string CN_Odometer_Purchase = "Odometer_Purchase";

        /// <summary>
        /// ServiceType_Last
        /// </summary>
        public static readonly string CN_ServiceType_Last = "ServiceType_Last";

        /// <summary>
        /// ServiceType_Next
        /// </summary>
        public static readonly string CN_ServiceType_Next = "ServiceType_Next";

        /// <summary>
        /// Odometer_NextService
        /// </summary>
        public static readonly string CN_Odometer_NextService = "Odometer_NextService";

        /// <summary>
        /// Sold_Price
        /// </summary>
        public static readonly string CN_Sold_Price = "Sold_Price";

        /// <summary>
        /// Sold_Date
        /// </summary>
        public static readonly string CN_Sold_Date = "Sold_Date";

        /// <summary>
        /// Odometer_Sold
        /// </summary>
        public static readonly string CN_Odometer_Sold = "Odometer_Sold";

        /// <summary>
        /// GVWR
        /// </summary>
        public static readonly string CN_GVWR = "GVWR";

        /// <summary>
        /// GCWR
        /// </summary>
        public static readonly string CN_GCWR = "GCWR";

        /// <summary>
        /// GAWR
        /// </summary>
        public static readonly string CN_GAWR = "GAWR";

        /// <summary>
        /// GWUOM
        /// </summary>
        public static readonly string CN_GWUOM = "GWUOM";

        /// <summary>
        /// InsertedBy
        /// </summary>
        public static readonly string CN_InsertedBy = "InsertedBy";

        /// <summary>
        /// InsertedDateTime
        /// </summary>
        public static readonly string CN_InsertedDateTime = "InsertedDateTime";

        /// <summary>
        /// LastChangedBy
        /// </summary>
        public static readonly string CN_LastChangedBy = "LastChangedBy";

        /// <summary>
        /// LastChangedDateTime
        /// </summary>
        public static readonly string CN_LastChangedDateTime = "LastChangedDateTime";
        
        /// <summary>
        /// Max Length of TruckNum
        /// </summary>
        public static readonly int TRUCKNUM_SIZE = 8;
        
        /// <summary>
        /// Max Length of Make
        /// </summary>
        public static readonly int MAKE_SIZE = 80;
        
        /// <summary>
        /// Max Length of Model
        /// </summary>
        public static readonly int MODEL_SIZE = 80;
        
        /// <summary>
        /// Max Length of Description
        /// </summary>
        public static readonly int DESCRIPTION_SIZE = 80;
        
        /// <summary>
        /// Max Length of VIN
        /// </summary>
        public static readonly int VIN_SIZE = 17;
        
        /// <summary>
        /// Max Length of PlateNumber
        /// </summary>
        public static readonly int PLATENUMBER_SIZE = 20;
        
        /// <summary>
        /// Max Length of RegExpDate
        /// </summary>
        public static readonly int REGEXPDATE_SIZE = 8;
        
        /// <summary>
        /// Max Length of Purchase_Date
        /// </summary>
        public static readonly int PURCHASE_DATE_SIZE = 8;
        
        /// <summary>
        /// Max Length of ServiceType_Last
        /// </summary>
        public static readonly int SERVICETYPE_LAST_SIZE = 30;
        
        /// <summary>
        /// Max Length of ServiceType_Next
        /// </summary>
        public static readonly int SERVICETYPE_NEXT_SIZE = 30;
        
        /// <summary>
        /// Max Length of Sold_Date
        /// </summary>
        public static readonly int SOLD_DATE_SIZE = 20;
        
        /// <summary>
        /// Max Length of GWUOM
        /// </summary>
        public static readonly int GWUOM_SIZE = 10;

        /// <summary>
        /// Max Length of InsertedBy
        /// </summary>
        public static readonly int INSERTEDBY_SIZE = 100;

        /// <summary>
        /// Max Length of LastChangedBy
        /// </summary>
        public static readonly int LASTCHANGEDBY_SIZE = 100;

        /// <summary>
        /// Cache of the values as last loaded from the database or set by a constructor. Save
        /// compares each property against its cached partner to decide which columns go into the
        /// UPDATE, and ResetFromCached copies these back onto the properties.
        /// </summary>
        private int _seqNum = 0;
        private string _truckNum = string.Empty;
        private int _store = 0;
        private int _year = 0;
        private string _make = string.Empty;
        private string _model = string.Empty;
        private string _description = string.Empty;
        private string _vIN = string.Empty;
        private string _plateNumber = string.Empty;
        /// <summary>
        /// Date is a reference type here, since it is initialised to null; null means no date, and
        /// Init fills it by parsing the stored string with Date.DateFromString.
        /// </summary>
        private Date _regExpDate = null;
        private int _odometer_Current = 0;
        private double _purchase_Price = 0;
        private Date _purchase_Date = null;
        private int _odometer_Purchase = 0;
        private string _serviceType_Last = string.Empty;
        private string _serviceType_Next = string.Empty;
        private int _odometer_NextService = 0;
        private double _sold_Price = 0;
        private Date _sold_Date = null;
        private int _odometer_Sold = 0;
        private int _gVWR = 0;
        private int _gCWR = 0;
        private int _gAWR = 0;
        private string _gWUOM = string.Empty;
        private string _insertedBy = string.Empty;
        /// <summary>
        /// Audit timestamps are nullable; a null LastChangedDateTime makes the UPDATE guard test IS
        /// NULL instead of comparing against a parameter.
        /// </summary>
        private DateTime? _insertedDateTime = null;
        private string _lastChangedBy = string.Empty;
        private DateTime? _lastChangedDateTime = null;

        /// <summary>
        /// Default constructor
        /// </summary>
        public Truck()
            :
            base()
        {
            // Property and cache get the same default, so a freshly built object has no pending
            // differences and ExistsInDatabase is false because SeqNum is 0.
            SeqNum = _seqNum = 0;
            TruckNum = _truckNum = "";
            Store = _store = 0;
            Year = _year = 0;
            Make = _make = "";
            Model = _model = "";
            Description = _description = "";
            VIN = _vIN = "";
            PlateNumber = _plateNumber = "";
            RegExpDate = _regExpDate = null;
            Odometer_Current = _odometer_Current = 0;
            Purchase_Price = _purchase_Price = 0D;
            Purchase_Date = _purchase_Date = null;
            Odometer_Purchase = _odometer_Purchase = 0;
            ServiceType_Last = _serviceType_Last = "";
            ServiceType_Next = _serviceType_Next = "";
            Odometer_NextService = _odometer_NextService = 0;
            Sold_Price = _sold_Price = 0D;
            Sold_Date = _sold_Date = null;
            Odometer_Sold = _odometer_Sold = 0;
            GVWR = _gVWR = 0;
            GCWR = _gCWR = 0;
            GAWR = _gAWR = 0;
            GWUOM = _gWUOM = "";
            InsertedBy = _insertedBy = "";
            InsertedDateTime = _insertedDateTime = null;
            LastChangedBy = _lastChangedBy = "";
            LastChangedDateTime = _lastChangedDateTime = null;
            // Only this default constructor passes true; the copy constructor, the reader
            // constructor and Merge each pass false after their own assignments.
            AddOnInit(true);
        }

        /// <summary>
        /// Copy constructor, ignores inherited state (AbstractBaseModel.DataState) field.
        /// </summary>
        /// <param name="truck"></param>
        /// <param name="clearPrimaryKey">If true, key fields will not copied (recommended for generation of an insert).</param>
        public Truck(Truck truck, bool clearPrimaryKey = true)
            :
            this()
        {
            // A null source leaves the defaults set by this(), and in that case AddOnInit(false)
            // below is not called, so only the AddOnInit(true) from the default constructor has
            // run.
            if (truck != null)
            {
                // With the default clearPrimaryKey = true, SeqNum stays 0, so the copy reports
                // IsInsert and its Save adds a new row. With false, the copy shares the source's
                // key, Save updates the same row, and Equals treats the two objects as equal.
                if (!clearPrimaryKey)
                {
                    SeqNum = _seqNum = truck.SeqNum;
                }
                // Both property and cache take the source's current property values, not its
                // cache, so any unsaved edits on the source become this copy's baseline. A keyed
                // copy will therefore not send those edits in its own UPDATE.
                TruckNum = _truckNum = truck.TruckNum;
                Store = _store = truck.Store;
                Year = _year = truck.Year;
                Make = _make = truck.Make;
                Model = _model = truck.Model;
                Description = _description = truck.Description;
                VIN = _vIN = truck.VIN;
                PlateNumber = _plateNumber = truck.PlateNumber;
                RegExpDate = _regExpDate = truck.RegExpDate;
                Odometer_Current = _odometer_Current = truck.Odometer_Current;
                Purchase_Price = _purchase_Price = truck.Purchase_Price;
                Purchase_Date = _purchase_Date = truck.Purchase_Date;
                Odometer_Purchase = _odometer_Purchase = truck.Odometer_Purchase;
                ServiceType_Last = _serviceType_Last = truck.ServiceType_Last;
                ServiceType_Next = _serviceType_Next = truck.ServiceType_Next;
                Odometer_NextService = _odometer_NextService = truck.Odometer_NextService;
                Sold_Price = _sold_Price = truck.Sold_Price;
                Sold_Date = _sold_Date = truck.Sold_Date;
                Odometer_Sold = _odometer_Sold = truck.Odometer_Sold;
                GVWR = _gVWR = truck.GVWR;
                GCWR = _gCWR = truck.GCWR;
                GAWR = _gAWR = truck.GAWR;
                GWUOM = _gWUOM = truck.GWUOM;
                InsertedBy = _insertedBy = truck.InsertedBy;
                // Audit fields are copied even when the key is cleared. An INSERT never writes
                // them, and the Refresh after a successful insert replaces them with what the
                // database holds.
                InsertedDateTime = _insertedDateTime = truck.InsertedDateTime;
                LastChangedBy = _lastChangedBy = truck.LastChangedBy;
                LastChangedDateTime = _lastChangedDateTime = truck.LastChangedDateTime;
                AddOnInit(false);
            }
        }

        /// <summary>
        /// Internal constructor, assumes db schema ordinal position of fields.
        /// </summary>
        /// <param name="rs"></param>
        internal Truck(SqlDataReader rs)
            :
            this()
        {
            // Init must run before AddOnInit so the reader's column values are already in both
            // property and cache.
            Init(rs);
            AddOnInit(false);
        }

        /// <summary>
        /// Data Ordinal Initialization.
        /// </summary>
        /// <param name="rs"></param>
        /// <remarks>Assumes schema ordinal position of fields.</remarks>
        private void Init(SqlDataReader rs)
        {
            // Ordinals 0 through 27 follow the SELECT list in BASE_QUERY exactly, so adding,
            // removing or reordering a column there means renumbering here. GetInt32, GetString
            // and GetDouble throw on a database NULL, so only ordinals 25 and 27 tolerate NULL,
            // through the SqlHelper helper.
            SeqNum = _seqNum = rs.GetInt32(0);
            // Every text column goes through Utilities.EvalStringIgnoreTab before being stored,
            // and Save compares against that processed value, not the raw column text.
            TruckNum = _truckNum = Utilities.EvalStringIgnoreTab(rs.GetString(1));
            Store = _store = rs.GetInt32(2);
            Year = _year = rs.GetInt32(3);
            Make = _make = Utilities.EvalStringIgnoreTab(rs.GetString(4));
            Model = _model = Utilities.EvalStringIgnoreTab(rs.GetString(5));
            Description = _description = Utilities.EvalStringIgnoreTab(rs.GetString(6));
            VIN = _vIN = Utilities.EvalStringIgnoreTab(rs.GetString(7));
            PlateNumber = _plateNumber = Utilities.EvalStringIgnoreTab(rs.GetString(8));
            // The date columns are read as strings and parsed into Date objects. This applies to
            // RegExpDate, Purchase_Date and Sold_Date, whose widths are 8, 8 and 20 in the size
            // constants.
            RegExpDate = _regExpDate = Date.DateFromString(rs.GetString(9));
            Odometer_Current = _odometer_Current = rs.GetInt32(10);
            Purchase_Price = _purchase_Price = rs.GetDouble(11);
            Purchase_Date = _purchase_Date = Date.DateFromString(rs.GetString(12));
            Odometer_Purchase = _odometer_Purchase = rs.GetInt32(13);
            ServiceType_Last = _serviceType_Last = Utilities.EvalStringIgnoreTab(rs.GetString(14));
            ServiceType_Next = _serviceType_Next = Utilities.EvalStringIgnoreTab(rs.GetString(15));
            Odometer_NextService = _odometer_NextService = rs.GetInt32(16);
            Sold_Price = _sold_Price = rs.GetDouble(17);
            Sold_Date = _sold_Date = Date.DateFromString(rs.GetString(18));
            Odometer_Sold = _odometer_Sold = rs.GetInt32(19);
            GVWR = _gVWR = rs.GetInt32(20);
            GCWR = _gCWR = rs.GetInt32(21);
            GAWR = _gAWR = rs.GetInt32(22);
            GWUOM = _gWUOM = Utilities.EvalStringIgnoreTab(rs.GetString(23));
            InsertedBy = _insertedBy = Utilities.EvalStringIgnoreTab(rs.GetString(24));
            // InsertedDateTime and LastChangedDateTime come back as DateTime? from
            // SqlHelper.GetNullableDate, which is why these two ordinals do not use a plain typed
            // getter.
            InsertedDateTime = _insertedDateTime = SqlHelper.GetNullableDate(rs, 25);
            LastChangedBy = _lastChangedBy = Utilities.EvalStringIgnoreTab(rs.GetString(26));
            LastChangedDateTime = _lastChangedDateTime = SqlHelper.GetNullableDate(rs, 27);
        }
        
        /// <summary>
        /// Shallow assignment.
        /// </summary>
        /// <param name="truck"></param>
        public void Merge(Truck truck)
        {
            // Merge sets only the properties and leaves the cache and SeqNum alone, so it changes
            // what a later Save writes to this object's own row. Each merged value that differs
            // from the cache becomes a SET clause. Because LastChangedDateTime is merged too, the
            // UPDATE guard then uses the source's timestamp.
            if (truck != null) {
                TruckNum = truck.TruckNum;
                Store = truck.Store;
                Year = truck.Year;
                Make = truck.Make;
                Model = truck.Model;
                Description = truck.Description;
                VIN = truck.VIN;
                PlateNumber = truck.PlateNumber;
                RegExpDate = truck.RegExpDate;
                Odometer_Current = truck.Odometer_Current;
                Purchase_Price = truck.Purchase_Price;
                Purchase_Date = truck.Purchase_Date;
                Odometer_Purchase = truck.Odometer_Purchase;
                ServiceType_Last = truck.ServiceType_Last;
                ServiceType_Next = truck.ServiceType_Next;
                Odometer_NextService = truck.Odometer_NextService;
                Sold_Price = truck.Sold_Price;
                Sold_Date = truck.Sold_Date;
                Odometer_Sold = truck.Odometer_Sold;
                GVWR = truck.GVWR;
                GCWR = truck.GCWR;
                GAWR = truck.GAWR;
                GWUOM = truck.GWUOM;
                InsertedBy = truck.InsertedBy;
                InsertedDateTime = truck.InsertedDateTime;
                LastChangedBy = truck.LastChangedBy;
                LastChangedDateTime = truck.LastChangedDateTime;
            }
            // This call sits outside the null check, so it runs even when nothing was merged.
            AddOnInit(false);
        }
 
        /// <summary>
        /// SeqNum (Primary Key)
        /// </summary>
        /// <remarks>Id Field / Primary Key / Read Only</remarks>
        public int SeqNum { get; internal set; }

        /// <summary>
        /// TruckNum
        /// </summary>
        public string TruckNum { get; set; }

        /// <summary>
        /// Store
        /// </summary>
        public int Store { get; set; }

        /// <summary>
        /// Year
        /// </summary>
        public int Year { get; set; }

        /// <summary>
        /// Make
        /// </summary>
        public string Make { get; set; }

        /// <summary>
        /// Model
        /// </summary>
        public string Model { get; set; }

        /// <summary>
        /// Description
        /// </summary>
        public string Description { get; set; }

        /// <summary>
        /// VIN
        /// </summary>
        public string VIN { get; set; }

        /// <summary>
        /// PlateNumber
        /// </summary>
        public string PlateNumber { get; set; }

        /// <summary>
        /// RegExpDate
        /// </summary>
        public Date RegExpDate { get; set; }

        /// <summary>
        /// Odometer_Current
        /// </summary>
        public int Odometer_Current { get; set; }

        /// <summary>
        /// Purchase_Price
        /// </summary>
        public double Purchase_Price { get; set; }

        /// <summary>
        /// Purchase_Date
        /// </summary>
        public Date Purchase_Date { get; set; }

        /// <summary>
        /// Odometer_Purchase
        /// </summary>
        public int Odometer_Purchase { get; set; }

        /// <summary>
        /// ServiceType_Last
        /// </summary>
        public string ServiceType_Last { get; set; }

        /// <summary>
        /// ServiceType_Next
        /// </summary>
        public string ServiceType_Next { get; set; }

        /// <summary>
        /// Odometer_NextService
        /// </summary>
        public int Odometer_NextService { get; set; }

        /// <summary>
        /// Sold_Price
        /// </summary>
        public double Sold_Price { get; set; }

        /// <summary>
        /// Sold_Date
        /// </summary>
        public Date Sold_Date { get; set; }

        /// <summary>
        /// Odometer_Sold
        /// </summary>
        public int Odometer_Sold { get; set; }

        /// <summary>
        /// GVWR
        /// </summary>
        public int GVWR { get; set; }

        /// <summary>
        /// GCWR
        /// </summary>
        public int GCWR { get; set; }

        /// <summary>
        /// GAWR
        /// </summary>
        public int GAWR { get; set; }

        /// <summary>
        /// GWUOM
        /// </summary>
        public string GWUOM { get; set; }

        /// <summary>
        /// InsertedBy
        /// </summary>
        /// <remarks>Read Only</remarks>
        public string InsertedBy { get; internal set; }

        /// <summary>
        /// InsertedDateTime
        /// </summary>
        /// <remarks>Read Only</remarks>
        public DateTime? InsertedDateTime { get; internal set; }

        /// <summary>
        /// LastChangedBy
        /// </summary>
        /// <remarks>Read Only</remarks>
        public string LastChangedBy { get; internal set; }

        /// <summary>
        /// LastChangedDateTime
        /// </summary>
        /// <remarks>Read Only</remarks>
        public DateTime? LastChangedDateTime { get; internal set; }

        /// <summary>
        /// Exists in Database (for saving)
        /// </summary>
        public override bool ExistsInDatabase { get { return SeqNum != 0; } }

        /// <summary>
        /// Is an Insert (for saving)
        /// </summary>
        public override bool IsInsert { get { return !ExistsInDatabase; } }

        /// <summary>
        /// Primary Keys as string.
        /// </summary>
        public override string DefaultFriendlyIdentity
        {
            // Returns the key as text, for example "42" for a stored row and "0" for one not yet
            // inserted.
            get
            {
                return SeqNum.ToString();
            }
        }

        /// <summary>
        /// DefaultFriendlyName
        /// </summary>
        public override string DefaultFriendlyName { get { return Truck.TABLE; } }

        /// <summary>
        /// Database Save (INSERT, UPDATE).
        /// </summary>
        /// <param name="skipValidation">If true, the model will not be validated.</param>
        /// <returns>OperationResponseList</returns>
        public override OperationResponseList Save(bool skipValidation = false)
        {
            // The response starts as null so the catch block can tell whether a failure happened
            // before the branch built it.
            OperationResponseList response = null;
            IDataValidator validator = null;
            try {
                // A single command object is filled by whichever branch runs and is disposed by
                // the using block on every path.
                using (SqlCommand cmd = DbLogon.SqlCommand) {
                    // The choice between UPDATE and INSERT rests only on SeqNum being non-zero.
                    if (ExistsInDatabase) {
                        response = new OperationResponseList(ModelOperation.Update, skipValidation, this);
                        // PreSave runs before validation and may add to the response. When
                        // skipValidation is true no validator runs, and response.IsError alone
                        // decides whether SQL is built.
                        PreSave(response, skipValidation);
                        if (!skipValidation) {
                            validator = GetDataValidator();
                            response.Validation = validator.Validate(ModelOperation.Update);
                        }
                        if (!response.IsError) {
                            // first decides whether a comma goes before the next SET item, and
                            // process records whether any column changed. For example, if only
                            // Make and VIN differ from the cache, the text becomes "UPDATE
                            // [dbo].[Truck] SET [Make]=@Make,[VIN]=@VIN WHERE ...".
                            bool first = true;
                            bool process = false;
                            cmd.CommandText = "UPDATE [dbo].[Truck] SET ";
                            // String parameters are sent as VarChar sized by the matching *_SIZE
                            // constant; string != compares text values, so a changed value is
                            // detected even when it is a different string instance.
                            if (TruckNum != _truckNum) { cmd.CommandText += (first ? "" : ",") + "[TruckNum]=@TruckNum"; SqlHelper.AddWithValue(cmd, "@TruckNum", SqlDbType.VarChar, Truck.TRUCKNUM_SIZE, EvalSqlString(false, true, TruckNum)); process = true; first = false; }
                            if (Store != _store) { cmd.CommandText += (first ? "" : ",") + "[Store]=@Store"; SqlHelper.AddWithValue(cmd, "@Store", Store); process = true; first = false; }
                            if (Year != _year) { cmd.CommandText += (first ? "" : ",") + "[Year]=@Year"; SqlHelper.AddWithValue(cmd, "@Year", Year); process = true; first = false; }
                            if (Make != _make) { cmd.CommandText += (first ? "" : ",") + "[Make]=@Make"; SqlHelper.AddWithValue(cmd, "@Make", SqlDbType.VarChar, Truck.MAKE_SIZE, EvalSqlString(false, true, Make)); process = true; first = false; }
                            if (Model != _model) { cmd.CommandText += (first ? "" : ",") + "[Model]=@Model"; SqlHelper.AddWithValue(cmd, "@Model", SqlDbType.VarChar, Truck.MODEL_SIZE, EvalSqlString(false, true, Model)); process = true; first = false; }
                            if (Description != _description) { cmd.CommandText += (first ? "" : ",") + "[Description]=@Description"; SqlHelper.AddWithValue(cmd, "@Description", SqlDbType.VarChar, Truck.DESCRIPTION_SIZE, EvalSqlString(false, true, Description)); process = true; first = false; }
                            if (VIN != _vIN) { cmd.CommandText += (first ? "" : ",") + "[VIN]=@VIN"; SqlHelper.AddWithValue(cmd, "@VIN", SqlDbType.VarChar, Truck.VIN_SIZE, EvalSqlString(false, true, VIN)); process = true; first = false; }
                            if (PlateNumber != _plateNumber) { cmd.CommandText += (first ? "" : ",") + "[PlateNumber]=@PlateNumber"; SqlHelper.AddWithValue(cmd, "@PlateNumber", SqlDbType.VarChar, Truck.PLATENUMBER_SIZE, EvalSqlString(false, true, PlateNumber)); process = true; first = false; }
                            // Date values use the plain AddWithValue overload with no explicit
                            // type or size, unlike the text columns.
                            if (RegExpDate != _regExpDate) { cmd.CommandText += (first ? "" : ",") + "[RegExpDate]=@RegExpDate"; SqlHelper.AddWithValue(cmd, "@RegExpDate", RegExpDate); process = true; first = false; }
                            if (Odometer_Current != _odometer_Current) { cmd.CommandText += (first ? "" : ",") + "[Odometer_Current]=@Odometer_Current"; SqlHelper.AddWithValue(cmd, "@Odometer_Current", Odometer_Current); process = true; first = false; }
                            // Doubles are compared exactly, so any difference at all between the
                            // property and the cached price adds the column.
                            if (Purchase_Price != _purchase_Price) { cmd.CommandText += (first ? "" : ",") + "[Purchase_Price]=@Purchase_Price"; SqlHelper.AddWithValue(cmd, "@Purchase_Price", Purchase_Price); process = true; first = false; }
                            if (Purchase_Date != _purchase_Date) { cmd.CommandText += (first ? "" : ",") + "[Purchase_Date]=@Purchase_Date"; SqlHelper.AddWithValue(cmd, "@Purchase_Date", Purchase_Date); process = true; first = false; }
                            if (Odometer_Purchase != _odometer_Purchase) { cmd.CommandText += (first ? "" : ",") + "[Odometer_Purchase]=@Odometer_Purchase"; SqlHelper.AddWithValue(cmd, "@Odometer_Purchase", Odometer_Purchase); process = true; first = false; }
                            if (ServiceType_Last != _serviceType_Last) { cmd.CommandText += (first ? "" : ",") + "[ServiceType_Last]=@ServiceType_Last"; SqlHelper.AddWithValue(cmd, "@ServiceType_Last", SqlDbType.VarChar, Truck.SERVICETYPE_LAST_SIZE, EvalSqlString(false, true, ServiceType_Last)); process = true; first = false; }
                            if (ServiceType_Next != _serviceType_Next) { cmd.CommandText += (first ? "" : ",") + "[ServiceType_Next]=@ServiceType_Next"; SqlHelper.AddWithValue(cmd, "@ServiceType_Next", SqlDbType.VarChar, Truck.SERVICETYPE_NEXT_SIZE, EvalSqlString(false, true, ServiceType_Next)); process = true; first = false; }
                            if (Odometer_NextService != _odometer_NextService) { cmd.CommandText += (first ? "" : ",") + "[Odometer_NextService]=@Odometer_NextService"; SqlHelper.AddWithValue(cmd, "@Odometer_NextService", Odometer_NextService); process = true; first = false; }
                            if (Sold_Price != _sold_Price) { cmd.CommandText += (first ? "" : ",") + "[Sold_Price]=@Sold_Price"; SqlHelper.AddWithValue(cmd, "@Sold_Price", Sold_Price); process = true; first = false; }
                            if (Sold_Date != _sold_Date) { cmd.CommandText += (first ? "" : ",") + "[Sold_Date]=@Sold_Date"; SqlHelper.AddWithValue(cmd, "@Sold_Date", Sold_Date); process = true; first = false; }
                            if (Odometer_Sold != _odometer_Sold) { cmd.CommandText += (first ? "" : ",") + "[Odometer_Sold]=@Odometer_Sold"; SqlHelper.AddWithValue(cmd, "@Odometer_Sold", Odometer_Sold); process = true; first = false; }
                            if (GVWR != _gVWR) { cmd.CommandText += (first ? "" : ",") + "[GVWR]=@GVWR"; SqlHelper.AddWithValue(cmd, "@GVWR", GVWR); process = true; first = false; }
                            if (GCWR != _gCWR) { cmd.CommandText += (first ? "" : ",") + "[GCWR]=@GCWR"; SqlHelper.AddWithValue(cmd, "@GCWR", GCWR); process = true; first = false; }
                            if (GAWR != _gAWR) { cmd.CommandText += (first ? "" : ",") + "[GAWR]=@GAWR"; SqlHelper.AddWithValue(cmd, "@GAWR", GAWR); process = true; first = false; }
                            if (GWUOM != _gWUOM) { cmd.CommandText += (first ? "" : ",") + "[GWUOM]=@GWUOM"; SqlHelper.AddWithValue(cmd, "@GWUOM", SqlDbType.VarChar, Truck.GWUOM_SIZE, EvalSqlString(false, true, GWUOM)); process = true; first = false; }
                            // The WHERE clause and @SeqNum are appended even when nothing changed;
                            // they are only executed if process is true.
                            cmd.CommandText += " WHERE [SeqNum]=@SeqNum ";
                            SqlHelper.AddWithValue(cmd, "@SeqNum", SeqNum);
                            // Optimistic concurrency guard: the row is matched only if its stored
                            // LastChangedDateTime still equals this object's value. A null value
                            // needs IS NULL, because "= NULL" never matches in SQL. If the stored
                            // value differs, the WHERE clause matches zero rows.
                            if (!LastChangedDateTime.HasValue) {
                                cmd.CommandText += "AND [LastChangedDateTime] IS NULL";
                            } else {
                                cmd.CommandText += "AND [LastChangedDateTime]=@LastChangedDateTime";
                                SqlHelper.AddWithValue(cmd, "@LastChangedDateTime", LastChangedDateTime.Value);
                            }
                            // When no column differs from the cache, no SQL runs and no "Save"
                            // result is added, but PostSave below still runs.
                            if (process) {
                                SqlResponse sr = SqlHelper.ExecuteUpdateWithErrorReporting(cmd, 1);
                                response.AddResult("Save", sr);
                                if (!sr.IsError) {
                                    // Refresh re-reads the row and resets both property and cache,
                                    // so the changed values become the new baseline. It also loads
                                    // the audit columns, which neither statement in Save writes.
                                    Refresh();
                                }
                            }
                            // PostSave runs whenever pre-save and validation raised no error,
                            // whether or not the UPDATE itself succeeded.
                            PostSave(response, skipValidation);
                        }
                    } else {
                        // The insert branch mirrors the update branch: PreSave, optional
                        // validation against ModelOperation.Insert, then SQL only if the response
                        // holds no error.
                        response = new OperationResponseList(ModelOperation.Insert, skipValidation, this);
                        PreSave(response, skipValidation);
                        if (!skipValidation) {
                            validator = GetDataValidator();
                            response.Validation = validator.Validate(ModelOperation.Insert);
                        }
                        if (!response.IsError) {
                            // SeqNum and the four audit columns are left out of the column list.
                            // SeqNum comes back as the identity value, and the audit values are
                            // read back by Refresh.
                            cmd.CommandText = "INSERT INTO [dbo].[Truck] ([TruckNum],[Store],[Year],[Make],[Model],[Description],[VIN],[PlateNumber],[RegExpDate],[Odometer_Current],[Purchase_Price],[Purchase_Date],[Odometer_Purchase],[ServiceType_Last],[ServiceType_Next],[Odometer_NextService],[Sold_Price],[Sold_Date],[Odometer_Sold],[GVWR],[GCWR],[GAWR],[GWUOM]) VALUES (@TruckNum,@Store,@Year,@Make,@Model,@Description,@VIN,@PlateNumber,@RegExpDate,@Odometer_Current,@Purchase_Price,@Purchase_Date,@Odometer_Purchase,@ServiceType_Last,@ServiceType_Next,@Odometer_NextService,@Sold_Price,@Sold_Date,@Odometer_Sold,@GVWR,@GCWR,@GAWR,@GWUOM)";
                            SqlHelper.AddWithValue(cmd, "@TruckNum", SqlDbType.VarChar, Truck.TRUCKNUM_SIZE, EvalSqlString(false, true, TruckNum));
                            SqlHelper.AddWithValue(cmd, "@Store", Store);
                            SqlHelper.AddWithValue(cmd, "@Year", Year);
                            SqlHelper.AddWithValue(cmd, "@Make", SqlDbType.VarChar, Truck.MAKE_SIZE, EvalSqlString(false, true, Make));
                            SqlHelper.AddWithValue(cmd, "@Model", SqlDbType.VarChar, Truck.MODEL_SIZE, EvalSqlString(false, true, Model));
                            SqlHelper.AddWithValue(cmd, "@Description", SqlDbType.VarChar, Truck.DESCRIPTION_SIZE, EvalSqlString(false, true, Description));
                            SqlHelper.AddWithValue(cmd, "@VIN", SqlDbType.VarChar, Truck.VIN_SIZE, EvalSqlString(false, true, VIN));
                            SqlHelper.AddWithValue(cmd, "@PlateNumber", SqlDbType.VarChar, Truck.PLATENUMBER_SIZE, EvalSqlString(false, true, PlateNumber));
                            SqlHelper.AddWithValue(cmd, "@RegExpDate", RegExpDate);
                            SqlHelper.AddWithValue(cmd, "@Odometer_Current", Odometer_Current);
                            SqlHelper.AddWithValue(cmd, "@Purchase_Price", Purchase_Price);
                            SqlHelper.AddWithValue(cmd, "@Purchase_Date", Purchase_Date);
                            SqlHelper.AddWithValue(cmd, "@Odometer_Purchase", Odometer_Purchase);
                            SqlHelper.AddWithValue(cmd, "@ServiceType_Last", SqlDbType.VarChar, Truck.SERVICETYPE_LAST_SIZE, EvalSqlString(false, true, ServiceType_Last));
                            SqlHelper.AddWithValue(cmd, "@ServiceType_Next", SqlDbType.VarChar, Truck.SERVICETYPE_NEXT_SIZE, EvalSqlString(false, true, ServiceType_Next));
                            SqlHelper.AddWithValue(cmd, "@Odometer_NextService", Odometer_NextService);
                            SqlHelper.AddWithValue(cmd, "@Sold_Price", Sold_Price);
                            SqlHelper.AddWithValue(cmd, "@Sold_Date", Sold_Date);
                            SqlHelper.AddWithValue(cmd, "@Odometer_Sold", Odometer_Sold);
                            SqlHelper.AddWithValue(cmd, "@GVWR", GVWR);
                            SqlHelper.AddWithValue(cmd, "@GCWR", GCWR);
                            SqlHelper.AddWithValue(cmd, "@GAWR", GAWR);
                            SqlHelper.AddWithValue(cmd, "@GWUOM", SqlDbType.VarChar, Truck.GWUOM_SIZE, EvalSqlString(false, true, GWUOM));
                            // On success sr.Identity carries the new key, which is assigned to the
                            // property only; _seqNum is filled when Refresh runs Init.
                            SqlResponse sr = SqlHelper.ExecuteInsertWithIdentityWithErrorReporting(cmd);
                            response.AddResult("Save", sr);
                            if (!sr.IsError) {
                                // This assignment must come before Refresh, because Refresh
                                // selects by the SeqNum property and would otherwise query for 0.
                                SeqNum = sr.Identity;
                                Refresh();
                            }
                            PostSave(response, skipValidation);
                        }
                    }
                }
            } catch (Exception ex) {
                // Any exception, including one thrown while getting the command, is logged and
                // added to the response. If the response was never built, one is created here,
                // with ExistsInDatabase re-evaluated at this point to pick Update or Insert.
                LOG.Error(ex);
                if (response == null) {
                    response = new OperationResponseList(ExistsInDatabase ? ModelOperation.Update : ModelOperation.Insert, skipValidation, this);
                }
                response.AddResult("Save", ex);
            }
            // The result may carry validation errors, the SQL response or the exception; callers
            // check the response rather than catching exceptions.
            return response;
        }
 
        /// <summary>
        /// Refresh object in memory with data from the database (SELECT).
        /// </summary>
        /// <returns>Model exists.</returns>
        public override bool Refresh()
        {
            // Refresh selects by the current SeqNum property. If a row is found, Init overwrites
            // both properties and cache, discarding unsaved edits. If no row matches, the object
            // is left untouched and false is returned.
            bool exists = false;
            try
            {
                using (SqlCommand cmd = DbLogon.SqlCommand)
                {
                    // BASE_QUERY ends with a space so the WHERE can be appended directly. Its
                    // WITH(NOLOCK) hint means SQL Server may return data from transactions that
                    // are not yet committed.
                    cmd.CommandText = Truck.BASE_QUERY + "WHERE [SeqNum]=@SeqNum";
                    SqlHelper.AddWithValue(cmd, "@SeqNum", SeqNum);
                    using (SqlDataReader rs = cmd.ExecuteReader())
                    {
                        if (rs.Read())
                        {
                            Init(rs);
                            exists = true;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LOG.Error(ex);
                // Any error reads as "does not exist", the same as a missing row.
                exists = false;
            }
            return exists;
        }
 
        /// <summary>
        /// Get Truck. Load object from database if it exists.
        /// </summary>
        /// <param name="SeqNum">SeqNum</param>
        /// <returns>[Truck]. May be null.</returns>
        public static Truck Get(int SeqNum)
        {
            // Returns null both when no row has this key and when the query fails; the failure is
            // only visible in the log.
            Truck model = null;
            try
            {
                using (SqlCommand cmd = DbLogon.SqlCommand)
                {
                    cmd.CommandText = BASE_QUERY + "WHERE [SeqNum]=@SeqNum";
                    SqlHelper.AddWithValue(cmd, "@SeqNum", SeqNum);
                    using (SqlDataReader rs = cmd.ExecuteReader())
                    {
                        if (rs.Read())
                        {
                            // The reader constructor starts from the defaults and then runs Init,
                            // so the result has property equal to cache for every column and no
                            // pending changes.
                            model = new Truck(rs);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LOG.Error(ex);
                model = null;
            }
            return model;
        }

        /// <summary>
        /// Flexible load of Trucks.
        /// </summary>
        /// <param name="SeqNum">SeqNum</param>
        /// <returns>[Truck]</returns>
        /// <remarks>May return an empty list but never a null pointer.</remarks>
        public static List<Truck> Get(List<int> SeqNum)
        {
            // The list overload relies on SqlHelper.AddSqlInClause to finish the WHERE condition
            // on [SeqNum] from the given ids. There is no ORDER BY, so the result order is
            // whatever SQL Server returns, not the order of the ids.
            List<Truck> objList = new List<Truck>();
            try
            {
                using (SqlCommand cmd = DbLogon.SqlCommand)
                {
                    cmd.CommandText = BASE_QUERY + "WHERE ";
                    SqlHelper.AddSqlInClause(cmd, "@Param", "[SeqNum]", SeqNum);
                    using (SqlDataReader rs = cmd.ExecuteReader())
                    {
                        while (rs.Read())
                        {
                            objList.Add(new Truck(rs));
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LOG.Error(ex);
                // On any error, rows read so far are dropped and an empty list is returned, so a
                // failure looks the same as no matches.
                objList = new List<Truck>();
            }
            return objList;
        }

        /// <summary>
        /// Resets all fields in the model to the values the object was initialized with.
        /// </summary>
        public void ResetFromCached()
        {
            // ResetFromCached copies every cached field back onto its property, SeqNum and the
            // audit fields included. It undoes edits and Merge calls made since the last
            // constructor, Init or Refresh, but it runs no SQL.
            SeqNum = _seqNum;
            TruckNum = _truckNum;
            Store = _store;
            Year = _year;
            Make = _make;
            Model = _model;
            Description = _description;
            VIN = _vIN;
            PlateNumber = _plateNumber;
            RegExpDate = _regExpDate;
            Odometer_Current = _odometer_Current;
            Purchase_Price = _purchase_Price;
            Purchase_Date = _purchase_Date;
            Odometer_Purchase = _odometer_Purchase;
            ServiceType_Last = _serviceType_Last;
            ServiceType_Next = _serviceType_Next;
            Odometer_NextService = _odometer_NextService;
            Sold_Price = _sold_Price;
            Sold_Date = _sold_Date;
            Odometer_Sold = _odometer_Sold;
            GVWR = _gVWR;
            GCWR = _gCWR;
            GAWR = _gAWR;
            GWUOM = _gWUOM;
            InsertedBy = _insertedBy;
            InsertedDateTime = _insertedDateTime;
            LastChangedBy = _lastChangedBy;
            LastChangedDateTime = _lastChangedDateTime;
        }
        
        /// <summary>
        /// Delete Record from Database.
        /// </summary>
        /// <param name="skipValidation">If true, the model will not be validated.</param>
        /// <returns>OperationResponseList</returns>
        public override OperationResponseList Delete(bool skipValidation = false)
        {
            // The response is built before the try block, so the catch can always add the
            // exception to it.
            OperationResponseList response = new OperationResponseList(ModelOperation.Delete, skipValidation, this);
            IDataValidator validator = null;
            try {
                using (SqlCommand cmd = DbLogon.SqlCommand) {
                    // Validation runs against ModelOperation.Delete only when skipValidation is
                    // false, and any error it records stops the DELETE from being built.
                    if (!skipValidation) {
                        validator = GetDataValidator();
                        response.Validation = validator.Validate(ModelOperation.Delete);
                    }
                    if (!response.IsError) {
                        // The DELETE matches on SeqNum alone; unlike the UPDATE, it adds no
                        // LastChangedDateTime condition.
                        cmd.CommandText = "DELETE FROM [dbo].[Truck] WHERE [SeqNum]=@SeqNum";
                        SqlHelper.AddWithValue(cmd, "@SeqNum", SeqNum);
                        SqlResponse sr = SqlHelper.ExecuteDeleteWithErrorReporting(cmd);
                        response.AddResult("Delete", sr);
                        // PostDelete runs once the DELETE has been attempted, whether or not sr
                        // reports an error.
                        PostDelete(response);
                        if (!sr.IsError) {
                            // On success the key and audit fields are cleared in both property and
                            // cache, so ExistsInDatabase becomes false. The other columns keep
                            // their values, and a later Save would insert them as a new row with a
                            // new SeqNum.
                            SeqNum = _seqNum = 0;
                            _insertedBy = InsertedBy = "";
                            _insertedDateTime = InsertedDateTime = null;
                            _lastChangedBy = LastChangedBy = "";
                            _lastChangedDateTime = LastChangedDateTime = null;
                        }
                    }
                }
            } catch (Exception ex) {
                LOG.Error(ex);
                response.AddResult("Delete", ex);
            }
            return response;
        }

        /// <summary>
        /// Returns Table Name
        /// </summary>
        /// <returns>string</returns>
        public override string ToString()
        {
            // Returns the table name "Truck" for every instance, not the key;
            // DefaultFriendlyIdentity gives the key.
            return Truck.TABLE;
        }

        /// <summary>
        /// Equals.
        /// </summary>
        /// <param name="obj">Truck to compare.</param>
        /// <returns>bool</returns>
        /// <remarks>Equality is defined by primary key equality.</remarks>
        public override bool Equals(Object obj)
        {
            // Equality uses SeqNum only, so two unsaved trucks, both with SeqNum 0, are equal
            // regardless of their other fields. The && binds tighter than ?:, so any null or
            // non-Truck argument yields false.
            return obj != null && obj is Truck ? ((Truck)obj).SeqNum == SeqNum : false;
        }

        /// <summary>
        /// Gets the hash code.
        /// </summary>
        /// <returns>int</returns>
        /// <remarks>Hashing is defined by primary key equality.</remarks>
        public override int GetHashCode()
        {
            // The hash follows SeqNum, matching Equals. SeqNum changes from 0 to the identity
            // value on insert and back to 0 after delete, so a Truck should not sit in a
            // hash-based collection across those calls.
            return SeqNum.GetHashCode();
        }

        /// <summary>
        /// Base Query
        /// </summary>
        internal static string BASE_QUERY = "SELECT [Truck].[SeqNum],[Truck].[TruckNum],[Truck].[Store],[Truck].[Year],[Truck].[Make],[Truck].[Model],[Truck].[Description],[Truck].[VIN],[Truck].[PlateNumber],[Truck].[RegExpDate],[Truck].[Odometer_Current],[Truck].[Purchase_Price],[Truck].[Purchase_Date],[Truck].[Odometer_Purchase],[Truck].[ServiceType_Last],[Truck].[ServiceType_Next],[Truck].[Odometer_NextService],[Truck].[Sold_Price],[Truck].[Sold_Date],[Truck].[Odometer_Sold],[Truck].[GVWR],[Truck].[GCWR],[Truck].[GAWR],[Truck].[GWUOM],[Truck].[InsertedBy],[Truck].[InsertedDateTime],[Truck].[LastChangedBy],[Truck].[LastChangedDateTime] FROM [dbo].[Truck] WITH(NOLOCK) ";
    }
}
