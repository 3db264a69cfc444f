/*
 * Maps one row of the EC_PostDataPO table to an object and carries its own load, save, delete and
 * undo logic. Each column has a public property holding the current value and a private field
 * holding a snapshot of the value last loaded from the database. Init fills both from a reader
 * whose column order comes from BASE_QUERY; the constructors, Refresh, Get and Delete all write
 * that snapshot. Save compares each property with its snapshot to build an UPDATE of only the
 * changed columns, guarded by LastChangedDateTime, or an INSERT when SeqNum is 0. After a
 * successful write, Refresh reloads the row, which resets both values and snapshot.
 */
using NLog;
using Zenlavo.Database;
using Zenlavo.Model.Validation;
using Zenlavo.Utility;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Text;

namespace Zenlavo.Model.Common {

    /// <summary>
    /// This is a model file which represents the database table [EC_PostDataPO] in which it binds together both the schema as well as the data access methods.
    /// This class inherits from AbstractModel and thus implements INotifyPropertyChange which enables omni-directional dataBinding within the entire application layer.
    /// </summary>
    public class EC_PostDataPO : AbstractModel {

        #region Class Data

        /// <summary>
        /// Shared by all instances; every catch block below logs its exception here before turning
        /// it into a return value.
        /// </summary>
        private static readonly Logger LOG = LogManager.GetLogger(typeof(EC_PostDataPO).FullName);

        /// <summary>
        /// TABLE is also returned as the friendly name; the CN_ constants hold the bare column
        /// names without brackets.
        /// </summary>
        public static readonly string TABLE = "EC_PostDataPO";
        public static readonly string CN_SeqNum = "SeqNum";
        public static readonly string CN_SenderID = "SenderID";
        public static readonly string CN_ReceiverID = "ReceiverID";
        public static readonly string CN_AcctNum = "AcctNum";
        public static readonly string CN_PONum = "PONum";
        public static readonly string CN_PoLine = "PoLine";
        public static readonly string CN_QtyOrdered = "QtyOrdered";
        public static readonly string CN_Unit = "Unit";
        public static readonly string CN_UnitPrice = "UnitPrice";
        public static readonly string CN_SKU = "SKU";
        public static readonly string CN_ProdType = "ProdType";
        public static readonly string CN_Post = "Post";
        public static readonly string CN_InsertDT = "InsertDT";
        public static readonly string CN_InsertedBy = "InsertedBy";
        public static readonly string CN_InsertedDateTime = "InsertedDateTime";
        public static readonly string CN_LastChangedBy = "LastChangedBy";
        public static readonly string CN_LastChangedDateTime = "LastChangedDateTime";

        /// <summary>
        /// These sizes are passed as the VarChar parameter lengths in both the UPDATE and INSERT
        /// branches of Save, so they must stay in step with the column definitions.
        /// </summary>
        public static readonly int SENDERID_SIZE = 15;
        public static readonly int RECEIVERID_SIZE = 15;
        public static readonly int ACCTNUM_SIZE = 30;
        public static readonly int PONUM_SIZE = 22;
        public static readonly int UNIT_SIZE = 2;
        public static readonly int SKU_SIZE = 48;
        public static readonly int PRODTYPE_SIZE = 1;
        public static readonly int INSERTEDBY_SIZE = 100;
        public static readonly int LASTCHANGEDBY_SIZE = 100;
        /// <summary>
        /// Column order here fixes the ordinals Init reads (SeqNum is 0, LastChangedDateTime is
        /// 16), so adding or moving a column means changing Init too. The trailing space lets
        /// callers append a WHERE clause directly. NOLOCK lets reads see uncommitted rows.
        /// </summary>
        internal static string BASE_QUERY = "SELECT " +
                                    "[EC_PostDataPO].[SeqNum]," +
                                    "[EC_PostDataPO].[SenderID]," +
                                    "[EC_PostDataPO].[ReceiverID]," +
                                    "[EC_PostDataPO].[AcctNum]," +
                                    "[EC_PostDataPO].[PONum]," +
                                    "[EC_PostDataPO].[PoLine]," +
                                    "[EC_PostDataPO].[QtyOrdered]," +
                                    "[EC_PostDataPO].[Unit]," +
                                    "[EC_PostDataPO].[UnitPrice]," +
                                    "[EC_PostDataPO].[SKU]," +
                                    "[EC_PostDataPO].[ProdType]," +
                                    "[EC_PostDataPO].[Post]," +
                                    "[EC_PostDataPO].[InsertDT]," +
                                    "[EC_PostDataPO].[InsertedBy]," +
                                    "[EC_PostDataPO].[InsertedDateTime]," +
                                    "[EC_PostDataPO].[LastChangedBy]," +
                                    "[EC_PostDataPO].[LastChangedDateTime] " +
                                "FROM [dbo].[EC_PostDataPO] WITH(NOLOCK) ";

