/*
 * Maps one row of the EC_ASNOrder table to an object and loads, inserts, updates and deletes that
 * row with parameterised SQL commands. Each column is held twice: a public property with the
 * current value and a private field caching the value last read, copied or constructed, so Save
 * can send only the columns whose property differs from its cached field. Every loading path,
 * Refresh included, reads columns by ordinal through Init, and Refresh runs after each successful
 * write to reload both copies from the database. SeqNum is the identity: zero means no row yet,
 * and Save, Refresh, Delete and Equals all key on it.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using NLog;
using Zenlavo.Model.Types;
using Zenlavo.Utility;
using Zenlavo.Model.Validation;


namespace Zenlavo.Model.Common
{
    
    /// <summary>
    /// A class which represents the EC_ASNOrder table.
    /// </summary>
    public class EC_ASNOrder : AbstractModel
    {        
        /// <summary>
        /// Used only in the catch blocks of Save, Refresh, Get and Delete, which log the exception
        /// and then return an error result, false, null or an empty list instead of rethrowing.
        /// </summary>
        private static readonly Logger LOG = LogManager.GetLogger( typeof(EC_ASNOrder).FullName );
        
        /// <summary>
        /// Returned by DefaultFriendlyName and ToString. The SQL text below writes the table and
        /// column names out literally, so changing these constants does not change the queries.
        /// </summary>
        public static readonly String TABLE = "EC_ASNOrder";
        public static readonly String CN_SeqNum = "SeqNum";
        public static readonly String CN_HeaderSeqNum = "HeaderSeqNum";
        public static readonly String CN_HL_IDNum = "HL_IDNum";
        public static readonly String CN_HL_ParentNum = "HL_ParentNum";
        public static readonly String CN_PONum = "PONum";
        public static readonly String CN_PODate = "PODate";
        public static readonly String CN_SellingCoName = "SellingCoName";
        public static readonly String CN_SellingRefNum = "SellingRefNum";
        public static readonly String CN_OrderStoreNum = "OrderStoreNum";
        public static readonly String CN_DeliveryContact = "DeliveryContact";
        public static readonly String CN_DelContPhone = "DelContPhone";
        public static readonly String CN_OrderContact = "OrderContact";
        public static readonly String CN_OrderContPhone = "OrderContPhone";
        public static readonly String CN_InsertedBy = "InsertedBy";
        public static readonly String CN_InsertedDateTime = "InsertedDateTime";
        public static readonly String CN_LastChangedBy = "LastChangedBy";
        public static readonly String CN_LastChangedDateTime = "LastChangedDateTime";
        
        //////////////////////////////////////////////////////
        // Column Lengths
        //////////////////////////////////////////////////////
        public static readonly int HL_IDNUM_SIZE = 12;
        /// <summary>
        /// These lengths, from HL_IDNUM_SIZE down, become the VarChar parameter sizes in Save's
        /// UPDATE and INSERT branches, so each one should match the width of its database column.
        /// </summary>
        public static readonly int HL_PARENTNUM_SIZE = 12;
        public static readonly int PONUM_SIZE = 12;
        public static readonly int PODATE_SIZE = 8;
        public static readonly int SELLINGCONAME_SIZE = 30;
        public static readonly int SELLINGREFNUM_SIZE = 30;
        public static readonly int ORDERSTORENUM_SIZE = 80;
        public static readonly int DELIVERYCONTACT_SIZE = 60;
        public static readonly int DELCONTPHONE_SIZE = 60;
        public static readonly int ORDERCONTACT_SIZE = 60;
        public static readonly int ORDERCONTPHONE_SIZE = 60;
        public static readonly int INSERTEDBY_SIZE = 100;
        public static readonly int LASTCHANGEDBY_SIZE = 100;
        
        /// <summary>
        /// The select order here fixes the ordinals that Init reads, 0 for SeqNum through 16 for
        /// LastChangedDateTime, so adding, removing or reordering a column means changing Init to
        /// match. The trailing space lets callers append "WHERE ..." directly. WITH(NOLOCK) lets
        /// these reads see rows that other transactions have not yet committed.
        /// </summary>
        internal static String BASE_QUERY = "SELECT " +
            "[EC_ASNOrder].[SeqNum]," +
            "[EC_ASNOrder].[HeaderSeqNum]," +
            "[EC_ASNOrder].[HL_IDNum]," +
            "[EC_ASNOrder].[HL_ParentNum]," +
            "[EC_ASNOrder].[PONum]," +
            "[EC_ASNOrder].[PODate]," +
            "[EC_ASNOrder].[SellingCoName]," +
            "[EC_ASNOrder].[SellingRefNum]," +
            "[EC_ASNOrder].[OrderStoreNum]," +
            "[EC_ASNOrder].[DeliveryContact]," +
            "[EC_ASNOrder].[DelContPhone]," +
            "[EC_ASNOrder].[OrderContact]," +
            "[EC_ASNOrder].[OrderContPhone]," +
            "[EC_ASNOrder].[InsertedBy]," +
            "[EC_ASNOrder].[InsertedDateTime]," +
            "[EC_ASNOrder].[LastChangedBy]," +
            "[EC_ASNOrder].[LastChangedDateTime]" +
            " FROM [dbo].[EC_ASNOrder] WITH(NOLOCK)" +
            " ";
        
        //////////////
        // Data fields
        ////////////// 
        private int _seqNum;
        /// <summary>
        /// These fields cache the values last loaded from the database, or set by a constructor,
        /// beside the public properties. Save compares each property with its field to decide which
        /// columns go into the UPDATE, and ResetFromCached copies the fields back. Only the
        /// constructors, Init and Delete write them, so a plain property assignment stays visible
        /// as a pending change until the next Refresh.
        /// </summary>
        private int _headerSeqNum;
        private String _hL_IDNum;
        private String _hL_ParentNum;
        private String _pONum;
        private Date _pODate;
        private String _sellingCoName;
        private String _sellingRefNum;
        private String _orderStoreNum;
        private String _deliveryContact;
        private String _delContPhone;
        private String _orderContact;
        private String _orderContPhone;
        private String _insertedBy;
        private DateTime? _insertedDateTime;
        private String _lastChangedBy;
        private DateTime? _lastChangedDateTime;
        
        /// <summary>
        /// Initializes a new instance of the <see cref="EC_ASNOrder"/> class.
        /// </summary>
        public EC_ASNOrder() : base() 
        {
            // Each default goes to both the property and its cache, so a new instance has no
            // pending differences. A SeqNum of 0 makes ExistsInDatabase false, so the first Save
            // inserts. The no-argument constructor is the only path that passes true to AddOnInit.
            this.SeqNum = _seqNum = 0;
            this.HeaderSeqNum = _headerSeqNum = 0;
            this.HL_IDNum = _hL_IDNum = "";
            this.HL_ParentNum = _hL_ParentNum = "";
            this.PONum = _pONum = "";
            this.PODate = _pODate = null;
            this.SellingCoName = _sellingCoName = "";
            this.SellingRefNum = _sellingRefNum = "";
            this.OrderStoreNum = _orderStoreNum = "";
            this.DeliveryContact = _deliveryContact = "";
            this.DelContPhone = _delContPhone = "";
            this.OrderContact = _orderContact = "";
            this.OrderContPhone = _orderContPhone = "";
            this.InsertedBy = _insertedBy = "";
            this.InsertedDateTime = _insertedDateTime = null;
            this.LastChangedBy = _lastChangedBy = "";
            this.LastChangedDateTime = _lastChangedDateTime = null;
            AddOnInit(true);
        }
        
        /// <summary>
        /// Initializes a new instance of the <see cref="EC_ASNOrder" /> class.
        /// </summary>
        /// <param name="ec_asnorder">The ec_asnorder.</param>
        public EC_ASNOrder(EC_ASNOrder ec_asnorder, bool clearPrimaryKey = true) : this()
        {       
            // With a null source the copy keeps the defaults from this(), and AddOnInit(false) is
            // not called.
            if (ec_asnorder != null)
            {
                // By default SeqNum stays 0, so saving the copy inserts a new row rather than
                // updating the source's row. For example, copying an order with SeqNum 42 and
                // calling Save on the copy produces a fresh identity, while passing false keeps
                // 42, and Save then updates row 42.
                if (!clearPrimaryKey)
                {
                    this.SeqNum = _seqNum = ec_asnorder.SeqNum;
                }
                // The copy's cache takes the source's current property values, not the source's
                // cached fields. Changes the source had not yet saved therefore look unchanged on
                // the copy, and a later Save of the copy will not send them as an update.
                this.HeaderSeqNum = _headerSeqNum = ec_asnorder.HeaderSeqNum;
                this.HL_IDNum = _hL_IDNum = ec_asnorder.HL_IDNum;
                this.HL_ParentNum = _hL_ParentNum = ec_asnorder.HL_ParentNum;
                this.PONum = _pONum = ec_asnorder.PONum;
                this.PODate = _pODate = ec_asnorder.PODate;
                this.SellingCoName = _sellingCoName = ec_asnorder.SellingCoName;
                this.SellingRefNum = _sellingRefNum = ec_asnorder.SellingRefNum;
                this.OrderStoreNum = _orderStoreNum = ec_asnorder.OrderStoreNum;
                this.DeliveryContact = _deliveryContact = ec_asnorder.DeliveryContact;
                this.DelContPhone = _delContPhone = ec_asnorder.DelContPhone;
                this.OrderContact = _orderContact = ec_asnorder.OrderContact;
                this.OrderContPhone = _orderContPhone = ec_asnorder.OrderContPhone;
                this.InsertedBy = _insertedBy = ec_asnorder.InsertedBy;
                this.InsertedDateTime = _insertedDateTime = ec_asnorder.InsertedDateTime;
                this.LastChangedBy = _lastChangedBy = ec_asnorder.LastChangedBy;
                this.LastChangedDateTime = _lastChangedDateTime = ec_asnorder.LastChangedDateTime;
                AddOnInit(false);
            }
        }
        
        /// <summary>
        /// Initializes a new instance of the <see cref="EC_ASNOrder" /> class.
        /// </summary>
        /// <param name="rs">The rs.</param>
        internal EC_ASNOrder(SqlDataReader rs) : this()
        {
            // this() has already run AddOnInit(true) by this point, so a loaded instance goes
            // through both AddOnInit calls: first with true on the defaults, then with false after
            // Init has filled in the row.
            Init( rs );
            AddOnInit(false);
        }
        
        /// <summary>
        /// Inits a new instance of the <see cref="EC_ASNOrder" /> class.
        /// </summary>
        /// <param name="rs">The rs.</param>
        private void Init(SqlDataReader rs)
        {
            // Reads by ordinal, relying on BASE_QUERY's column order. SqlDataReader.GetString
            // throws on a NULL value, so each string column and PODate must be non-NULL in the
            // row. Otherwise the exception reaches the caller's catch, Get returns null and
            // Refresh returns false. Each value goes to both the property and the cache, which
            // clears any pending differences.
            this.SeqNum = _seqNum = rs.GetInt32(0);
            this.HeaderSeqNum = _headerSeqNum = rs.GetInt32(1);
            this.HL_IDNum = _hL_IDNum = Utilities.EvalStringIgnoreTab(rs.GetString(2));
            this.HL_ParentNum = _hL_ParentNum = Utilities.EvalStringIgnoreTab(rs.GetString(3));
            this.PONum = _pONum = Utilities.EvalStringIgnoreTab(rs.GetString(4));
            // PODate is read as a string and converted through Date.DateFromString, and Save sends
            // it back as a Date value without a VarChar size.
            this.PODate = _pODate = Date.DateFromString(rs.GetString(5));
            this.SellingCoName = _sellingCoName = Utilities.EvalStringIgnoreTab(rs.GetString(6));
            this.SellingRefNum = _sellingRefNum = Utilities.EvalStringIgnoreTab(rs.GetString(7));
            this.OrderStoreNum = _orderStoreNum = Utilities.EvalStringIgnoreTab(rs.GetString(8));
            this.DeliveryContact = _deliveryContact = Utilities.EvalStringIgnoreTab(rs.GetString(9));
            this.DelContPhone = _delContPhone = Utilities.EvalStringIgnoreTab(rs.GetString(10));
            this.OrderContact = _orderContact = Utilities.EvalStringIgnoreTab(rs.GetString(11));
            this.OrderContPhone = _orderContPhone = Utilities.EvalStringIgnoreTab(rs.GetString(12));
            this.InsertedBy = _insertedBy = Utilities.EvalStringIgnoreTab(rs.GetString(13));
            // Only the two audit date-times go through SqlHelper.GetNullableDate, which fits their
            // DateTime? properties, and null values are turned into the IS NULL form of the
            // concurrency check in Save.
            this.InsertedDateTime = _insertedDateTime = SqlHelper.GetNullableDate( rs, 14 );
            this.LastChangedBy = _lastChangedBy = Utilities.EvalStringIgnoreTab(rs.GetString(15));
            this.LastChangedDateTime = _lastChangedDateTime = SqlHelper.GetNullableDate( rs, 16 );
        }
        
               
        /// <summary>
        /// Merges the specified ec_asnorder.
        /// </summary>
        /// <param name="ec_asnorder">The ec_asnorder.</param>
        public void Merge(EC_ASNOrder ec_asnorder) 
        {        
            // Copies the other instance's values onto the properties only and leaves the cache
            // alone. Any merged value that differs from what was loaded therefore becomes a column
            // in the next Save's UPDATE. SeqNum is not copied, so the merge never moves this
            // object onto another row.
            if (ec_asnorder != null)
            {
                this.HeaderSeqNum = ec_asnorder.HeaderSeqNum;
                this.HL_IDNum = ec_asnorder.HL_IDNum;
                this.HL_ParentNum = ec_asnorder.HL_ParentNum;
                this.PONum = ec_asnorder.PONum;
                this.PODate = ec_asnorder.PODate;
                this.SellingCoName = ec_asnorder.SellingCoName;
                this.SellingRefNum = ec_asnorder.SellingRefNum;
                this.OrderStoreNum = ec_asnorder.OrderStoreNum;
                this.DeliveryContact = ec_asnorder.DeliveryContact;
                this.DelContPhone = ec_asnorder.DelContPhone;
                this.OrderContact = ec_asnorder.OrderContact;
                this.OrderContPhone = ec_asnorder.OrderContPhone;
                // The audit properties are copied here too, but Save never writes InsertedBy,
                // InsertedDateTime or LastChangedBy. LastChangedDateTime is used only in the WHERE
                // clause, so the merged value replaces the one from this object's last load in the
                // concurrency check.
                this.InsertedBy = ec_asnorder.InsertedBy;
                this.InsertedDateTime = ec_asnorder.InsertedDateTime;
                this.LastChangedBy = ec_asnorder.LastChangedBy;
                this.LastChangedDateTime = ec_asnorder.LastChangedDateTime;
            }
            // Runs even when the argument is null, unlike the copy constructor.
            AddOnInit(false);
        }        
        
        
        ////////////////
        // Fields
        ////////////////
        public int SeqNum { get; internal set; }
        /// <summary>
        /// The current values, which callers may change freely. SeqNum and the four audit
        /// properties have internal setters, so outside this assembly they change only through
        /// loading, Save, Delete or ResetFromCached.
        /// </summary>
        public int HeaderSeqNum { get; set; }
        public String HL_IDNum { get; set; }
        public String HL_ParentNum { get; set; }
        public String PONum { get; set; }
        public Date PODate { get; set; }
        public String SellingCoName { get; set; }
        public String SellingRefNum { get; set; }
        public String OrderStoreNum { get; set; }
        public String DeliveryContact { get; set; }
        public String DelContPhone { get; set; }
        public String OrderContact { get; set; }
        public String OrderContPhone { get; set; }
        public String InsertedBy { get; internal set; }
        public DateTime? InsertedDateTime { get; internal set; }
        public String LastChangedBy { get; internal set; }
        public DateTime? LastChangedDateTime { get; internal set; }
        
        
        /////////////
        // Properties
        /////////////
        public override bool ExistsInDatabase
        {
            get 
            {
                // A row counts as existing only through a nonzero SeqNum. Insert sets it from the
                // returned identity, successful Delete sets it back to 0, and the default copy
                // constructor leaves it at 0.
                return (this.SeqNum != 0);
            }
        }
                
        public override bool IsInsert
        {
            get { return !ExistsInDatabase; }
        }
        
        public override String DefaultFriendlyIdentity
        {
            get {
                // For an unsaved or deleted instance this yields "0".
                return this.SeqNum.ToString();
            }
        }
        
        public override String DefaultFriendlyName
        {
            get { return TABLE; }
        }
        
        /// <summary>
        /// Chooses UPDATE or INSERT from ExistsInDatabase. Either branch builds the response list,
        /// runs PreSave, then runs the validator unless skipValidation is set. If the list reports
        /// an error at that point, no SQL runs and PostSave is skipped. Any exception is logged and
        /// added to the list, which is always returned and never null.
        /// </summary>
        public override OperationResponseList Save(bool skipValidation = false)
        {
            OperationResponseList orl = null;
            IDataValidator v = null;
            try
            {
                // The SQL command comes from Database.DbLogon.SqlCommand and is disposed when the
                // using block ends. Both branches share it, and each branch adds its own
                // parameters.
                using (SqlCommand cmd = Database.DbLogon.SqlCommand)
                {
                    if (ExistsInDatabase)
                    {
                        orl = new OperationResponseList(ModelOperation.Update, skipValidation, this);
                        PreSave(orl, skipValidation);
                        if (!skipValidation)
                        {
                            v = GetDataValidator();
                            orl.Validation = v.Validate(ModelOperation.Update);
                        }
                        if (!orl.IsError)
                        {
                            // isFirst decides whether a comma comes before each assignment, and
                            // isChanged records that at least one column differs. For example, if
                            // only PONum and OrderContact changed, the text becomes "UPDATE
                            // [dbo].[EC_ASNOrder] SET [PONum]=@PONum,[OrderContact]=@OrderContact
                            // WHERE ...".
                            bool isFirst = true;
                            bool isChanged = false;
                            cmd.CommandText = "UPDATE [dbo].[EC_ASNOrder] SET ";
                            // Each column is compared with its cached value from the last load.
                            // String comparison with != in C# compares contents, so assigning an
                            // equal string does not count as a change.
                            if (this.HeaderSeqNum != _headerSeqNum)
                            {
                                cmd.CommandText += (isFirst ? "" : ",") + "[HeaderSeqNum]=@HeaderSeqNum";
                                SqlHelper.AddWithValue(cmd, "@HeaderSeqNum", this.HeaderSeqNum);
                                isChanged = true;
                                isFirst = false;
                            }
                            if (this.HL_IDNum != _hL_IDNum)
                            {
                                cmd.CommandText += (isFirst ? "" : ",") + "[HL_IDNum]=@HL_IDNum";
                                SqlHelper.AddWithValue(cmd, "@HL_IDNum", SqlDbType.VarChar, HL_IDNUM_SIZE, EvalSqlString(false, true, this.HL_IDNum));
                                isChanged = true;
                                isFirst = false;
                            }
                            if (this.HL_ParentNum != _hL_ParentNum)
                            {
                                cmd.CommandText += (isFirst ? "" : ",") + "[HL_ParentNum]=@HL_ParentNum";
                                SqlHelper.AddWithValue(cmd, "@HL_ParentNum", SqlDbType.VarChar, HL_PARENTNUM_SIZE, EvalSqlString(false, true, this.HL_ParentNum));
                                isChanged = true;
                                isFirst = false;
                            }
                            if (this.PONum != _pONum)
                            {
                                cmd.CommandText += (isFirst ? "" : ",") + "[PONum]=@PONum";
                                SqlHelper.AddWithValue(cmd, "@PONum", SqlDbType.VarChar, PONUM_SIZE, EvalSqlString(false, true, this.PONum));
                                isChanged = true;
                                isFirst = false;
                            }
                            if (this.PODate != _pODate)
                            {
                                cmd.CommandText += (isFirst ? "" : ",") + "[PODate]=@PODate";
                                SqlHelper.AddWithValue(cmd, "@PODate", this.PODate);
                                isChanged = true;
                                isFirst = false;
                            }
                            if (this.SellingCoName != _sellingCoName)
                            {
                                cmd.CommandText += (isFirst ? "" : ",") + "[SellingCoName]=@SellingCoName";
                                SqlHelper.AddWithValue(cmd, "@SellingCoName", SqlDbType.VarChar, SELLINGCONAME_SIZE, EvalSqlString(false, true, this.SellingCoName));
                                isChanged = true;
                                isFirst = false;
                            }
                            if (this.SellingRefNum != _sellingRefNum)
                            {
                                cmd.CommandText += (isFirst ? "" : ",") + "[SellingRefNum]=@SellingRefNum";
                                SqlHelper.AddWithValue(cmd, "@SellingRefNum", SqlDbType.VarChar, SELLINGREFNUM_SIZE, EvalSqlString(false, true, this.SellingRefNum));
                                isChanged = true;
                                isFirst = false;
                            }
                            if (this.OrderStoreNum != _orderStoreNum)
                            {
                                cmd.CommandText += (isFirst ? "" : ",") + "[OrderStoreNum]=@OrderStoreNum";
                                SqlHelper.AddWithValue(cmd, "@OrderStoreNum", SqlDbType.VarChar, ORDERSTORENUM_SIZE, EvalSqlString(false, true, this.OrderStoreNum));
                                isChanged = true;
                                isFirst = false;
                            }
                            if (this.DeliveryContact != _deliveryContact)
                            {
                                cmd.CommandText += (isFirst ? "" : ",") + "[DeliveryContact]=@DeliveryContact";
                                SqlHelper.AddWithValue(cmd, "@DeliveryContact", SqlDbType.VarChar, DELIVERYCONTACT_SIZE, EvalSqlString(false, true, this.DeliveryContact));
                                isChanged = true;
                                isFirst = false;
                            }
                            if (this.DelContPhone != _delContPhone)
                            {
                                cmd.CommandText += (isFirst ? "" : ",") + "[DelContPhone]=@DelContPhone";
                                SqlHelper.AddWithValue(cmd, "@DelContPhone", SqlDbType.VarChar, DELCONTPHONE_SIZE, EvalSqlString(false, true, this.DelContPhone));
                                isChanged = true;
                                isFirst = false;
                            }
                            if (this.OrderContact != _orderContact)
                            {
                                cmd.CommandText += (isFirst ? "" : ",") + "[OrderContact]=@OrderContact";
                                SqlHelper.AddWithValue(cmd, "@OrderContact", SqlDbType.VarChar, ORDERCONTACT_SIZE, EvalSqlString(false, true, this.OrderContact));
                                isChanged = true;
                                isFirst = false;
                            }
                            if (this.OrderContPhone != _orderContPhone)
                            {
                                cmd.CommandText += (isFirst ? "" : ",") + "[OrderContPhone]=@OrderContPhone";
                                SqlHelper.AddWithValue(cmd, "@OrderContPhone", SqlDbType.VarChar, ORDERCONTPHONE_SIZE, EvalSqlString(false, true, this.OrderContPhone));
                                isChanged = true;
                                isFirst = false;
                            }
                            // The WHERE clause is appended even when nothing changed. That text is
                            // only executed when isChanged is true, because a SET with no
                            // assignments would not be valid SQL.
                            cmd.CommandText += " WHERE [SeqNum]=@SeqNum ";
                            SqlHelper.AddWithValue(cmd, "@SeqNum", this.SeqNum);
                            
                            // Optimistic concurrency: the update only matches if the row's
                            // LastChangedDateTime still equals the value this object holds. For
                            // example, if another process saves the same row after this object
                            // loaded it, the stored timestamp no longer matches, no row is
                            // updated, and the response returned here carries whatever SqlHelper
                            // reports for that case. A null value needs IS NULL, because "= NULL"
                            // never matches in SQL.
                            if (LastChangedDateTime == null)
                            {
                                cmd.CommandText += "AND [LastChangedDateTime] IS NULL";
                            }
                            else
                            {
                                cmd.CommandText += "AND [LastChangedDateTime]=@LastChangedDateTime";
                                SqlHelper.AddWithValue(cmd, "@LastChangedDateTime", (DateTime)LastChangedDateTime);
                            }
                            
                            if (isChanged)
                            {
                                // Passes 1 alongside the command, and the result goes into the
                                // response list under the "Save" key.
                                SqlResponse resp = SqlHelper.ExecuteUpdateWithErrorReporting(cmd, 1);
                                orl.AddResult("Save", resp);
                                if (!resp.IsError)
                                {
                                    // Reloads the row so that both the properties and the cache
                                    // hold the stored values, including audit columns the database
                                    // may have set. Later Saves then compare against the new
                                    // state. Refresh's return value is ignored here.
                                    Refresh();                                
                                }
                            }
                            
                            // Runs whenever validation passed, including when no column differed
                            // and no SQL was sent.
                            PostSave(orl, skipValidation);
                        }
                    }
                    else
                    {
                        orl = new OperationResponseList(ModelOperation.Insert, skipValidation, this);
                        PreSave(orl, skipValidation);
                        if (!skipValidation)
                        {
                            v = GetDataValidator();
                            orl.Validation = v.Validate(ModelOperation.Insert);
                        }
                        if (!orl.IsError)
                        {
                            // SeqNum is left out because its value comes back as the identity, and
                            // the four audit columns are never written by this class. Their stored
                            // values reach the object only through the Refresh after the insert.
                            cmd.CommandText =
                                "INSERT INTO [dbo].[EC_ASNOrder] (" +
                                "[HeaderSeqNum]," +
                                "[HL_IDNum]," +
                                "[HL_ParentNum]," +
                                "[PONum]," +
                                "[PODate]," +
                                "[SellingCoName]," +
                                "[SellingRefNum]," +
                                "[OrderStoreNum]," +
                                "[DeliveryContact]," +
                                "[DelContPhone]," +
                                "[OrderContact]," +
                                "[OrderContPhone]" +
                                ") VALUES (" +
                                "@HeaderSeqNum," +
                                "@HL_IDNum," +
                                "@HL_ParentNum," +
                                "@PONum," +
                                "@PODate," +
                                "@SellingCoName," +
                                "@SellingRefNum," +
                                "@OrderStoreNum," +
                                "@DeliveryContact," +
                                "@DelContPhone," +
                                "@OrderContact," +
                                "@OrderContPhone" +
                                ")";
                            SqlHelper.AddWithValue(cmd, "@HeaderSeqNum", this.HeaderSeqNum);
                            SqlHelper.AddWithValue(cmd, "@HL_IDNum", SqlDbType.VarChar, HL_IDNUM_SIZE, EvalSqlString(false, true, this.HL_IDNum));
                            SqlHelper.AddWithValue(cmd, "@HL_ParentNum", SqlDbType.VarChar, HL_PARENTNUM_SIZE, EvalSqlString(false, true, this.HL_ParentNum));
                            SqlHelper.AddWithValue(cmd, "@PONum", SqlDbType.VarChar, PONUM_SIZE, EvalSqlString(false, true, this.PONum));
                            SqlHelper.AddWithValue(cmd, "@PODate", this.PODate);
                            SqlHelper.AddWithValue(cmd, "@SellingCoName", SqlDbType.VarChar, SELLINGCONAME_SIZE, EvalSqlString(false, true, this.SellingCoName));
                            SqlHelper.AddWithValue(cmd, "@SellingRefNum", SqlDbType.VarChar, SELLINGREFNUM_SIZE, EvalSqlString(false, true, this.SellingRefNum));
                            SqlHelper.AddWithValue(cmd, "@OrderStoreNum", SqlDbType.VarChar, ORDERSTORENUM_SIZE, EvalSqlString(false, true, this.OrderStoreNum));
                            SqlHelper.AddWithValue(cmd, "@DeliveryContact", SqlDbType.VarChar, DELIVERYCONTACT_SIZE, EvalSqlString(false, true, this.DeliveryContact));
                            SqlHelper.AddWithValue(cmd, "@DelContPhone", SqlDbType.VarChar, DELCONTPHONE_SIZE, EvalSqlString(false, true, this.DelContPhone));
                            SqlHelper.AddWithValue(cmd, "@OrderContact", SqlDbType.VarChar, ORDERCONTACT_SIZE, EvalSqlString(false, true, this.OrderContact));
                            SqlHelper.AddWithValue(cmd, "@OrderContPhone", SqlDbType.VarChar, ORDERCONTPHONE_SIZE, EvalSqlString(false, true, this.OrderContPhone));
                            
                            // On success the response carries the new identity value, which
                            // becomes SeqNum below.
                            SqlResponse resp = SqlHelper.ExecuteInsertWithIdentityWithErrorReporting(cmd);
                            orl.AddResult("Save", resp);    
                            if (!resp.IsError)
                            {
                                // SeqNum must be set before Refresh, because Refresh selects by
                                // SeqNum. With SeqNum still 0 it would find no row and leave the
                                // cache at the constructor defaults.
                                this.SeqNum = resp.Identity;
                                Refresh();
                            }
                        
                            PostSave(orl, skipValidation);
                        }
                    }
                }
            }
            catch (Exception e)
            {
                LOG.Error(e);
                // An exception can come before the response list is created, for example while
                // getting the command. That case is decided again from ExistsInDatabase, so
                // callers always get a non-null list with the exception recorded.
                if (orl == null)
                {
                    orl = new OperationResponseList(ExistsInDatabase ? ModelOperation.Update : ModelOperation.Insert, skipValidation, this);
                }
                orl.AddResult("Save", e);
            }
            return orl;
        }
        

        /// <summary>
        /// Reloads this instance's row by SeqNum through Init, replacing both the current and
        /// cached values and discarding unsaved property changes. Returns false when no row matches
        /// or an exception occurs, and in either case the fields are left as they were.
        /// </summary>
        public override bool Refresh()
        {
            bool found = false;
            try
            {
                using (SqlCommand cmd = Database.DbLogon.SqlCommand)
                {
                    // BASE_QUERY ends with a space, so the WHERE clause can be appended directly.
                    cmd.CommandText = BASE_QUERY + "WHERE [SeqNum]=@SeqNum";
                    SqlHelper.AddWithValue(cmd, "@SeqNum", this.SeqNum);
                    using (SqlDataReader rs = cmd.ExecuteReader())
                    {
                        if (rs.Read())
                        {
                            Init( rs );
                            found = true;
                        }
                    }
                }
            }
            catch (Exception e)
            {
                LOG.Error(e);
                found = false;
            }
            return found;
        }
        
        /// <summary>
        /// Returns a fully loaded instance, or null when no row has this SeqNum or the query
        /// throws. Callers cannot tell these two cases apart from the return value.
        /// </summary>
        public static EC_ASNOrder Get(int SeqNum)
        {
            EC_ASNOrder val = null;
            try
            {
                using (SqlCommand cmd = Database.DbLogon.SqlCommand)
                {
                    cmd.CommandText = BASE_QUERY + "WHERE [SeqNum]=@SeqNum";
                    SqlHelper.AddWithValue(cmd, "@SeqNum", SeqNum);
                    using (SqlDataReader rs = cmd.ExecuteReader())
                    {
                        if (rs.Read())
                        {
                            // The reader constructor runs Init and then AddOnInit(false), so the
                            // instance starts with no pending changes.
                            val = new EC_ASNOrder( rs );
                        }
                    }                    
                }
            }
            catch (Exception e)
            {
                LOG.Error(e);
                val = null;
            }
            return val;            
        }

        /// <summary>
        /// Loads every row whose SeqNum is in the list, in the order the reader returns them, which
        /// need not match the list's order. IDs with no row are simply missing from the result.
        /// </summary>
        public static List<EC_ASNOrder> Get(List<int> SeqNum)
        {
            List<EC_ASNOrder> list = new List<EC_ASNOrder>();
            try
            {
                using (SqlCommand cmd = Database.DbLogon.SqlCommand)
                {
                    cmd.CommandText = BASE_QUERY + "WHERE ";
                    // SqlHelper.AddSqlInClause adds the IN condition, with parameters based on the
                    // "@Param" name, after the "WHERE " already in the text.
                    SqlHelper.AddSqlInClause(cmd, "@Param", "[SeqNum]", SeqNum);
                    using (SqlDataReader rs = cmd.ExecuteReader())
                    {
                        while (rs.Read())
                        {
                            list.Add(new EC_ASNOrder( rs ));
                        }
                    }
                }
            }
            catch (Exception e)
            {
                LOG.Error(e);
                // On any exception the rows read so far are dropped and an empty list is returned,
                // the same result as when no IDs match.
                list = new List<EC_ASNOrder>();
            }
            return list;            
        }
        

        /// <summary>
        /// Undoes unsaved edits by copying every cached value back onto its property. SeqNum and
        /// the audit properties are restored too, so this is the only way outside the class to put
        /// back a SeqNum changed by Merge-free code paths such as Delete's reset. No database
        /// access takes place.
        /// </summary>
        public void ResetFromCached()
        {
            this.SeqNum = _seqNum;
            this.HeaderSeqNum = _headerSeqNum;
            this.HL_IDNum = _hL_IDNum;
            this.HL_ParentNum = _hL_ParentNum;
            this.PONum = _pONum;
            this.PODate = _pODate;
            this.SellingCoName = _sellingCoName;
            this.SellingRefNum = _sellingRefNum;
            this.OrderStoreNum = _orderStoreNum;
            this.DeliveryContact = _deliveryContact;
            this.DelContPhone = _delContPhone;
            this.OrderContact = _orderContact;
            this.OrderContPhone = _orderContPhone;
            this.InsertedBy = _insertedBy;
            this.InsertedDateTime = _insertedDateTime;
            this.LastChangedBy = _lastChangedBy;
            this.LastChangedDateTime = _lastChangedDateTime;
        }
        
        /// <summary>
        /// Deletes the row by SeqNum after optional validation. Unlike Save, it creates the
        /// response list up front and runs no PreDelete step. The list is returned with either the
        /// delete result or the caught exception.
        /// </summary>
        public override OperationResponseList Delete(bool skipValidation = false)
        {
            OperationResponseList orl = new OperationResponseList(ModelOperation.Delete, skipValidation, this);
            IDataValidator v = null;
            try
            {
                using (SqlCommand cmd = Database.DbLogon.SqlCommand)
                {
                    if (!skipValidation)
                    {
                        v = GetDataValidator();
                        orl.Validation = v.Validate(ModelOperation.Delete);
                    }
                    // A validation error means no DELETE is sent and PostDelete is not called.
                    if (!orl.IsError)
                    {
                        cmd.CommandText = "DELETE FROM [dbo].[EC_ASNOrder] WHERE [SeqNum]=@SeqNum";
                        SqlHelper.AddWithValue(cmd, "@SeqNum", this.SeqNum);
                        SqlResponse resp = SqlHelper.ExecuteDeleteWithErrorReporting(cmd);
                        orl.AddResult("Delete", resp);
                        // PostDelete runs before the result is checked, so it also runs when the
                        // delete reported an error.
                        PostDelete(orl);
                        if (!resp.IsError)
                        {
                            // Clearing SeqNum makes ExistsInDatabase false, so a later Save
                            // inserts a new row with the remaining data properties. Those data
                            // properties and their cached values are kept as they were, and only
                            // the key and audit values are reset in both copies.
                            this.SeqNum = _seqNum = 0;
                            this.InsertedBy = _insertedBy = "";
                            this.InsertedDateTime = _insertedDateTime = null;
                            this.LastChangedBy = _lastChangedBy = "";
                            this.LastChangedDateTime = _lastChangedDateTime = null;
                        }
                    }
                }
            }
            catch (Exception e)
            {
                LOG.Error(e);
                orl.AddResult("Delete", e);
            }
            return orl;
        }
        
        public override string ToString()
        {
            // Returns the table name for every instance, not any identifying value.
            // DefaultFriendlyIdentity gives the SeqNum.
            return "EC_ASNOrder";
        }

        public override bool Equals(object obj)
        {
            // Equality depends only on SeqNum. For example, two instances loaded from row 7 are
            // equal even if their other properties differ, and any two unsaved instances are equal
            // because both hold 0.
            return obj != null && obj is EC_ASNOrder && ((EC_ASNOrder)obj).SeqNum == this.SeqNum;
        }

        public override int GetHashCode()
        {
            // Kept consistent with Equals by hashing the same SeqNum. Because Save and Delete
            // change SeqNum, an instance stored in a hash-based collection before either call is
            // not found afterwards under its new hash.
            return this.SeqNum.GetHashCode();
        }
    }
}
