/*
 * Maps one row of the EC_ASNHeader SQL Server table to an object that keeps two copies of every
 * column: public properties hold the current, editable values, and private fields hold the values
 * last read from or written to the row. Init fills both copies from a reader whose column order
 * comes from BASE_QUERY, and both Refresh and Get call it to load a row by its SeqNum identity.
 * Save compares each property with its field and builds an UPDATE of only the changed columns,
 * guarded by a LastChangedDateTime match. When SeqNum is 0 it instead runs an INSERT that takes
 * the new identity, and either success ends in Refresh so the two copies agree again.
 * ResetFromCached discards edits, Merge pulls edits from another instance without touching the
 * fields, and Delete clears the key so the object reads as unsaved.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Data;
using System.Data.SqlClient;
using Zenlavo.Model.Validation;
using Zenlavo.Utility;
using Zenlavo.Model.Types;
using Zenlavo.Database;

namespace Zenlavo.Model.Common
{
  /// <summary>
  /// Overrides ExistsInDatabase, IsInsert, DefaultFriendlyIdentity, DefaultFriendlyName, Save,
  /// Refresh and Delete from AbstractModel. It calls the hooks AddOnInit, PreSave, PostSave and
  /// PostDelete around its own steps, and uses GetDataValidator and EvalSqlString, which it does
  /// not declare itself.
  /// </summary>
  public class EC_ASNHeader : AbstractModel
  {
        // Values as last loaded from or saved to the database
        private int _seqNum;
        /// <summary>
        /// Each cached field pairs with the property of the same name, and Save writes a column
        /// only when the two differ by !=. In this class only the constructors, Init (and so
        /// Refresh) and Delete (for key and audit values) assign these fields.
        /// </summary>
        private string _bOL_Num;
        /// <summary>
        /// BOL_Date and DateShipped use the program's Date type but sit in character columns. Init
        /// parses them with Date.DateFromString, and Save hands the Date object to
        /// SqlHelper.AddWithValue without a size.
        /// </summary>
        private Date _bOL_Date;
        /// <summary>
        /// BOL_Time uses the program's Time type. Init reads it from a character column through
        /// Time.TimeOrNullFromDatabase, and Save writes it back as the text of ToHHMMSS within
        /// BOL_TIME_SIZE characters.
        /// </summary>
        private Time _bOL_Time;
        private string _hL_IDnum;
        private int _ladingQty;
        /// <summary>
        /// Weight is compared with exact double inequality in Save, so any difference, however
        /// small, counts as a change and is written.
        /// </summary>
        private double _weight;
        private string _weightUOM;
        private string _sCAC;
        private string _carrier;
        private string _carrier_SH;
        private string _accountNum;
        private string _deptNum;
        private Date _dateShipped;
        private string _shipMethPay;
        private string _fOBPoint;
        private string _shipToName;
        private string _shipToStoreNum;
        private string _shipToAdd1;
        private string _shipToAdd2;
        private string _shipToCity;
        private string _shipToState;
        private string _shipToZip;
        private string _billToName;
        private string _billToStoreNum;
        private string _billToAdd1;
        private string _billToAdd2;
        private string _billToCity;
        private string _billToState;
        private string _billToZip;
        private string _senderID;
        private string _fileName;
        /// <summary>
        /// Status is stored as a plain int with no size constant. Its values carry no meaning
        /// defined in this class.
        /// </summary>
        private int _status;
        private string _shipIDNum;
        private string _fedexUPS;
        private string _insertedBy;
        /// <summary>
        /// InsertedBy, InsertedDateTime, LastChangedBy and LastChangedDateTime are filled from the
        /// row or copied from another instance; neither the INSERT nor the UPDATE here writes their
        /// columns. The two stamps are nullable because Init reads them with
        /// SqlHelper.GetNullableDate.
        /// </summary>
        private DateTime? _insertedDateTime;
        private string _lastChangedBy;
        private DateTime? _lastChangedDateTime;
    
#region Constructors

        //Default constructor
        public EC_ASNHeader()
        {
            //Set default initialization values
            SeqNum = _seqNum = 0;
            // Strings start as empty rather than null, and each property starts equal to its
            // field, so a new object has no pending changes. A property later set to null still
            // differs from "" and counts as changed in Save.
            BOL_Num = _bOL_Num = "";
            // Dates, the time and the audit stamps start as null. Together with SeqNum 0, which
            // makes ExistsInDatabase false, this means the first Save of a new object takes the
            // INSERT path.
            BOL_Date = _bOL_Date = null;
            BOL_Time = _bOL_Time = null;
            HL_IDnum = _hL_IDnum = "";
            LadingQty = _ladingQty = 0;
            Weight = _weight = 0;
            WeightUOM = _weightUOM = "";
            SCAC = _sCAC = "";
            Carrier = _carrier = "";
            Carrier_SH = _carrier_SH = "";
            AccountNum = _accountNum = "";
            DeptNum = _deptNum = "";
            DateShipped = _dateShipped = null;
            ShipMethPay = _shipMethPay = "";
            FOBPoint = _fOBPoint = "";
            ShipToName = _shipToName = "";
            ShipToStoreNum = _shipToStoreNum = "";
            ShipToAdd1 = _shipToAdd1 = "";
            ShipToAdd2 = _shipToAdd2 = "";
            ShipToCity = _shipToCity = "";
            ShipToState = _shipToState = "";
            ShipToZip = _shipToZip = "";
            BillToName = _billToName = "";
            BillToStoreNum = _billToStoreNum = "";
            BillToAdd1 = _billToAdd1 = "";
            BillToAdd2 = _billToAdd2 = "";
            BillToCity = _billToCity = "";
            BillToState = _billToState = "";
            BillToZip = _billToZip = "";
            SenderID = _senderID = "";
            FileName = _fileName = "";
            Status = _status = 0;
            ShipIDNum = _shipIDNum = "";
            FedexUPS = _fedexUPS = "";
            InsertedBy = _insertedBy = "";
            InsertedDateTime = _insertedDateTime = null;
            LastChangedBy = _lastChangedBy = "";
            LastChangedDateTime = _lastChangedDateTime = null;
            //Run custom startup code
            AddOnInit(true);
        }

        // Copy constructor.  Does not copy primary key unless explicitly told to
        public EC_ASNHeader(EC_ASNHeader ec_asnheader, bool clearPrimaryKey = true) : this()
        {
            // A null source leaves every default from this() in place and skips AddOnInit(false),
            // so only the AddOnInit(true) already run by the default constructor applies. A
            // non-null source runs AddOnInit twice, first with true and then with false.
            if (ec_asnheader != null)
            {
              // With the default clearPrimaryKey of true, SeqNum stays 0, so the copy is unsaved
              // and its first Save inserts a new row holding the copied values. Passing false
              // makes the copy stand for the same row, so its Save updates that row under the same
              // stamp check.
              if (!clearPrimaryKey)
              {
                SeqNum = _seqNum = ec_asnheader.SeqNum;
              }
              // Both copies are set from the source's properties, not its cached fields, so
              // unsaved edits on the source become this copy's baseline and are not seen as
              // changes. Example: a source loaded with Carrier "A" and edited to "B", copied with
              // clearPrimaryKey false, gives Carrier and _carrier both "B", so the copy's Save
              // sends no Carrier column.
              BOL_Num = _bOL_Num = ec_asnheader.BOL_Num;
              BOL_Date = _bOL_Date = ec_asnheader.BOL_Date;
              BOL_Time = _bOL_Time = ec_asnheader.BOL_Time;
              HL_IDnum = _hL_IDnum = ec_asnheader.HL_IDnum;
              LadingQty = _ladingQty = ec_asnheader.LadingQty;
              Weight = _weight = ec_asnheader.Weight;
              WeightUOM = _weightUOM = ec_asnheader.WeightUOM;
              SCAC = _sCAC = ec_asnheader.SCAC;
              Carrier = _carrier = ec_asnheader.Carrier;
              Carrier_SH = _carrier_SH = ec_asnheader.Carrier_SH;
              AccountNum = _accountNum = ec_asnheader.AccountNum;
              DeptNum = _deptNum = ec_asnheader.DeptNum;
              DateShipped = _dateShipped = ec_asnheader.DateShipped;
              ShipMethPay = _shipMethPay = ec_asnheader.ShipMethPay;
              FOBPoint = _fOBPoint = ec_asnheader.FOBPoint;
              ShipToName = _shipToName = ec_asnheader.ShipToName;
              ShipToStoreNum = _shipToStoreNum = ec_asnheader.ShipToStoreNum;
              ShipToAdd1 = _shipToAdd1 = ec_asnheader.ShipToAdd1;
              ShipToAdd2 = _shipToAdd2 = ec_asnheader.ShipToAdd2;
              ShipToCity = _shipToCity = ec_asnheader.ShipToCity;
              ShipToState = _shipToState = ec_asnheader.ShipToState;
              ShipToZip = _shipToZip = ec_asnheader.ShipToZip;
              BillToName = _billToName = ec_asnheader.BillToName;
              BillToStoreNum = _billToStoreNum = ec_asnheader.BillToStoreNum;
              BillToAdd1 = _billToAdd1 = ec_asnheader.BillToAdd1;
              BillToAdd2 = _billToAdd2 = ec_asnheader.BillToAdd2;
              BillToCity = _billToCity = ec_asnheader.BillToCity;
              BillToState = _billToState = ec_asnheader.BillToState;
              BillToZip = _billToZip = ec_asnheader.BillToZip;
              SenderID = _senderID = ec_asnheader.SenderID;
              FileName = _fileName = ec_asnheader.FileName;
              Status = _status = ec_asnheader.Status;
              ShipIDNum = _shipIDNum = ec_asnheader.ShipIDNum;
              FedexUPS = _fedexUPS = ec_asnheader.FedexUPS;
              // Audit values are copied even when the key is cleared. An INSERT does not write
              // them, and the Refresh after a successful insert replaces them with what the new
              // row holds.
              InsertedBy = _insertedBy = ec_asnheader.InsertedBy;
              InsertedDateTime = _insertedDateTime = ec_asnheader.InsertedDateTime;
              LastChangedBy = _lastChangedBy = ec_asnheader.LastChangedBy;
              LastChangedDateTime = _lastChangedDateTime = ec_asnheader.LastChangedDateTime;
              AddOnInit(false);
            }
        }

        // Instantiates Model object with SqlDataReader
        internal EC_ASNHeader(SqlDataReader rs) :this()
        {
            // The default constructor has already set defaults and called AddOnInit(true); Init
            // then overwrites both copies, and AddOnInit(false) runs with the loaded values. The
            // constructor is internal, so outside code loads rows through Get.
            Init(rs); 
            AddOnInit(false);
        }

        // Helper method for instantiating Model object with SqlDataReader
        private void Init(SqlDataReader rs)
        {
          // Init reads by ordinal, so index n must be the n-th column in BASE_QUERY, and adding,
          // removing or reordering a column there needs the same change here.
          // SqlDataReader.GetString and GetInt32 throw on a database NULL, so columns read that
          // way must hold values. Only indices 36 and 38 go through SqlHelper.GetNullableDate. The
          // reader must already be positioned on a row by Read.
          SeqNum = _seqNum = rs.GetInt32(0);
          // Every string column passes through Utilities.EvalStringIgnoreTab, and the one result
          // is stored in both the field and the property, so they start identical and Save sees no
          // change until a property is assigned.
          BOL_Num = _bOL_Num = Utilities.EvalStringIgnoreTab(rs.GetString(1));
          BOL_Date = _bOL_Date = Date.DateFromString(rs.GetString(2));
          BOL_Time = _bOL_Time = Time.TimeOrNullFromDatabase(rs.GetString(3), true);
          HL_IDnum = _hL_IDnum = Utilities.EvalStringIgnoreTab(rs.GetString(4));
          LadingQty = _ladingQty = rs.GetInt32(5);
          // SqlDataReader.GetDouble does not convert, so the Weight column must come back as a
          // float value for this read to succeed.
          Weight = _weight = rs.GetDouble(6);
          WeightUOM = _weightUOM = Utilities.EvalStringIgnoreTab(rs.GetString(7));
          SCAC = _sCAC = Utilities.EvalStringIgnoreTab(rs.GetString(8));
          Carrier = _carrier = Utilities.EvalStringIgnoreTab(rs.GetString(9));
          Carrier_SH = _carrier_SH = Utilities.EvalStringIgnoreTab(rs.GetString(10));
          AccountNum = _accountNum = Utilities.EvalStringIgnoreTab(rs.GetString(11));
          DeptNum = _deptNum = Utilities.EvalStringIgnoreTab(rs.GetString(12));
          DateShipped = _dateShipped = Date.DateFromString(rs.GetString(13));
          ShipMethPay = _shipMethPay = Utilities.EvalStringIgnoreTab(rs.GetString(14));
          FOBPoint = _fOBPoint = Utilities.EvalStringIgnoreTab(rs.GetString(15));
          ShipToName = _shipToName = Utilities.EvalStringIgnoreTab(rs.GetString(16));
          ShipToStoreNum = _shipToStoreNum = Utilities.EvalStringIgnoreTab(rs.GetString(17));
          ShipToAdd1 = _shipToAdd1 = Utilities.EvalStringIgnoreTab(rs.GetString(18));
          ShipToAdd2 = _shipToAdd2 = Utilities.EvalStringIgnoreTab(rs.GetString(19));
          ShipToCity = _shipToCity = Utilities.EvalStringIgnoreTab(rs.GetString(20));
          ShipToState = _shipToState = Utilities.EvalStringIgnoreTab(rs.GetString(21));
          ShipToZip = _shipToZip = Utilities.EvalStringIgnoreTab(rs.GetString(22));
          BillToName = _billToName = Utilities.EvalStringIgnoreTab(rs.GetString(23));
          BillToStoreNum = _billToStoreNum = Utilities.EvalStringIgnoreTab(rs.GetString(24));
          BillToAdd1 = _billToAdd1 = Utilities.EvalStringIgnoreTab(rs.GetString(25));
          BillToAdd2 = _billToAdd2 = Utilities.EvalStringIgnoreTab(rs.GetString(26));
          BillToCity = _billToCity = Utilities.EvalStringIgnoreTab(rs.GetString(27));
          BillToState = _billToState = Utilities.EvalStringIgnoreTab(rs.GetString(28));
          BillToZip = _billToZip = Utilities.EvalStringIgnoreTab(rs.GetString(29));
          SenderID = _senderID = Utilities.EvalStringIgnoreTab(rs.GetString(30));
          FileName = _fileName = Utilities.EvalStringIgnoreTab(rs.GetString(31));
          // Status is read with GetInt32 at index 32, so it must stay the 33rd column of
          // BASE_QUERY, between FileName and ShipIDNum.
          Status = _status = rs.GetInt32(32);
          ShipIDNum = _shipIDNum = Utilities.EvalStringIgnoreTab(rs.GetString(33));
          FedexUPS = _fedexUPS = Utilities.EvalStringIgnoreTab(rs.GetString(34));
          InsertedBy = _insertedBy = Utilities.EvalStringIgnoreTab(rs.GetString(35));
          InsertedDateTime = _insertedDateTime = SqlHelper.GetNullableDate(rs, 36);
          LastChangedBy = _lastChangedBy = Utilities.EvalStringIgnoreTab(rs.GetString(37));
          LastChangedDateTime = _lastChangedDateTime = SqlHelper.GetNullableDate(rs, 38);
        }

        // Merges values from other into this, replacing
        // every field in this with the field in other
        public void Merge(EC_ASNHeader ec_asnheader)
        {
            // Only properties are assigned; the cached fields keep the values last loaded, so each
            // merged value that differs from them is sent by the next Save. SeqNum is not copied,
            // so the update still targets this object's row. LastChangedDateTime is copied, so the
            // concurrency check then uses the other instance's stamp. A null argument changes no
            // value.
            if (ec_asnheader != null)
            {
              BOL_Num = ec_asnheader.BOL_Num;
              BOL_Date = ec_asnheader.BOL_Date;
              BOL_Time = ec_asnheader.BOL_Time;
              HL_IDnum = ec_asnheader.HL_IDnum;
              LadingQty = ec_asnheader.LadingQty;
              Weight = ec_asnheader.Weight;
              WeightUOM = ec_asnheader.WeightUOM;
              SCAC = ec_asnheader.SCAC;
              Carrier = ec_asnheader.Carrier;
              Carrier_SH = ec_asnheader.Carrier_SH;
              AccountNum = ec_asnheader.AccountNum;
              DeptNum = ec_asnheader.DeptNum;
              DateShipped = ec_asnheader.DateShipped;
              ShipMethPay = ec_asnheader.ShipMethPay;
              FOBPoint = ec_asnheader.FOBPoint;
              ShipToName = ec_asnheader.ShipToName;
              ShipToStoreNum = ec_asnheader.ShipToStoreNum;
              ShipToAdd1 = ec_asnheader.ShipToAdd1;
              ShipToAdd2 = ec_asnheader.ShipToAdd2;
              ShipToCity = ec_asnheader.ShipToCity;
              ShipToState = ec_asnheader.ShipToState;
              ShipToZip = ec_asnheader.ShipToZip;
              BillToName = ec_asnheader.BillToName;
              BillToStoreNum = ec_asnheader.BillToStoreNum;
              BillToAdd1 = ec_asnheader.BillToAdd1;
              BillToAdd2 = ec_asnheader.BillToAdd2;
              BillToCity = ec_asnheader.BillToCity;
              BillToState = ec_asnheader.BillToState;
              BillToZip = ec_asnheader.BillToZip;
              SenderID = ec_asnheader.SenderID;
              FileName = ec_asnheader.FileName;
              Status = ec_asnheader.Status;
              ShipIDNum = ec_asnheader.ShipIDNum;
              FedexUPS = ec_asnheader.FedexUPS;
              InsertedBy = ec_asnheader.InsertedBy;
              InsertedDateTime = ec_asnheader.InsertedDateTime;
              LastChangedBy = ec_asnheader.LastChangedBy;
              LastChangedDateTime = ec_asnheader.LastChangedDateTime;
            }
            // AddOnInit(false) runs whether or not the argument was null.
            AddOnInit(false);
        }
#endregion

        
        
        #region Properties

        /// <summary>
        /// Every catch block in this class logs the exception through this logger before turning it
        /// into a response entry, a false, a null or an empty list.
        /// </summary>
        private static readonly NLog.Logger LOG = NLog.LogManager.GetLogger(typeof(EC_ASNHeader).FullName);

        /// <summary>
        /// Returned as DefaultFriendlyName. The SQL text in this class writes the table name
        /// literally, so changing TABLE does not change which table is queried.
        /// </summary>
        public static readonly string TABLE = "EC_ASNHeader";
        
        /// <summary>
        /// These mirror the column names that the SQL in this class spells out literally. That SQL
        /// does not read these constants, so renaming a column means changing both places.
        /// </summary>
        public static readonly string CN_SeqNum = "SeqNum";
        public static readonly string CN_BOL_Num = "BOL_Num";
        public static readonly string CN_BOL_Date = "BOL_Date";
        public static readonly string CN_BOL_Time = "BOL_Time";
        public static readonly string CN_HL_IDnum = "HL_IDnum";
        public static readonly string CN_LadingQty = "LadingQty";
        public static readonly string CN_Weight = "Weight";
        public static readonly string CN_WeightUOM = "WeightUOM";
        public static readonly string CN_SCAC = "SCAC";
        public static readonly string CN_Carrier = "Carrier";
        public static readonly string CN_Carrier_SH = "Carrier_SH";
        public static readonly string CN_AccountNum = "AccountNum";
        public static readonly string CN_DeptNum = "DeptNum";
        public static readonly string CN_DateShipped = "DateShipped";
        public static readonly string CN_ShipMethPay = "ShipMethPay";
        public static readonly string CN_FOBPoint = "FOBPoint";
        public static readonly string CN_ShipToName = "ShipToName";
        public static readonly string CN_ShipToStoreNum = "ShipToStoreNum";
        public static readonly string CN_ShipToAdd1 = "ShipToAdd1";
        public static readonly string CN_ShipToAdd2 = "ShipToAdd2";
        public static readonly string CN_ShipToCity = "ShipToCity";
        public static readonly string CN_ShipToState = "ShipToState";
        public static readonly string CN_ShipToZip = "ShipToZip";
        public static readonly string CN_BillToName = "BillToName";
        public static readonly string CN_BillToStoreNum = "BillToStoreNum";
        public static readonly string CN_BillToAdd1 = "BillToAdd1";
        public static readonly string CN_BillToAdd2 = "BillToAdd2";
        public static readonly string CN_BillToCity = "BillToCity";
        public static readonly string CN_BillToState = "BillToState";
        public static readonly string CN_BillToZip = "BillToZip";
        public static readonly string CN_SenderID = "SenderID";
        public static readonly string CN_FileName = "FileName";
        public static readonly string CN_Status = "Status";
        public static readonly string CN_ShipIDNum = "ShipIDNum";
        public static readonly string CN_FedexUPS = "FedexUPS";
        public static readonly string CN_InsertedBy = "InsertedBy";
        public static readonly string CN_InsertedDateTime = "InsertedDateTime";
        public static readonly string CN_LastChangedBy = "LastChangedBy";
        public static readonly string CN_LastChangedDateTime = "LastChangedDateTime";
        
        /// <summary>
        /// Most of these are the VarChar lengths passed with the string parameters in Save.
        /// BOL_DATE_SIZE and DATESHIPPED_SIZE are not passed, since dates use the Date overload.
        /// INSERTEDBY_SIZE and LASTCHANGEDBY_SIZE are not passed either, because the audit columns
        /// are never written here.
        /// </summary>
        public static readonly int BOL_NUM_SIZE = 30;
        public static readonly int BOL_DATE_SIZE = 8;
        public static readonly int BOL_TIME_SIZE = 6;
        public static readonly int HL_IDNUM_SIZE = 12;
        public static readonly int WEIGHTUOM_SIZE = 2;
        public static readonly int SCAC_SIZE = 80;
        public static readonly int CARRIER_SIZE = 80;
        public static readonly int CARRIER_SH_SIZE = 80;
        public static readonly int ACCOUNTNUM_SIZE = 30;
        public static readonly int DEPTNUM_SIZE = 30;
        public static readonly int DATESHIPPED_SIZE = 8;
        public static readonly int SHIPMETHPAY_SIZE = 2;
        public static readonly int FOBPOINT_SIZE = 80;
        public static readonly int SHIPTONAME_SIZE = 60;
        public static readonly int SHIPTOSTORENUM_SIZE = 4;
        public static readonly int SHIPTOADD1_SIZE = 55;
        public static readonly int SHIPTOADD2_SIZE = 55;
        public static readonly int SHIPTOCITY_SIZE = 30;
        public static readonly int SHIPTOSTATE_SIZE = 5;
        public static readonly int SHIPTOZIP_SIZE = 15;
        public static readonly int BILLTONAME_SIZE = 60;
        public static readonly int BILLTOSTORENUM_SIZE = 4;
        public static readonly int BILLTOADD1_SIZE = 55;
        public static readonly int BILLTOADD2_SIZE = 55;
        public static readonly int BILLTOCITY_SIZE = 30;
        public static readonly int BILLTOSTATE_SIZE = 5;
        public static readonly int BILLTOZIP_SIZE = 15;
        public static readonly int SENDERID_SIZE = 15;
        public static readonly int FILENAME_SIZE = 15;
        public static readonly int SHIPIDNUM_SIZE = 30;
        public static readonly int FEDEXUPS_SIZE = 30;
        public static readonly int INSERTEDBY_SIZE = 100;
        public static readonly int LASTCHANGEDBY_SIZE = 100;

        /// <summary>
        /// SeqNum is the row's identity. Only code in this assembly can set it, and Save does so
        /// from the inserted identity; 0 means the object has no row.
        /// </summary>
        public int SeqNum { get; internal set; }

        public string BOL_Num { get; set; }
        
        public Date BOL_Date { get; set; }
        
        public Time BOL_Time { get; set; }
        
        public string HL_IDnum { get; set; }
        
        public int LadingQty { get; set; }
        
        public double Weight { get; set; }
        
        public string WeightUOM { get; set; }
        
        public string SCAC { get; set; }
        
        public string Carrier { get; set; }
        
        public string Carrier_SH { get; set; }
        
        public string AccountNum { get; set; }
        
        public string DeptNum { get; set; }
        
        public Date DateShipped { get; set; }
        
        public string ShipMethPay { get; set; }
        
        public string FOBPoint { get; set; }
        
        public string ShipToName { get; set; }
        
        public string ShipToStoreNum { get; set; }
        
        public string ShipToAdd1 { get; set; }
        
        public string ShipToAdd2 { get; set; }
        
        public string ShipToCity { get; set; }
        
        public string ShipToState { get; set; }
        
        public string ShipToZip { get; set; }
        
        public string BillToName { get; set; }
        
        public string BillToStoreNum { get; set; }
        
        public string BillToAdd1 { get; set; }
        
        public string BillToAdd2 { get; set; }
        
        public string BillToCity { get; set; }
        
        public string BillToState { get; set; }
        
        public string BillToZip { get; set; }
        
        public string SenderID { get; set; }
        
        public string FileName { get; set; }
        
        public int Status { get; set; }
        
        public string ShipIDNum { get; set; }
        
        public string FedexUPS { get; set; }
        
        /// <summary>
        /// Internal setters keep outside code from editing audit values. Within this class they
        /// change through Init, Merge, ResetFromCached, the constructors and Delete.
        /// </summary>
        public string InsertedBy { get; internal set; }
        
        public DateTime? InsertedDateTime { get; internal set; }
        
        public string LastChangedBy { get; internal set; }
        
        public DateTime? LastChangedDateTime { get; internal set; }
        

        
        #region Convenience Properties

        /// <summary>
        /// This relies on the identity column never producing 0. Example: a new object has SeqNum
        /// 0, so Save inserts; if the database returns identity 42, SeqNum becomes 42 and every
        /// later Save takes the UPDATE path.
        /// </summary>
        public override bool ExistsInDatabase 
        { 
            get { return SeqNum != 0; } 
        }

        /// <summary>
        /// Save branches on ExistsInDatabase directly. This property gives the inverse for callers
        /// that ask whether the next save will insert.
        /// </summary>
        public override bool IsInsert 
        { 
            get { return !ExistsInDatabase; } 
        }

        // For generic UI use
        public override string DefaultFriendlyIdentity
        {
            get
            {
                // An unsaved object shows "0" here.
                return SeqNum.ToString();
            }
        }

        // For generic UI use
        public override string DefaultFriendlyName
        {
            // The name shown for every instance is the table name, not anything from the row.
            get { return TABLE; }
        }

        #endregion

        #endregion
        
        #region Insert/Update/Delete/Refresh

         /// <summary>
         /// Both branches follow the same order. Build an OperationResponseList, run PreSave,
         /// validate unless skipValidation is true, then run SQL and PostSave only if the response
         /// holds no error. Exceptions are caught and added to the response, so callers inspect the
         /// returned list rather than catching. A response is returned on success and on failure.
         /// </summary>
         public override OperationResponseList Save(bool skipValidation = false)
         {
             // The response stays null until a branch is chosen, which is why the catch below
             // tests it.
             OperationResponseList response = null;
             IDataValidator validator = null;
             try
             {
                // The command is disposed when this block exits, whichever branch ran and whether
                // or not an exception was thrown.
                using (SqlCommand cmd = DbLogon.SqlCommand)
                {
                    if (ExistsInDatabase)
                    {
                        response = new OperationResponseList(ModelOperation.Update, skipValidation, this);
                        // PreSave runs before validation and before the property-to-field
                        // comparison, so any value it assigns is both validated and compared.
                        PreSave(response, skipValidation);
                        if (!skipValidation)
                        {
                            validator = GetDataValidator();
                            // This is skipped entirely when skipValidation is true, so only errors
                            // from PreSave or from the SQL step can then stop or mark the save.
                            response.Validation = validator.Validate(ModelOperation.Update);
                        }
                        // When the response already reports an error, no SQL runs and PostSave is
                        // skipped.
                        if (!response.IsError)
                        {
                            // first decides whether a comma comes before the next assignment;
                            // changed decides whether the statement runs at all. Example: with
                            // only Carrier and Status edited, the text becomes UPDATE
                            // [dbo].[EC_ASNHeader] SET [Carrier]=@Carrier,[Status]=@Status WHERE
                            // [SeqNum]=@SeqNum AND ..., with just those two parameters plus the
                            // key and the stamp.
                            bool first = true;
                            bool changed = false;
                            cmd.CommandText = "UPDATE [dbo].[EC_ASNHeader] SET ";

                            // C# string != compares by value, so reassigning the same text is not
                            // a change, while null and "" count as different.
                            if(BOL_Num != _bOL_Num)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[BOL_Num]=@BOL_Num";
                                // String parameters are typed VarChar with the column's size, so
                                // the declared width is sent rather than one inferred from the
                                // value.
                                SqlHelper.AddWithValue(cmd, "@BOL_Num", SqlDbType.VarChar, BOL_NUM_SIZE, EvalSqlString(false, true, BOL_Num));

                                changed = true;
                                first = false;
                            }

                            // Date and Time values are compared with their own != operator, and
                            // whatever equality that gives decides whether the column is written.
                            if(BOL_Date != _bOL_Date)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[BOL_Date]=@BOL_Date";
                                SqlHelper.AddWithValue(cmd, "@BOL_Date", BOL_Date);

                                changed = true;
                                first = false;
                            }

                            if (BOL_Time != _bOL_Time)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[BOL_Time]=@BOL_Time";
                                // A null BOL_Time is allowed (the default constructor sets null)
                                // and is written as an empty string.
                                SqlHelper.AddWithValue(cmd, "@BOL_Time", SqlDbType.VarChar, BOL_TIME_SIZE, BOL_Time == null ? "" : BOL_Time.ToHHMMSS());

                                changed = true;
                                first = false;
                            }

                            if(HL_IDnum != _hL_IDnum)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[HL_IDnum]=@HL_IDnum";
                                SqlHelper.AddWithValue(cmd, "@HL_IDnum", SqlDbType.VarChar, HL_IDNUM_SIZE, EvalSqlString(false, true, HL_IDnum));

                                changed = true;
                                first = false;
                            }

                            if(LadingQty != _ladingQty)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[LadingQty]=@LadingQty";
                                // Numeric columns use the overload of SqlHelper.AddWithValue that
                                // takes just the value, with no type or size.
                                SqlHelper.AddWithValue(cmd, "@LadingQty", LadingQty);

                                changed = true;
                                first = false;
                            }

                            if(Weight != _weight)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[Weight]=@Weight";
                                SqlHelper.AddWithValue(cmd, "@Weight", Weight);

                                changed = true;
                                first = false;
                            }

                            if(WeightUOM != _weightUOM)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[WeightUOM]=@WeightUOM";
                                SqlHelper.AddWithValue(cmd, "@WeightUOM", SqlDbType.VarChar, WEIGHTUOM_SIZE, EvalSqlString(false, true, WeightUOM));

                                changed = true;
                                first = false;
                            }

                            if(SCAC != _sCAC)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[SCAC]=@SCAC";
                                SqlHelper.AddWithValue(cmd, "@SCAC", SqlDbType.VarChar, SCAC_SIZE, EvalSqlString(false, true, SCAC));

                                changed = true;
                                first = false;
                            }

                            if(Carrier != _carrier)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[Carrier]=@Carrier";
                                SqlHelper.AddWithValue(cmd, "@Carrier", SqlDbType.VarChar, CARRIER_SIZE, EvalSqlString(false, true, Carrier));

                                changed = true;
                                first = false;
                            }

                            if(Carrier_SH != _carrier_SH)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[Carrier_SH]=@Carrier_SH";
                                SqlHelper.AddWithValue(cmd, "@Carrier_SH", SqlDbType.VarChar, CARRIER_SH_SIZE, EvalSqlString(false, true, Carrier_SH));

                                changed = true;
                                first = false;
                            }

                            if(AccountNum != _accountNum)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[AccountNum]=@AccountNum";
                                SqlHelper.AddWithValue(cmd, "@AccountNum", SqlDbType.VarChar, ACCOUNTNUM_SIZE, EvalSqlString(false, true, AccountNum));

                                changed = true;
                                first = false;
                            }

                            if(DeptNum != _deptNum)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[DeptNum]=@DeptNum";
                                SqlHelper.AddWithValue(cmd, "@DeptNum", SqlDbType.VarChar, DEPTNUM_SIZE, EvalSqlString(false, true, DeptNum));

                                changed = true;
                                first = false;
                            }

                            if(DateShipped != _dateShipped)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[DateShipped]=@DateShipped";
                                SqlHelper.AddWithValue(cmd, "@DateShipped", DateShipped);

                                changed = true;
                                first = false;
                            }

                            if(ShipMethPay != _shipMethPay)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[ShipMethPay]=@ShipMethPay";
                                SqlHelper.AddWithValue(cmd, "@ShipMethPay", SqlDbType.VarChar, SHIPMETHPAY_SIZE, EvalSqlString(false, true, ShipMethPay));

                                changed = true;
                                first = false;
                            }

                            if(FOBPoint != _fOBPoint)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[FOBPoint]=@FOBPoint";
                                SqlHelper.AddWithValue(cmd, "@FOBPoint", SqlDbType.VarChar, FOBPOINT_SIZE, EvalSqlString(false, true, FOBPoint));

                                changed = true;
                                first = false;
                            }

                            if(ShipToName != _shipToName)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[ShipToName]=@ShipToName";
                                SqlHelper.AddWithValue(cmd, "@ShipToName", SqlDbType.VarChar, SHIPTONAME_SIZE, EvalSqlString(false, true, ShipToName));

                                changed = true;
                                first = false;
                            }

                            if(ShipToStoreNum != _shipToStoreNum)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[ShipToStoreNum]=@ShipToStoreNum";
                                SqlHelper.AddWithValue(cmd, "@ShipToStoreNum", SqlDbType.VarChar, SHIPTOSTORENUM_SIZE, EvalSqlString(false, true, ShipToStoreNum));

                                changed = true;
                                first = false;
                            }

                            if(ShipToAdd1 != _shipToAdd1)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[ShipToAdd1]=@ShipToAdd1";
                                SqlHelper.AddWithValue(cmd, "@ShipToAdd1", SqlDbType.VarChar, SHIPTOADD1_SIZE, EvalSqlString(false, true, ShipToAdd1));

                                changed = true;
                                first = false;
                            }

                            if(ShipToAdd2 != _shipToAdd2)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[ShipToAdd2]=@ShipToAdd2";
                                SqlHelper.AddWithValue(cmd, "@ShipToAdd2", SqlDbType.VarChar, SHIPTOADD2_SIZE, EvalSqlString(false, true, ShipToAdd2));

                                changed = true;
                                first = false;
                            }

                            if(ShipToCity != _shipToCity)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[ShipToCity]=@ShipToCity";
                                SqlHelper.AddWithValue(cmd, "@ShipToCity", SqlDbType.VarChar, SHIPTOCITY_SIZE, EvalSqlString(false, true, ShipToCity));

                                changed = true;
                                first = false;
                            }

                            if(ShipToState != _shipToState)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[ShipToState]=@ShipToState";
                                SqlHelper.AddWithValue(cmd, "@ShipToState", SqlDbType.VarChar, SHIPTOSTATE_SIZE, EvalSqlString(false, true, ShipToState));

                                changed = true;
                                first = false;
                            }

                            if(ShipToZip != _shipToZip)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[ShipToZip]=@ShipToZip";
                                SqlHelper.AddWithValue(cmd, "@ShipToZip", SqlDbType.VarChar, SHIPTOZIP_SIZE, EvalSqlString(false, true, ShipToZip));

                                changed = true;
                                first = false;
                            }

                            if(BillToName != _billToName)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[BillToName]=@BillToName";
                                SqlHelper.AddWithValue(cmd, "@BillToName", SqlDbType.VarChar, BILLTONAME_SIZE, EvalSqlString(false, true, BillToName));

                                changed = true;
                                first = false;
                            }

                            if(BillToStoreNum != _billToStoreNum)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[BillToStoreNum]=@BillToStoreNum";
                                SqlHelper.AddWithValue(cmd, "@BillToStoreNum", SqlDbType.VarChar, BILLTOSTORENUM_SIZE, EvalSqlString(false, true, BillToStoreNum));

                                changed = true;
                                first = false;
                            }

                            if(BillToAdd1 != _billToAdd1)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[BillToAdd1]=@BillToAdd1";
                                SqlHelper.AddWithValue(cmd, "@BillToAdd1", SqlDbType.VarChar, BILLTOADD1_SIZE, EvalSqlString(false, true, BillToAdd1));

                                changed = true;
                                first = false;
                            }

                            if(BillToAdd2 != _billToAdd2)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[BillToAdd2]=@BillToAdd2";
                                SqlHelper.AddWithValue(cmd, "@BillToAdd2", SqlDbType.VarChar, BILLTOADD2_SIZE, EvalSqlString(false, true, BillToAdd2));

                                changed = true;
                                first = false;
                            }

                            if(BillToCity != _billToCity)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[BillToCity]=@BillToCity";
                                SqlHelper.AddWithValue(cmd, "@BillToCity", SqlDbType.VarChar, BILLTOCITY_SIZE, EvalSqlString(false, true, BillToCity));

                                changed = true;
                                first = false;
                            }

                            if(BillToState != _billToState)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[BillToState]=@BillToState";
                                SqlHelper.AddWithValue(cmd, "@BillToState", SqlDbType.VarChar, BILLTOSTATE_SIZE, EvalSqlString(false, true, BillToState));

                                changed = true;
                                first = false;
                            }

                            if(BillToZip != _billToZip)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[BillToZip]=@BillToZip";
                                SqlHelper.AddWithValue(cmd, "@BillToZip", SqlDbType.VarChar, BILLTOZIP_SIZE, EvalSqlString(false, true, BillToZip));

                                changed = true;
                                first = false;
                            }

                            if(SenderID != _senderID)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[SenderID]=@SenderID";
                                SqlHelper.AddWithValue(cmd, "@SenderID", SqlDbType.VarChar, SENDERID_SIZE, EvalSqlString(false, true, SenderID));

                                changed = true;
                                first = false;
                            }

                            if(FileName != _fileName)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[FileName]=@FileName";
                                SqlHelper.AddWithValue(cmd, "@FileName", SqlDbType.VarChar, FILENAME_SIZE, EvalSqlString(false, true, FileName));

                                changed = true;
                                first = false;
                            }

                            if(Status != _status)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[Status]=@Status";
                                SqlHelper.AddWithValue(cmd, "@Status", Status);

                                changed = true;
                                first = false;
                            }

                            if(ShipIDNum != _shipIDNum)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[ShipIDNum]=@ShipIDNum";
                                SqlHelper.AddWithValue(cmd, "@ShipIDNum", SqlDbType.VarChar, SHIPIDNUM_SIZE, EvalSqlString(false, true, ShipIDNum));

                                changed = true;
                                first = false;
                            }

                            if(FedexUPS != _fedexUPS)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[FedexUPS]=@FedexUPS";
                                SqlHelper.AddWithValue(cmd, "@FedexUPS", SqlDbType.VarChar, FEDEXUPS_SIZE, EvalSqlString(false, true, FedexUPS));

                                changed = true;
                                first = false;
                            }
                            // The WHERE clause is appended even when nothing changed, leaving SET
                            // with no assignments. That text is never executed, because changed is
                            // still false.
                            cmd.CommandText += " WHERE [SeqNum]=@SeqNum ";
                            // SqlClient binds parameters by name, so adding @SeqNum after the SET
                            // parameters does not affect which value goes where.
                            SqlHelper.AddWithValue(cmd, "@SeqNum", SeqNum);

                            if (!LastChangedDateTime.HasValue)
                            {
                                // In SQL, = never matches NULL, so a missing stamp must be tested
                                // with IS NULL for the row to match at all.
                                cmd.CommandText += "AND [LastChangedDateTime] IS NULL";
                            }
                            else
                            {
                                cmd.CommandText += "AND [LastChangedDateTime]=@LastChangedDateTime";
                                // This compares against the property, not the cached field: Merge
                                // and the JSON model's GenerateModel set it to the stamp the
                                // client read, so an edit made from a stale copy matches no row.
                                SqlHelper.AddWithValue(cmd, "@LastChangedDateTime", LastChangedDateTime.Value);
                            }
                            //Only execute if changed
                            if (changed)
                            {
                                // On success, Refresh reloads both copies, including whatever
                                // LastChangedDateTime the row now holds. A second Save from this
                                // object then compares against the current stamp, and no edited
                                // property is still seen as pending.
                                SqlResponse result = SqlHelper.ExecuteUpdateWithErrorReporting(cmd, 1);
                                response.AddResult("Save", result);
                                if (!result.IsError)
                                {
                                    Refresh();
                                }
                            }
                            // PostSave runs when nothing changed and also when the UPDATE reported
                            // an error. It is skipped only when the response held an error before
                            // the SQL step.
                            PostSave(response, skipValidation);
                        }
                    }
                    else //INSERT
                    {
                      // The insert path mirrors the update path: PreSave, validation unless
                      // skipped, then SQL and PostSave only if no error is recorded.
                      response = new OperationResponseList(ModelOperation.Insert, skipValidation, this);
                      PreSave(response, skipValidation);
                      if (!skipValidation)
                      {
                          validator = GetDataValidator();
                          response.Validation = validator.Validate(ModelOperation.Insert);
                      }
                      if (!response.IsError)
                      {
                        // Every editable column is written, changed or not. SeqNum comes from the
                        // identity and the four audit columns are left out, so their values reach
                        // this object only through the Refresh below.
                        cmd.CommandText =
                            "INSERT INTO [dbo].[EC_ASNHeader]" +
                            " ([BOL_Num],[BOL_Date],[BOL_Time],[HL_IDnum],[LadingQty],[Weight],[WeightUOM],[SCAC],[Carrier],[Carrier_SH],[AccountNum],[DeptNum],[DateShipped],[ShipMethPay],[FOBPoint],[ShipToName],[ShipToStoreNum],[ShipToAdd1],[ShipToAdd2],[ShipToCity],[ShipToState],[ShipToZip],[BillToName],[BillToStoreNum],[BillToAdd1],[BillToAdd2],[BillToCity],[BillToState],[BillToZip],[SenderID],[FileName],[Status],[ShipIDNum],[FedexUPS]) VALUES" +
                            " (@BOL_Num,@BOL_Date,@BOL_Time,@HL_IDnum,@LadingQty,@Weight,@WeightUOM,@SCAC,@Carrier,@Carrier_SH,@AccountNum,@DeptNum,@DateShipped,@ShipMethPay,@FOBPoint,@ShipToName,@ShipToStoreNum,@ShipToAdd1,@ShipToAdd2,@ShipToCity,@ShipToState,@ShipToZip,@BillToName,@BillToStoreNum,@BillToAdd1,@BillToAdd2,@BillToCity,@BillToState,@BillToZip,@SenderID,@FileName,@Status,@ShipIDNum,@FedexUPS)";

                        SqlHelper.AddWithValue(cmd, "@BOL_Num", SqlDbType.VarChar, BOL_NUM_SIZE, EvalSqlString(false, true, BOL_Num));
                        SqlHelper.AddWithValue(cmd, "@BOL_Date", BOL_Date);
                        // This matches the UPDATE path, so the same time gives the same stored
                        // text whichever path writes it.
                        SqlHelper.AddWithValue(cmd, "@BOL_Time", SqlDbType.VarChar, BOL_TIME_SIZE, BOL_Time == null ? "" : BOL_Time.ToHHMMSS());
                        SqlHelper.AddWithValue(cmd, "@HL_IDnum", SqlDbType.VarChar, HL_IDNUM_SIZE, EvalSqlString(false, true, HL_IDnum));
                        SqlHelper.AddWithValue(cmd, "@LadingQty", LadingQty);
                        SqlHelper.AddWithValue(cmd, "@Weight", Weight);
                        SqlHelper.AddWithValue(cmd, "@WeightUOM", SqlDbType.VarChar, WEIGHTUOM_SIZE, EvalSqlString(false, true, WeightUOM));
                        SqlHelper.AddWithValue(cmd, "@SCAC", SqlDbType.VarChar, SCAC_SIZE, EvalSqlString(false, true, SCAC));
                        SqlHelper.AddWithValue(cmd, "@Carrier", SqlDbType.VarChar, CARRIER_SIZE, EvalSqlString(false, true, Carrier));
                        SqlHelper.AddWithValue(cmd, "@Carrier_SH", SqlDbType.VarChar, CARRIER_SH_SIZE, EvalSqlString(false, true, Carrier_SH));
                        SqlHelper.AddWithValue(cmd, "@AccountNum", SqlDbType.VarChar, ACCOUNTNUM_SIZE, EvalSqlString(false, true, AccountNum));
                        SqlHelper.AddWithValue(cmd, "@DeptNum", SqlDbType.VarChar, DEPTNUM_SIZE, EvalSqlString(false, true, DeptNum));
                        SqlHelper.AddWithValue(cmd, "@DateShipped", DateShipped);
                        SqlHelper.AddWithValue(cmd, "@ShipMethPay", SqlDbType.VarChar, SHIPMETHPAY_SIZE, EvalSqlString(false, true, ShipMethPay));
                        SqlHelper.AddWithValue(cmd, "@FOBPoint", SqlDbType.VarChar, FOBPOINT_SIZE, EvalSqlString(false, true, FOBPoint));
                        SqlHelper.AddWithValue(cmd, "@ShipToName", SqlDbType.VarChar, SHIPTONAME_SIZE, EvalSqlString(false, true, ShipToName));
                        SqlHelper.AddWithValue(cmd, "@ShipToStoreNum", SqlDbType.VarChar, SHIPTOSTORENUM_SIZE, EvalSqlString(false, true, ShipToStoreNum));
                        SqlHelper.AddWithValue(cmd, "@ShipToAdd1", SqlDbType.VarChar, SHIPTOADD1_SIZE, EvalSqlString(false, true, ShipToAdd1));
                        SqlHelper.AddWithValue(cmd, "@ShipToAdd2", SqlDbType.VarChar, SHIPTOADD2_SIZE, EvalSqlString(false, true, ShipToAdd2));
                        SqlHelper.AddWithValue(cmd, "@ShipToCity", SqlDbType.VarChar, SHIPTOCITY_SIZE, EvalSqlString(false, true, ShipToCity));
                        SqlHelper.AddWithValue(cmd, "@ShipToState", SqlDbType.VarChar, SHIPTOSTATE_SIZE, EvalSqlString(false, true, ShipToState));
                        SqlHelper.AddWithValue(cmd, "@ShipToZip", SqlDbType.VarChar, SHIPTOZIP_SIZE, EvalSqlString(false, true, ShipToZip));
                        SqlHelper.AddWithValue(cmd, "@BillToName", SqlDbType.VarChar, BILLTONAME_SIZE, EvalSqlString(false, true, BillToName));
                        SqlHelper.AddWithValue(cmd, "@BillToStoreNum", SqlDbType.VarChar, BILLTOSTORENUM_SIZE, EvalSqlString(false, true, BillToStoreNum));
                        SqlHelper.AddWithValue(cmd, "@BillToAdd1", SqlDbType.VarChar, BILLTOADD1_SIZE, EvalSqlString(false, true, BillToAdd1));
                        SqlHelper.AddWithValue(cmd, "@BillToAdd2", SqlDbType.VarChar, BILLTOADD2_SIZE, EvalSqlString(false, true, BillToAdd2));
                        SqlHelper.AddWithValue(cmd, "@BillToCity", SqlDbType.VarChar, BILLTOCITY_SIZE, EvalSqlString(false, true, BillToCity));
                        SqlHelper.AddWithValue(cmd, "@BillToState", SqlDbType.VarChar, BILLTOSTATE_SIZE, EvalSqlString(false, true, BillToState));
                        SqlHelper.AddWithValue(cmd, "@BillToZip", SqlDbType.VarChar, BILLTOZIP_SIZE, EvalSqlString(false, true, BillToZip));
                        SqlHelper.AddWithValue(cmd, "@SenderID", SqlDbType.VarChar, SENDERID_SIZE, EvalSqlString(false, true, SenderID));
                        SqlHelper.AddWithValue(cmd, "@FileName", SqlDbType.VarChar, FILENAME_SIZE, EvalSqlString(false, true, FileName));
                        SqlHelper.AddWithValue(cmd, "@Status", Status);
                        SqlHelper.AddWithValue(cmd, "@ShipIDNum", SqlDbType.VarChar, SHIPIDNUM_SIZE, EvalSqlString(false, true, ShipIDNum));
                        SqlHelper.AddWithValue(cmd, "@FedexUPS", SqlDbType.VarChar, FEDEXUPS_SIZE, EvalSqlString(false, true, FedexUPS));

                        // result.Identity carries the new row's identity when the insert succeeds.
                        SqlResponse result = SqlHelper.ExecuteInsertWithIdentityWithErrorReporting(cmd);
                        response.AddResult("Save", result);

                        if (!result.IsError)
                        {
                            // SeqNum must be set before Refresh, because Refresh selects the row
                            // by SeqNum and with 0 it would find nothing.
                            SeqNum = result.Identity;
                            // Refresh reloads both copies, so after a successful insert the object
                            // has no pending changes and holds the audit values of the new row.
                            Refresh();
                        }
                        // As on the update path, PostSave runs whether the INSERT succeeded or
                        // reported an error.
                        PostSave(response, skipValidation);
                      }
                    } // if INSERT end
                } // using (SqlCommand cmd...) end
            } // try end
            catch (Exception ex)
            {
                // The exception is logged and then recorded in the response instead of being
                // rethrown.
                LOG.Error(ex);
                // response is still null if the exception is thrown before an
                // OperationResponseList is created, for example while getting the command, in
                // which case one is created here.
                if (response == null)
                    response = new OperationResponseList(ExistsInDatabase ? ModelOperation.Update : ModelOperation.Insert, skipValidation, this);
                response.AddResult("Save", ex);
            }
            return response;
        } // Save end

        /// <summary>
        /// Returns true only when a row with the current SeqNum was read. When no row matches,
        /// properties and fields are left as they were. An exception is logged and gives false,
        /// possibly after Init has already replaced some values.
        /// </summary>
        public override bool Refresh()
        {
            bool exists = false;
            try
            {
                using (SqlCommand cmd = DbLogon.SqlCommand)
                {
                    // BASE_QUERY ends with a space after WITH(NOLOCK), so the WHERE clause can be
                    // appended directly. The NOLOCK hint reads without shared locks, so the result
                    // can include uncommitted changes from other transactions.
                    cmd.CommandText = BASE_QUERY + "WHERE [SeqNum]=@SeqNum";
                    SqlHelper.AddWithValue(cmd, "@SeqNum", SeqNum);

                    using (SqlDataReader rs = cmd.ExecuteReader())
                    {
                      if (rs.Read())
                      {
                          // Init overwrites both copies, so any unsaved edits or merged values on
                          // this object are lost.
                          Init(rs);
                          exists = true;
                      }
                    }  // using (SqlDataReader rs...) close
                } // using (SqlCommand cmd...) close
            } // try end
            catch (Exception ex)
            {
                LOG.Error(ex);
                exists = false;
            }
            return exists;
        } // Refresh end

        /// <summary>
        /// Returns null both when no row has this SeqNum and when the query throws. The caller
        /// cannot tell the two cases apart, though the exception is logged.
        /// </summary>
        public static EC_ASNHeader Get(int SeqNum)
        {
            EC_ASNHeader result = null;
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
                            // The reader constructor applies the defaults, then Init, then
                            // AddOnInit(false), so the new object has no pending changes.
                            result = new EC_ASNHeader(rs);
                        }
                    }  // using (SqlDataReader rs...) end
                } // using (SqlCommand cmd...) end
            } // try end
            catch (Exception ex)
            {
                LOG.Error(ex);
                result = null;
            }
            return result;
        } // Read end

        public static List<EC_ASNHeader> Get(List<int> SeqNum)
        {
            List<EC_ASNHeader> result = new List<EC_ASNHeader>();
            try
            {
                using (SqlCommand cmd = DbLogon.SqlCommand)
                {
                    cmd.CommandText = BASE_QUERY + "WHERE ";
                    // SqlHelper.AddSqlInClause completes the open WHERE with a condition on
                    // [SeqNum] built from the list.
                    SqlHelper.AddSqlInClause(cmd, "@Param", "[SeqNum]", SeqNum);

                    using (SqlDataReader rs = cmd.ExecuteReader())
                    {
                        // Rows come back in the order the server returns, not the order of the
                        // list, and keys with no matching row are simply absent from the result.
                        while (rs.Read())
                        {
                            result.Add(new EC_ASNHeader(rs));
                        }
                    }  // using (SqlDataReader rs...) end
                } // using (SqlCommand cmd...) end
            } // try end
            catch (Exception ex)
            {
                LOG.Error(ex);
                // An error yields a new empty list, which looks the same as no matches, and any
                // rows read before the error are dropped.
                result = new List<EC_ASNHeader>();
            }
            return result;
        } // Read end

        /// <summary>
        /// Restores every property, including SeqNum and the audit values, to its cached field.
        /// This undoes edits and Merge calls since the last load or save; AddOnInit is not run.
        /// </summary>
        public void ResetFromCached()
        {
            SeqNum = _seqNum;
            BOL_Num = _bOL_Num;
            BOL_Date = _bOL_Date;
            BOL_Time = _bOL_Time;
            HL_IDnum = _hL_IDnum;
            LadingQty = _ladingQty;
            Weight = _weight;
            WeightUOM = _weightUOM;
            SCAC = _sCAC;
            Carrier = _carrier;
            Carrier_SH = _carrier_SH;
            AccountNum = _accountNum;
            DeptNum = _deptNum;
            DateShipped = _dateShipped;
            ShipMethPay = _shipMethPay;
            FOBPoint = _fOBPoint;
            ShipToName = _shipToName;
            ShipToStoreNum = _shipToStoreNum;
            ShipToAdd1 = _shipToAdd1;
            ShipToAdd2 = _shipToAdd2;
            ShipToCity = _shipToCity;
            ShipToState = _shipToState;
            ShipToZip = _shipToZip;
            BillToName = _billToName;
            BillToStoreNum = _billToStoreNum;
            BillToAdd1 = _billToAdd1;
            BillToAdd2 = _billToAdd2;
            BillToCity = _billToCity;
            BillToState = _billToState;
            BillToZip = _billToZip;
            SenderID = _senderID;
            FileName = _fileName;
            Status = _status;
            ShipIDNum = _shipIDNum;
            FedexUPS = _fedexUPS;
            InsertedBy = _insertedBy;
            InsertedDateTime = _insertedDateTime;
            LastChangedBy = _lastChangedBy;
            LastChangedDateTime = _lastChangedDateTime;
        }

        /// <summary>
        /// Unlike Save, there is no pre-step hook here: validation, then DELETE by SeqNum, then
        /// PostDelete. The response is created up front, so the catch always has one to add to.
        /// </summary>
        public override OperationResponseList Delete(bool skipValidation = false)
        {
            OperationResponseList response = new OperationResponseList(ModelOperation.Delete, skipValidation, this);
            IDataValidator validator = null;
            try
            {
                using (SqlCommand cmd = DbLogon.SqlCommand)
                {
                  // Validation runs inside the using block, so a command is obtained even when
                  // validation then stops the delete.
                  if (!skipValidation)
                  {
                    validator = GetDataValidator();
                    response.Validation = validator.Validate(ModelOperation.Delete);
                  }
                  if (!response.IsError)
                  {
                    // The row is chosen by SeqNum alone, with no LastChangedDateTime condition
                    // like the one in Save's UPDATE. On an unsaved object SeqNum is 0.
                    cmd.CommandText = "DELETE FROM [dbo].[EC_ASNHeader] WHERE [SeqNum]=@SeqNum";
                    SqlHelper.AddWithValue(cmd, "@SeqNum", SeqNum);

                    SqlResponse result = SqlHelper.ExecuteDeleteWithErrorReporting(cmd);
                    response.AddResult("Delete", result);

                    // PostDelete runs before the result is inspected. It sees the response whether
                    // or not the DELETE succeeded, while SeqNum still holds the key that was
                    // targeted.
                    PostDelete(response);

                    if (!result.IsError)
                    {
                      // Clearing the key and audit values in both copies makes ExistsInDatabase
                      // false. The other columns keep their values, so a later Save inserts them
                      // as a new row with a new identity.
                      SeqNum = _seqNum = 0;
                      InsertedBy = _insertedBy = "";
                      InsertedDateTime = _insertedDateTime = null;
                      LastChangedBy = _lastChangedBy = "";
                      LastChangedDateTime = _lastChangedDateTime = null;
                    }
                  }
                } // using (SqlCommand cmd...) end
            } // try end
            catch (Exception ex)
            {
                LOG.Error(ex);
                // After an exception, SeqNum and every other value are left as they were.
                response.AddResult("Delete", ex);
            }
            return response;
        } // Delete end
        #endregion 
        
        
        #region Public Methods and Override Methods
        public override string ToString()
        {
           // Returns the table name only, without SeqNum, so this text is the same for every
           // instance.
           return "EC_ASNHeader";
        }

        public override bool Equals(object obj)
        {
            // Equality depends on SeqNum alone. Two separate unsaved objects (both 0) are equal,
            // and two objects loaded from the same row are equal even when their edits differ.
            return obj != null && obj is EC_ASNHeader && ((EC_ASNHeader)obj).SeqNum == SeqNum;
        }

        public override int GetHashCode()
        {
            // The hash follows SeqNum, which changes when Save assigns an identity and when Delete
            // clears it. An object's hash code therefore changes at those points.
            return SeqNum.GetHashCode();
        }
        #endregion

        //Base string for queries
        internal static string BASE_QUERY =
        "SELECT "
        + "[EC_ASNHeader].[SeqNum],"
        + "[EC_ASNHeader].[BOL_Num],"
        + "[EC_ASNHeader].[BOL_Date],"
        + "[EC_ASNHeader].[BOL_Time],"
        + "[EC_ASNHeader].[HL_IDnum],"
        + "[EC_ASNHeader].[LadingQty],"
        + "[EC_ASNHeader].[Weight],"
        + "[EC_ASNHeader].[WeightUOM],"
        + "[EC_ASNHeader].[SCAC],"
        + "[EC_ASNHeader].[Carrier],"
        + "[EC_ASNHeader].[Carrier_SH],"
        + "[EC_ASNHeader].[AccountNum],"
        + "[EC_ASNHeader].[DeptNum],"
        + "[EC_ASNHeader].[DateShipped],"
        + "[EC_ASNHeader].[ShipMethPay],"
        + "[EC_ASNHeader].[FOBPoint],"
        + "[EC_ASNHeader].[ShipToName],"
        + "[EC_ASNHeader].[ShipToStoreNum],"
        + "[EC_ASNHeader].[ShipToAdd1],"
        + "[EC_ASNHeader].[ShipToAdd2],"
        + "[EC_ASNHeader].[ShipToCity],"
        + "[EC_ASNHeader].[ShipToState],"
        + "[EC_ASNHeader].[ShipToZip],"
        + "[EC_ASNHeader].[BillToName],"
        + "[EC_ASNHeader].[BillToStoreNum],"
        + "[EC_ASNHeader].[BillToAdd1],"
        + "[EC_ASNHeader].[BillToAdd2],"
        + "[EC_ASNHeader].[BillToCity],"
        + "[EC_ASNHeader].[BillToState],"
        + "[EC_ASNHeader].[BillToZip],"
        + "[EC_ASNHeader].[SenderID],"
        + "[EC_ASNHeader].[FileName],"
        + "[EC_ASNHeader].[Status],"
        + "[EC_ASNHeader].[ShipIDNum],"
        + "[EC_ASNHeader].[FedexUPS],"
        + "[EC_ASNHeader].[InsertedBy],"
        + "[EC_ASNHeader].[InsertedDateTime],"
        + "[EC_ASNHeader].[LastChangedBy],"
        + "[EC_ASNHeader].[LastChangedDateTime] "
        + "FROM [dbo].[EC_ASNHeader] WITH(NOLOCK) ";
  }
}