        #endregion Class Data

        #region Member Variables

        
        /// <summary>
        /// These fields are the snapshot of the last loaded values; Save compares the properties
        /// against them to decide which columns to update, and ResetFromCached copies them back.
        /// </summary>
        int _seqNum;
        private string _senderID;
        private string _receiverID;
        private string _acctNum;
        private string _pONum;
        private int _poLine;
        private float _qtyOrdered;
        private string _unit;
        private float _unitPrice;
        private string _sKU;
        private string _prodType;
        private bool _post;
        private DateTime? _insertDT;
        private string _insertedBy;
        private DateTime? _insertedDateTime;
        private string _lastChangedBy;
        private DateTime? _lastChangedDateTime;

        #endregion Member Variables

        #region Constructors

        /// <summary>
        /// Default Constructor - Initializes properties to default value
        /// </summary>
        public EC_PostDataPO()
            : base() {            
            // Each property and its snapshot start equal, so a fresh instance reports no changed
            // columns; SeqNum 0 marks it as not yet stored.
            SeqNum = _seqNum = 0;
            SenderID = this._senderID = "";
            ReceiverID = this._receiverID = "";
            AcctNum = this._acctNum = "";
            PONum = this._pONum = "";
            PoLine = this._poLine = 0;
            QtyOrdered = this._qtyOrdered = 0f;
            Unit = this._unit = "";
            UnitPrice = this._unitPrice = 0f;
            SKU = this._sKU = "";
            ProdType = this._prodType = "";
            Post = this._post = default(bool);
            // The nullable date fields and properties start as null rather than a default date.
            this._insertDT = null; InsertDT = null;
            InsertedBy = this._insertedBy = "";
            this._insertedDateTime = null; InsertedDateTime = null;
            LastChangedBy = this._lastChangedBy = "";
            this._lastChangedDateTime = null; LastChangedDateTime = null;
            // The default constructor passes true here, while the copy, reader and Merge paths
            // pass false.
            AddOnInit(true);
        }

        /// <summary>
        /// Copy Constructor - Create a EC_PostDataPO instance based on an existing EC_PostDataPO instance
        /// </summary>
        /// <param name="ec_postdatapo">you can pass null here.</param>
        /// <param name="clearPrimaryKey"></param>
        public EC_PostDataPO(EC_PostDataPO ec_postdatapo, bool clearPrimaryKey = true)
                : this () {

            // A null source leaves the defaults from this() in place and skips the
            // AddOnInit(false) call.
            if (null != ec_postdatapo) {
                // With the default clearPrimaryKey true, SeqNum stays 0, so ExistsInDatabase is
                // false and a later Save inserts a new row rather than updating the source row.
                if (!clearPrimaryKey) {
                    SeqNum = _seqNum = ec_postdatapo.SeqNum;
                }
                // Snapshots are copied from the source's current property values, not from its
                // snapshots, so unsaved edits on the source count as unchanged on the copy.
                SenderID = this._senderID = ec_postdatapo.SenderID;
                ReceiverID = this._receiverID = ec_postdatapo.ReceiverID;
                AcctNum = this._acctNum = ec_postdatapo.AcctNum;
                PONum = this._pONum = ec_postdatapo.PONum;
                PoLine = this._poLine = ec_postdatapo.PoLine;
                QtyOrdered = this._qtyOrdered = ec_postdatapo.QtyOrdered;
                Unit = this._unit = ec_postdatapo.Unit;
                UnitPrice = this._unitPrice = ec_postdatapo.UnitPrice;
                SKU = this._sKU = ec_postdatapo.SKU;
                ProdType = this._prodType = ec_postdatapo.ProdType;
                Post = this._post = ec_postdatapo.Post;
                InsertDT = this._insertDT = ec_postdatapo.InsertDT;
                InsertedBy = this._insertedBy = ec_postdatapo.InsertedBy;
                InsertedDateTime = this._insertedDateTime = ec_postdatapo.InsertedDateTime;
                LastChangedBy = this._lastChangedBy = ec_postdatapo.LastChangedBy;
                LastChangedDateTime = this._lastChangedDateTime = ec_postdatapo.LastChangedDateTime;
                AddOnInit(false);
            }
        }

        #endregion Constructors

        #region Private/Protected Methods

        /// <summary>
        /// Used by both Get overloads; the reader must already be positioned on a row, since Init
        /// reads from it directly.
        /// </summary>
        internal EC_PostDataPO(SqlDataReader rs)
            : this () {
            Init(rs);
            AddOnInit(false);
        }

        /// <summary>
        /// Overwrites both the properties and the snapshot fields, so any unsaved edits are lost
        /// and the instance afterwards reports no changed columns. GetString and GetInt32 throw on
        /// a NULL column value, so those columns must hold data; the callers catch that exception.
        /// </summary>
        private void Init(SqlDataReader rs) {
            SeqNum = this._seqNum = rs.GetInt32(0);
            SenderID = this._senderID = Zenlavo.Utility.Utilities.EvalStringIgnoreTab(rs.GetString(1));
            ReceiverID = this._receiverID = Zenlavo.Utility.Utilities.EvalStringIgnoreTab(rs.GetString(2));
            AcctNum = this._acctNum = Zenlavo.Utility.Utilities.EvalStringIgnoreTab(rs.GetString(3));
            PONum = this._pONum = Zenlavo.Utility.Utilities.EvalStringIgnoreTab(rs.GetString(4));
            PoLine = this._poLine = rs.GetInt32(5);
            QtyOrdered = this._qtyOrdered = rs.GetFloat(6);
            Unit = this._unit = Zenlavo.Utility.Utilities.EvalStringIgnoreTab(rs.GetString(7));
            UnitPrice = this._unitPrice = rs.GetFloat(8);
            SKU = this._sKU = Zenlavo.Utility.Utilities.EvalStringIgnoreTab(rs.GetString(9));
            ProdType = this._prodType = Zenlavo.Utility.Utilities.EvalStringIgnoreTab(rs.GetString(10));
            // The Post column is read as a byte and converted to bool.
            Post = this._post = Zenlavo.Utility.Utilities.ConvertType<bool>(rs.GetByte(11), false);
            // The three date columns go through SqlHelper.GetNullableDate into nullable fields,
            // unlike the string columns, which are read with GetString.
            InsertDT = this._insertDT = SqlHelper.GetNullableDate(rs, 12);
            InsertedBy = this._insertedBy = Zenlavo.Utility.Utilities.EvalStringIgnoreTab(rs.GetString(13));
            InsertedDateTime = this._insertedDateTime = SqlHelper.GetNullableDate(rs, 14);
            LastChangedBy = this._lastChangedBy = Zenlavo.Utility.Utilities.EvalStringIgnoreTab(rs.GetString(15));
            LastChangedDateTime = this._lastChangedDateTime = SqlHelper.GetNullableDate(rs, 16);
        }

        #endregion Private/Protected Methods

        #region Public Methods

        /// <summary>
        /// Copies current values only, not snapshots or SeqNum, so every differing column becomes a
        /// pending change for the next Save on this instance. The audit properties are copied too,
        /// and LastChangedDateTime then takes part in the concurrency check in Save.
        /// </summary>
        public void Merge(EC_PostDataPO ec_postdatapo) {
            if (null != ec_postdatapo) {
                SenderID = ec_postdatapo.SenderID;
                ReceiverID = ec_postdatapo.ReceiverID;
                AcctNum = ec_postdatapo.AcctNum;
                PONum = ec_postdatapo.PONum;
                PoLine = ec_postdatapo.PoLine;
                QtyOrdered = ec_postdatapo.QtyOrdered;
                Unit = ec_postdatapo.Unit;
                UnitPrice = ec_postdatapo.UnitPrice;
                SKU = ec_postdatapo.SKU;
                ProdType = ec_postdatapo.ProdType;
                Post = ec_postdatapo.Post;
                InsertDT = ec_postdatapo.InsertDT;
                InsertedBy = ec_postdatapo.InsertedBy;
                InsertedDateTime = ec_postdatapo.InsertedDateTime;
                LastChangedBy = ec_postdatapo.LastChangedBy;
                LastChangedDateTime = ec_postdatapo.LastChangedDateTime;
            }
            // Runs even when the argument is null.
            AddOnInit(false);
        }
        
        /// <summary>
        /// Auto-properties with no change notification of their own; change tracking works only by
        /// comparing them with the snapshot fields. SeqNum's setter is internal because it is the
        /// identity key assigned by Save.
        /// </summary>
        public int SeqNum { get; internal set; }
        public String SenderID { get; set; }
        public String ReceiverID { get; set; }
        public String AcctNum { get; set; }
        public String PONum { get; set; }
        public int PoLine { get; set; }
        public float QtyOrdered { get; set; }
        public String Unit { get; set; }
        public float UnitPrice { get; set; }
        public String SKU { get; set; }
        public String ProdType { get; set; }
        public bool Post { get; set; }
        public DateTime? InsertDT { get; set; }
        /// <summary>
        /// The audit columns are internal-set and are never written by Save; their values come back
        /// from the database through Refresh.
        /// </summary>
        public String InsertedBy { get; internal set; }
        public DateTime? InsertedDateTime { get; internal set; }
        public String LastChangedBy { get; internal set; }
        public DateTime? LastChangedDateTime { get; internal set; }

        #endregion Public Methods

        #region Instance Conveniences

        /// <summary>
        /// Determines if this instance exists in the database based on its primary key
        /// </summary>
        public override Boolean ExistsInDatabase {
            get {
                // Relies on the identity column never issuing 0, since 0 is the marker for an
                // unsaved instance; Delete resets it to 0 on success.
                return SeqNum != 0;
            }
        }

        /// <summary>
        /// Determines if this is an Insert or Update based on ExistsInDatabase
        /// </summary>
        public override Boolean IsInsert {
            get {
                // Save also switches branches on ExistsInDatabase, so an instance with SeqNum 0 is
                // always inserted.
                return !ExistsInDatabase;
            }
        }

        /// <summary>
        /// Used in conjunction with DynamicViews (MVC Controls). 
        /// When a dynamic control is being generated it will reflect on a given 
        /// datamodel instance and ask for a 'titled' identity of the object to
        /// display on the mouse-over of links, just as an example.
        /// </summary>
        /// <returns>Returns an identifier/title for this model instance.</returns>
        public override String DefaultFriendlyIdentity {
            get {
                // An unsaved instance shows "0".
                return SeqNum.ToString();
            }
        }

        /// <summary>
        /// Used in conjunction with DynamicViews (MVC Controls). 
        /// When a dynamic control is being generated it will reflect on a given 
        /// datamodel instance and ask for a 'titled' identity of the object to
        /// display on the mouse-over of links, just as an example.
        /// </summary>
        public override String DefaultFriendlyName {
            get {
                // Every instance returns the same table name.
                return TABLE;
            }
        }

        /// <summary>
        /// Insert if new (no primary key yet), otherwise update the changed columns
        /// provided the row has not been changed since it was read.
        /// </summary>
        public override OperationResponseList Save(bool skipValidation = false) {

            // Stays null until a branch creates it, which is why the catch block may have to build
            // one.
            OperationResponseList result = null;
            IDataValidator validator = null;
            try {

                using (SqlCommand command = DbLogon.SqlCommand) {

                    // Branch on SeqNum: nonzero updates the existing row, zero inserts a new one.
                    if (ExistsInDatabase) {

                        result = new OperationResponseList(ModelOperation.Update, skipValidation, this);

                        // PreSave runs before validation, so anything it changes on the instance
                        // is included in what is validated and saved.
                        this.PreSave(result, skipValidation);

                        if (!skipValidation) {
                            validator = this.GetDataValidator();
                            result.Validation = validator.Validate(ModelOperation.Update);
                        }

                        // A failed validation skips the SQL and also skips PostSave; the response
                        // list with the validation errors is returned.
                        if (!result.IsError) {

                            // firstColumn is true until the first changed column is appended, so
                            // the first column gets no leading comma and every later one gets one.
                            Boolean firstColumn = true;
                            // Stays false when no tracked column differs from its snapshot; then
                            // no statement is sent, no Refresh happens, and PostSave still runs.
                            Boolean performUpdate = false;

                            // Each changed column appends "[Col]=@Col" and its parameter. For
                            // example, if only Unit and SKU changed, the text becomes "UPDATE
                            // [dbo].[EC_PostDataPO] SET [Unit]=@Unit,[SKU]=@SKU".
                            command.CommandText = "UPDATE [dbo].[EC_PostDataPO] SET ";
                            // String comparison is by value; null and "" differ, so changing one
                            // to the other counts as a change.
                            if (SenderID != _senderID) {
                                command.CommandText += (firstColumn ? "" : ",") + "[SenderID]=@SenderID";
                                SqlHelper.AddWithValue(command, "@SenderID", SqlDbType.VarChar, SENDERID_SIZE, EvalSqlString(false, true, SenderID));
                                performUpdate = true;
                                firstColumn = false;
                            }
                            if (ReceiverID != _receiverID) {
                                command.CommandText += (firstColumn ? "" : ",") + "[ReceiverID]=@ReceiverID";
                                SqlHelper.AddWithValue(command, "@ReceiverID", SqlDbType.VarChar, RECEIVERID_SIZE, EvalSqlString(false, true, ReceiverID));
                                performUpdate = true;
                                firstColumn = false;
                            }
                            if (AcctNum != _acctNum) {
                                command.CommandText += (firstColumn ? "" : ",") + "[AcctNum]=@AcctNum";
                                SqlHelper.AddWithValue(command, "@AcctNum", SqlDbType.VarChar, ACCTNUM_SIZE, EvalSqlString(false, true, AcctNum));
                                performUpdate = true;
                                firstColumn = false;
                            }
                            if (PONum != _pONum) {
                                command.CommandText += (firstColumn ? "" : ",") + "[PONum]=@PONum";
                                SqlHelper.AddWithValue(command, "@PONum", SqlDbType.VarChar, PONUM_SIZE, EvalSqlString(false, true, PONum));
                                performUpdate = true;
                                firstColumn = false;
                            }
                            if (PoLine != _poLine) {
                                command.CommandText += (firstColumn ? "" : ",") + "[PoLine]=@PoLine";
                                SqlHelper.AddWithValue(command, "@PoLine", PoLine);
                                performUpdate = true;
                                firstColumn = false;
                            }
                            // Float columns are compared exactly, so any difference in the stored
                            // bits marks the column as changed.
                            if (QtyOrdered != _qtyOrdered) {
                                command.CommandText += (firstColumn ? "" : ",") + "[QtyOrdered]=@QtyOrdered";
                                SqlHelper.AddWithValue(command, "@QtyOrdered", QtyOrdered);
                                performUpdate = true;
                                firstColumn = false;
                            }
                            if (Unit != _unit) {
                                command.CommandText += (firstColumn ? "" : ",") + "[Unit]=@Unit";
                                SqlHelper.AddWithValue(command, "@Unit", SqlDbType.VarChar, UNIT_SIZE, EvalSqlString(false, true, Unit));
                                performUpdate = true;
                                firstColumn = false;
                            }
                            if (UnitPrice != _unitPrice) {
                                command.CommandText += (firstColumn ? "" : ",") + "[UnitPrice]=@UnitPrice";
                                SqlHelper.AddWithValue(command, "@UnitPrice", UnitPrice);
                                performUpdate = true;
                                firstColumn = false;
                            }
                            if (SKU != _sKU) {
                                command.CommandText += (firstColumn ? "" : ",") + "[SKU]=@SKU";
                                SqlHelper.AddWithValue(command, "@SKU", SqlDbType.VarChar, SKU_SIZE, EvalSqlString(false, true, SKU));
                                performUpdate = true;
                                firstColumn = false;
                            }
                            if (ProdType != _prodType) {
                                command.CommandText += (firstColumn ? "" : ",") + "[ProdType]=@ProdType";
                                SqlHelper.AddWithValue(command, "@ProdType", SqlDbType.VarChar, PRODTYPE_SIZE, EvalSqlString(false, true, ProdType));
                                performUpdate = true;
                                firstColumn = false;
                            }
                            if (Post != _post) {
                                command.CommandText += (firstColumn ? "" : ",") + "[Post]=@Post";
                                SqlHelper.AddWithValue(command, "@Post", Post);
                                performUpdate = true;
                                firstColumn = false;
                            }
                            // Lifted nullable comparison: null versus a value counts as a change,
                            // and null versus null does not.
                            if (InsertDT != _insertDT) {
                                command.CommandText += (firstColumn ? "" : ",") + "[InsertDT]=@InsertDT";
                                SqlHelper.AddWithValue(command, "@InsertDT", InsertDT);
                                performUpdate = true;
                                firstColumn = false;
                            }

                            // The WHERE clause is appended even when no column changed, but it
                            // only runs when performUpdate is true.
                            command.CommandText += " WHERE [SeqNum]=@SeqNum ";
                            SqlHelper.AddWithValue(command, "@SeqNum", SeqNum);
                            // Optimistic concurrency: the row is updated only if
                            // LastChangedDateTime still equals the value this instance loaded. SQL
                            // equality never matches NULL, so a null value needs IS NULL instead
                            // of a parameter.
                            if (null == LastChangedDateTime)
                                command.CommandText += "AND [LastChangedDateTime] IS NULL";
                            else {
                                command.CommandText += "AND [LastChangedDateTime]=@LastChangedDateTime";
                                SqlHelper.AddWithValue(command, "@LastChangedDateTime", (DateTime)LastChangedDateTime);
                            }

                            if (performUpdate) {
                                // If another writer changed LastChangedDateTime since the load,
                                // the WHERE clause matches no row; the outcome is then reported
                                // through the response rather than thrown.
                                var response = SqlHelper.ExecuteUpdateWithErrorReporting(command, 1);
                                result.AddResult("Save", response);
                                if (!response.IsError) {
                                    // Refresh reads back the audit columns and resets the
                                    // snapshots to the saved values, so a second Save with no
                                    // further edits sends nothing.
                                    Refresh();  // get last changed time, author
                                }
                            }


                            // Called only after validation passes, whether or not a statement was
                            // sent or succeeded.
                            this.PostSave(result, skipValidation);
                        }

                    } else {

                        result = new OperationResponseList(ModelOperation.Insert, skipValidation, this);

                        this.PreSave(result, skipValidation);

                        if (!skipValidation) {
                            validator = this.GetDataValidator();
                            result.Validation = validator.Validate(ModelOperation.Insert);
                        }

                        if (!result.IsError) {
                            // Only the twelve data columns are written; SeqNum and the four audit
                            // columns are not, so their values come from the database and are read
                            // back by Refresh.
                            command.CommandText = "INSERT INTO [dbo].[EC_PostDataPO] ([SenderID],[ReceiverID],[AcctNum],[PONum],[PoLine],[QtyOrdered],[Unit],[UnitPrice],[SKU],[ProdType],[Post],[InsertDT]) VALUES (@SenderID,@ReceiverID,@AcctNum,@PONum,@PoLine,@QtyOrdered,@Unit,@UnitPrice,@SKU,@ProdType,@Post,@InsertDT)";
                            SqlHelper.AddWithValue(command, "@SenderID", SqlDbType.VarChar, SENDERID_SIZE, EvalSqlString(false, true, SenderID));
                            SqlHelper.AddWithValue(command, "@ReceiverID", SqlDbType.VarChar, RECEIVERID_SIZE, EvalSqlString(false, true, ReceiverID));
                            SqlHelper.AddWithValue(command, "@AcctNum", SqlDbType.VarChar, ACCTNUM_SIZE, EvalSqlString(false, true, AcctNum));
                            SqlHelper.AddWithValue(command, "@PONum", SqlDbType.VarChar, PONUM_SIZE, EvalSqlString(false, true, PONum));
                            SqlHelper.AddWithValue(command, "@PoLine", PoLine);
                            SqlHelper.AddWithValue(command, "@QtyOrdered", QtyOrdered);
                            SqlHelper.AddWithValue(command, "@Unit", SqlDbType.VarChar, UNIT_SIZE, EvalSqlString(false, true, Unit));
                            SqlHelper.AddWithValue(command, "@UnitPrice", UnitPrice);
                            SqlHelper.AddWithValue(command, "@SKU", SqlDbType.VarChar, SKU_SIZE, EvalSqlString(false, true, SKU));
                            SqlHelper.AddWithValue(command, "@ProdType", SqlDbType.VarChar, PRODTYPE_SIZE, EvalSqlString(false, true, ProdType));
                            SqlHelper.AddWithValue(command, "@Post", Post);
                            // Unlike the UPDATE, every column is sent, with no comparison against
                            // the snapshots.
                            SqlHelper.AddWithValue(command, "@InsertDT", InsertDT);

                            // Returns the new identity on the response, which the next lines use
                            // as the key.
                            var response = SqlHelper.ExecuteInsertWithIdentityWithErrorReporting(command);
                            result.AddResult("Save", response);
                            if (!response.IsError) {
                                // SeqNum must be set before Refresh, because Refresh looks the row
                                // up by SeqNum; this also makes ExistsInDatabase true, so the next
                                // Save updates.
                                SeqNum = response.Identity;
                                Refresh();  // get last changed time, author
                            }

                            this.PostSave(result, skipValidation);
                        }
                    }
                }

            } catch (Exception ee) {
                LOG.Error(ee);
                // Covers exceptions thrown before result was assigned, such as when getting the
                // command fails; the operation type is again chosen from ExistsInDatabase.
                if (result == null) result = new OperationResponseList(ExistsInDatabase ? ModelOperation.Update : ModelOperation.Insert, skipValidation, this);
                result.AddResult("Save", ee);
            }

            // Errors come back inside the response list; Save itself does not throw.
            return result;
        }

        /// <summary>
        /// Refresh this instance using its primary key as lookup.
        /// </summary>
        public override bool Refresh() {
            bool result = false;
            try {

                using (SqlCommand command = DbLogon.SqlCommand) {
                    // Same SELECT as Get(int), keyed on this instance's current SeqNum.
                    command.CommandText = BASE_QUERY + "WHERE [SeqNum]=@SeqNum";
                    SqlHelper.AddWithValue(command, "@SeqNum", SeqNum);
                    using (SqlDataReader rs = command.ExecuteReader()) {
                        if (rs.Read()) {
                            // On a hit Init replaces all values and snapshots; on a miss the
                            // instance is left unchanged and the method returns false.
                            Init(rs);
                            result = true;
                        }
                    }
                }

            } catch (Exception ee) {
                LOG.Error(ee);
                // A reader or conversion error is logged and reported as false, so callers cannot
                // tell it from a missing row.
                result = false;
            }
            return result;
        }

        #endregion Instance Conveniences

        #region Static Getters

        /// <summary>
        /// Retrieves an instance of a EC_PostDataPO based on a lookup from the primary key.
        /// If nothing is found null is returned. No custom constructors are called.
        /// </summary>
        /// <param name="SeqNum"></param>
        /// <returns>Returns EC_PostDataPO object if found otherwise null</returns>
        public static EC_PostDataPO Get(int SeqNum) {

            EC_PostDataPO result = null;

            try {

                using (SqlCommand command = DbLogon.SqlCommand) {
                    command.CommandText = BASE_QUERY + "WHERE [SeqNum]=@SeqNum";
                    SqlHelper.AddWithValue(command, "@SeqNum", SeqNum);
                    using (SqlDataReader rs = command.ExecuteReader()) {
                        if (rs.Read()) {
                            // Builds the instance through the reader constructor, so both values
                            // and snapshots hold the row.
                            result = new EC_PostDataPO(rs);
                        }
                    }
                }

            } catch (Exception ee) {
                LOG.Error(ee);
                // Errors and a missing row both give null.
                result = null;
            }
            return result;
        }

        /// <summary>
        /// Attempts to retrieve multiple EC_PostDataPO instances using an IN clause
        /// based on the pk and returns them in a List-EC_PostDataPO-object format.
        /// If nothing is found an empty list is returned.
        /// No custom constructors are called.
        /// </summary>
        public static List<EC_PostDataPO> Get(List<int> SeqNum) {

            List<EC_PostDataPO> resultList = new List<EC_PostDataPO>();

            try {

                using (SqlCommand command = DbLogon.SqlCommand) {
                    command.CommandText = BASE_QUERY + "WHERE ";
                    // The command text ends in "WHERE ", so this helper call must add the [SeqNum]
                    // condition and its parameters, each named from the "@Param" prefix.
                    SqlHelper.AddSqlInClause(command, "@Param", "[SeqNum]", SeqNum);
                    using (SqlDataReader rs = command.ExecuteReader()) {
                        // Rows come back in whatever order the database returns them, not the
                        // order of the input keys; keys with no row are simply absent.
                        while (rs.Read()) {
                            resultList.Add(new EC_PostDataPO(rs));
                        }
                    }
                }

            } catch (Exception ee) {
                LOG.Error(ee);
                // On an exception any rows already read are dropped and an empty list is returned,
                // so a failure looks the same as no matches.
                resultList = new List<EC_PostDataPO>();
            }
            return resultList;
        }

        #endregion Static Getters

        #region Cached Copy/Undo Methods

        /// <summary>
        /// Resets this instance with the corresponding db data. If the values do
        /// not exist, it will become a new/default EC_PostDataPO.
        /// </summary>
        public void ResetFromCached() {
            // Undoes all unsaved edits, SeqNum and audit values included, by copying the snapshot
            // back into the properties; no database call is made.
            SeqNum = _seqNum;
            SenderID = _senderID;
            ReceiverID = _receiverID;
            AcctNum = _acctNum;
            PONum = _pONum;
            PoLine = _poLine;
            QtyOrdered = _qtyOrdered;
            Unit = _unit;
            UnitPrice = _unitPrice;
            SKU = _sKU;
            ProdType = _prodType;
            Post = _post;
            InsertDT = _insertDT;
            InsertedBy = _insertedBy;
            InsertedDateTime = _insertedDateTime;
            LastChangedBy = _lastChangedBy;
            LastChangedDateTime = _lastChangedDateTime;
        }

        #endregion Cached Copy/Undo Methods

        #region Delete Specific

        /// <summary>
        /// Perform a database delete operation with the current primary key.
        /// </summary>
        public override OperationResponseList Delete(bool skipValidation = false) {

            // Unlike Save, result is created up front, so the catch block can always add to it.
            OperationResponseList result = new OperationResponseList(ModelOperation.Delete, skipValidation, this);

            IDataValidator validator = null;
            try {

                using (SqlCommand command = DbLogon.SqlCommand) {
                    if (!skipValidation) {
                        validator = this.GetDataValidator();
                        result.Validation = validator.Validate(ModelOperation.Delete);
                    }
                    // There is no LastChangedDateTime check here, so the row is deleted even if
                    // someone else changed it since it was loaded.
                    if (!result.IsError) {

                        command.CommandText = "DELETE FROM [dbo].[EC_PostDataPO] WHERE [SeqNum]=@SeqNum";
                        SqlHelper.AddWithValue(command, "@SeqNum", SeqNum);

                        var response = SqlHelper.ExecuteDeleteWithErrorReporting(command);
                        result.AddResult("Delete", response);

                        // PostDelete runs whenever validation passes, including when the delete
                        // response reports an error.
                        this.PostDelete(result);

                        // Only the key and audit values are cleared; the data columns stay, so a
                        // later Save takes the insert branch and stores them as a new row with a
                        // new SeqNum.
                        if (!response.IsError) {
                            //We set empty values for each property that has a non reusable value for a pk (i.e. auto-increment, seq, or with constraint vals)
                            SeqNum = _seqNum = 0;
                            InsertedBy = this._insertedBy = "";
                            this._insertedDateTime = InsertedDateTime = null;
                            LastChangedBy = this._lastChangedBy = "";
                            this._lastChangedDateTime = LastChangedDateTime = null;
                        }
                    }
                }

            } catch (Exception ee) {
                LOG.Error(ee);
                result.AddResult("Delete", ee);
            }

            return result;
        }

        #endregion Delete Specific

        #region Equality

        /// <summary>Returns text that describes the object type as proof-of-life.</summary>
        /// <returns>Type of object/class in string format.</returns>
        public override String ToString() {
            // Returns the type name only, with no key or values.
            return "EC_PostDataPO";
        }

        /// <summary>To support proper collection functionality in .NET Framework.</summary>
        public override bool Equals(Object obj) {
            // Identity is SeqNum alone: two instances of the same row are equal whatever their
            // other values, and all unsaved instances (SeqNum 0) are equal to each other, so a set
            // would keep only one of them.
            return null != obj && obj is EC_PostDataPO && ((EC_PostDataPO)obj).SeqNum == SeqNum;
        }

        /// <summary>To support proper collection functionality in .NET Framework.</summary>
        public override int GetHashCode() {
            // Matches Equals by hashing only SeqNum; changing SeqNum, as Save and Delete do,
            // changes the hash of an instance already stored in a hashed collection.
            return SeqNum.GetHashCode();
        }

        #endregion Equality
    }
}
