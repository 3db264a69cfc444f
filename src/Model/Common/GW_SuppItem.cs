/*
 * Maps rows of the GW_SuppItem table to objects that can load, insert, update and delete
 * themselves. Each public property has a private shadow field holding the value last read from or
 * written to the database. Save compares the two to build an UPDATE that lists only changed
 * columns, then calls Refresh to reload both sets. SeqNum being zero or not decides whether Save
 * inserts or updates, and Delete sets it back to zero. Updates also match on LastChangedDateTime,
 * so a row whose timestamp no longer equals the one this instance holds is left untouched.
 */
using System;
using System.Web;
using System.Data.SqlClient;
using System.Data;
using System.Collections.Generic;
using System.Linq;


using Zenlavo.Utility;
using Zenlavo.Database;
using Zenlavo.Model.Validation;
using NLog;



namespace Zenlavo.Model.Common {
    // GW_SuppItem Class
    public class GW_SuppItem : AbstractModel {
        // Logging
        private static readonly Logger LOG = LogManager.GetLogger(typeof(GW_SuppItem).FullName);

        // Table
        public static readonly string TABLE = "GW_SuppItem";

        // Column Names
        public static readonly string CN_SeqNum = "SeqNum";
        /// <summary>
        /// The SELECT in BASE_QUERY lists these columns in the same order as the ordinals that Init
        /// reads, 0 through 10, so any change to that column list must be matched in Init.
        /// </summary>
        public static readonly string CN_RevelationStyleNumber = "RevelationStyleNumber";
        public static readonly string CN_SizeID = "SizeID";
        public static readonly string CN_ColorID = "ColorID";
        public static readonly string CN_SupplementaryProductID = "SupplementaryProductID";
        public static readonly string CN_SupplementarySizeID = "SupplementarySizeID";
        public static readonly string CN_SupplementaryColorID = "SupplementaryColorID";
        public static readonly string CN_InsertedBy = "InsertedBy";
        public static readonly string CN_InsertedDateTime = "InsertedDateTime";
        public static readonly string CN_LastChangedBy = "LastChangedBy";
        public static readonly string CN_LastChangedDateTime = "LastChangedDateTime";

        // Column Sizes
        public static readonly int REVELATIONSTYLENUMBER_SIZE = 100;
        /// <summary>
        /// These lengths are passed as the VarChar parameter sizes when Save builds its INSERT and
        /// UPDATE commands.
        /// </summary>
        public static readonly int SIZEID_SIZE = 100;
        public static readonly int COLORID_SIZE = 100;
        public static readonly int SUPPLEMENTARYPRODUCTID_SIZE = 100;
        public static readonly int SUPPLEMENTARYSIZEID_SIZE = 100;
        public static readonly int SUPPLEMENTARYCOLORID_SIZE = 100;
        public static readonly int INSERTEDBY_SIZE = 100;
        public static readonly int LASTCHANGEDBY_SIZE = 100;

        // SELECT Statement
        internal static string BASE_QUERY = 
            "SELECT [GW_SuppItem].[SeqNum],[GW_SuppItem].[RevelationStyleNumber],[GW_SuppItem].[SizeID],[GW_SuppItem].[ColorID],[GW_SuppItem].[SupplementaryProductID],[GW_SuppItem].[SupplementarySizeID],[GW_SuppItem].[SupplementaryColorID],[GW_SuppItem].[InsertedBy],[GW_SuppItem].[InsertedDateTime],[GW_SuppItem].[LastChangedBy],[GW_SuppItem].[LastChangedDateTime] " +
            "FROM [dbo].[GW_SuppItem] WITH(NOLOCK) ";

        // --[ Instance Variables ] --------------------------------------------------------------------
        // Primary Key
        private int _seqNum;

        // Non Primary Key
        private string _revelationStyleNumber;
        /// <summary>
        /// Shadow copies of the properties, holding the values last loaded or saved. Save compares
        /// each property with its field to detect edits, and ResetFromCached copies the fields back
        /// into the properties.
        /// </summary>
        private string _sizeID;
        private string _colorID;
        private string _supplementaryProductID;
        private string _supplementarySizeID;
        private string _supplementaryColorID;
        private string _insertedBy;
        private DateTime? _insertedDateTime;
        private string _lastChangedBy;
        private DateTime? _lastChangedDateTime;

        // --[ Constructor(s) / Factory Methods ] ---------------------------------------------------------
        /// <summary>
        /// Default Constructor
        /// </summary>
        public GW_SuppItem() : base() { 
            // Setting each property and its field to the same default means a new instance starts
            // with no pending changes, and SeqNum 0 makes ExistsInDatabase false, so the first
            // Save inserts.
            SeqNum = _seqNum = 0;
            RevelationStyleNumber = _revelationStyleNumber = "";
            SizeID = _sizeID = "";
            ColorID = _colorID = "";
            SupplementaryProductID = _supplementaryProductID = "";
            SupplementarySizeID = _supplementarySizeID = "";
            SupplementaryColorID = _supplementaryColorID = "";
            InsertedBy = _insertedBy = "";
            InsertedDateTime = _insertedDateTime = null;
            LastChangedBy = _lastChangedBy = "";
            LastChangedDateTime = _lastChangedDateTime = null;

            // The default constructor is the only caller that passes true here; the copy, reader
            // and Merge paths all pass false.
            AddOnInit(true);
        }

        /// <summary>
        /// Copy constructor. Will copy all values but creates new instance.
        /// </summary>
        public GW_SuppItem(GW_SuppItem gw_suppitem, bool clearPrimaryKey = true) : this() {
            // With a null source, the instance keeps the defaults from this(), and only the
            // default constructor's AddOnInit(true) call runs.
            if (gw_suppitem != null) {
                // With the default clearPrimaryKey of true, the copy keeps SeqNum 0, so saving it
                // inserts a new row instead of updating the source's row.
                if (!clearPrimaryKey) {
                    SeqNum = _seqNum = gw_suppitem.SeqNum;
                }
 
                // The source's current property values, including any it has not saved, become
                // this copy's cached baseline, so the copy starts with no pending changes.
                RevelationStyleNumber = _revelationStyleNumber = gw_suppitem.RevelationStyleNumber;
                SizeID = _sizeID = gw_suppitem.SizeID;
                ColorID = _colorID = gw_suppitem.ColorID;
                SupplementaryProductID = _supplementaryProductID = gw_suppitem.SupplementaryProductID;
                SupplementarySizeID = _supplementarySizeID = gw_suppitem.SupplementarySizeID;
                SupplementaryColorID = _supplementaryColorID = gw_suppitem.SupplementaryColorID;
                InsertedBy = _insertedBy = gw_suppitem.InsertedBy;
                InsertedDateTime = _insertedDateTime = gw_suppitem.InsertedDateTime;
                LastChangedBy = _lastChangedBy = gw_suppitem.LastChangedBy;
                LastChangedDateTime = _lastChangedDateTime = gw_suppitem.LastChangedDateTime;

                AddOnInit(false);
            }
        }

        /// <summary>
        /// Constructor - initializes from database
        /// </summary>
        internal GW_SuppItem(SqlDataReader rs) : this() {
            // this() has already set the defaults; Init then overwrites them from the reader's
            // current row, so the caller must have called Read() and received true.
            Init(rs);

            AddOnInit(false);
        }

        /// <summary>
        /// Initialize Instance Variables
        /// </summary>
        private void Init(SqlDataReader rs) {
            // GetString throws on a database NULL, so columns 1 to 7 and 9 must hold non-null
            // values for a row to load. The dates at 8 and 10 go through SqlHelper.GetNullableDate
            // instead.
            SeqNum = _seqNum = rs.GetInt32(0);
            RevelationStyleNumber = _revelationStyleNumber = Utilities.EvalStringIgnoreTab(rs.GetString(1));
            SizeID = _sizeID = Utilities.EvalStringIgnoreTab(rs.GetString(2));
            ColorID = _colorID = Utilities.EvalStringIgnoreTab(rs.GetString(3));
            SupplementaryProductID = _supplementaryProductID = Utilities.EvalStringIgnoreTab(rs.GetString(4));
            SupplementarySizeID = _supplementarySizeID = Utilities.EvalStringIgnoreTab(rs.GetString(5));
            SupplementaryColorID = _supplementaryColorID = Utilities.EvalStringIgnoreTab(rs.GetString(6));
            InsertedBy = _insertedBy = Utilities.EvalStringIgnoreTab(rs.GetString(7));
            InsertedDateTime = _insertedDateTime = SqlHelper.GetNullableDate(rs, 8);
            LastChangedBy = _lastChangedBy = Utilities.EvalStringIgnoreTab(rs.GetString(9));
            LastChangedDateTime = _lastChangedDateTime = SqlHelper.GetNullableDate(rs, 10);
        }

        /// <summary>
        /// Merges changes made to the supplied instance into this one.
        /// </summary>
        public void Merge(GW_SuppItem gw_suppitem) {
            // Only the properties are set, not the shadow fields, so merged values become pending
            // edits that the next Save writes. SeqNum is not merged, and a merged
            // LastChangedDateTime changes the timestamp that Save's WHERE clause matches.
            if (gw_suppitem != null) {                
                RevelationStyleNumber = gw_suppitem.RevelationStyleNumber;
                SizeID = gw_suppitem.SizeID;
                ColorID = gw_suppitem.ColorID;
                SupplementaryProductID = gw_suppitem.SupplementaryProductID;
                SupplementarySizeID = gw_suppitem.SupplementarySizeID;
                SupplementaryColorID = gw_suppitem.SupplementaryColorID;
                InsertedBy = gw_suppitem.InsertedBy;
                InsertedDateTime = gw_suppitem.InsertedDateTime;
                LastChangedBy = gw_suppitem.LastChangedBy;
                LastChangedDateTime = gw_suppitem.LastChangedDateTime;
            }

            // This runs even when the argument is null and nothing was merged.
            AddOnInit(false);
        }

        // --[ Properties ] -------------------------------------------------------------------------
        public int SeqNum { get; internal set; }
        public string RevelationStyleNumber { get; set; }
        public string SizeID { get; set; }
        public string ColorID { get; set; }
        public string SupplementaryProductID { get; set; }
        public string SupplementarySizeID { get; set; }
        public string SupplementaryColorID { get; set; }
        /// <summary>
        /// Save never writes these audit columns. After a successful save, Refresh loads their
        /// values from the database.
        /// </summary>
        public string InsertedBy { get; internal set; }
        public DateTime? InsertedDateTime { get; internal set; }
        public string LastChangedBy { get; internal set; }
        public DateTime? LastChangedDateTime { get; internal set; }



        // --[ Abstract Method Impl. ] --------------------------------------------------------------
        public override bool ExistsInDatabase {
            // Zero means not yet inserted. Save assigns the identity after an insert, and a
            // successful Delete resets it to zero.
            get { return SeqNum != 0; }
        }

        public override bool IsInsert {
            get { return !ExistsInDatabase; }
        }

        public override string DefaultFriendlyIdentity {
            get { 
                return SeqNum.ToString();
            } 
        }

        public override string DefaultFriendlyName {
            get { return TABLE; }
        }

        /// <summary>
        /// Picks the update or insert path from ExistsInDatabase. Each path runs PreSave, then
        /// optional validation, then the SQL and PostSave only if no error has been recorded. Every
        /// exception is logged and added to the returned list rather than thrown.
        /// </summary>
        public override OperationResponseList Save(bool skipValidation = false) {
            OperationResponseList orl = null;
            IDataValidator validator = null;

            try {
                using (SqlCommand cmd = DbLogon.SqlCommand) {
                    if (ExistsInDatabase) {
                        // -------------------------------------------------------
                        // Perform Update
                        // -------------------------------------------------------
                        orl = new OperationResponseList(ModelOperation.Update, skipValidation, this);
                        // PreSave runs before validation, so any values it adjusts are the ones
                        // that get validated and written.
                        PreSave(orl, skipValidation);

                        // Data Validation
                        if (!skipValidation) {
                            validator = GetDataValidator();
                            orl.Validation = validator.Validate(ModelOperation.Update);
                        }

                        // A failed validation or an error from PreSave skips both the SQL and
                        // PostSave, and the list returns carrying the errors.
                        if (!orl.IsError) {
                            // firstParam decides whether a comma comes before the next SET clause;
                            // changeDetected decides later whether the statement is sent at all.
                            bool firstParam = true;
                            bool changeDetected = false;

                            cmd.CommandText = "UPDATE [dbo].[GW_SuppItem] SET ";

                            // Each clause is added only when the property differs from the value
                            // last loaded. For example, a row loaded with SizeID "M" and then set
                            // to "L" adds only "[SizeID]=@SizeID" to the SET list.
                            if (RevelationStyleNumber != _revelationStyleNumber) {
                                cmd.CommandText += (firstParam ? "" : ",") + "[RevelationStyleNumber]=@RevelationStyleNumber";
                                SqlHelper.AddWithValue(cmd, "@RevelationStyleNumber", SqlDbType.VarChar, REVELATIONSTYLENUMBER_SIZE, EvalSqlString(false, true, RevelationStyleNumber));
                                changeDetected = true;
                                firstParam = false;
                            }

                            if (SizeID != _sizeID) {
                                cmd.CommandText += (firstParam ? "" : ",") + "[SizeID]=@SizeID";
                                SqlHelper.AddWithValue(cmd, "@SizeID", SqlDbType.VarChar, SIZEID_SIZE, EvalSqlString(false, true, SizeID));
                                changeDetected = true;
                                firstParam = false;
                            }

                            if (ColorID != _colorID) {
                                cmd.CommandText += (firstParam ? "" : ",") + "[ColorID]=@ColorID";
                                SqlHelper.AddWithValue(cmd, "@ColorID", SqlDbType.VarChar, COLORID_SIZE, EvalSqlString(false, true, ColorID));
                                changeDetected = true;
                                firstParam = false;
                            }

                            if (SupplementaryProductID != _supplementaryProductID) {
                                cmd.CommandText += (firstParam ? "" : ",") + "[SupplementaryProductID]=@SupplementaryProductID";
                                SqlHelper.AddWithValue(cmd, "@SupplementaryProductID", SqlDbType.VarChar, SUPPLEMENTARYPRODUCTID_SIZE, EvalSqlString(false, true, SupplementaryProductID));
                                changeDetected = true;
                                firstParam = false;
                            }

                            if (SupplementarySizeID != _supplementarySizeID) {
                                cmd.CommandText += (firstParam ? "" : ",") + "[SupplementarySizeID]=@SupplementarySizeID";
                                SqlHelper.AddWithValue(cmd, "@SupplementarySizeID", SqlDbType.VarChar, SUPPLEMENTARYSIZEID_SIZE, EvalSqlString(false, true, SupplementarySizeID));
                                changeDetected = true;
                                firstParam = false;
                            }

                            if (SupplementaryColorID != _supplementaryColorID) {
                                cmd.CommandText += (firstParam ? "" : ",") + "[SupplementaryColorID]=@SupplementaryColorID";
                                SqlHelper.AddWithValue(cmd, "@SupplementaryColorID", SqlDbType.VarChar, SUPPLEMENTARYCOLORID_SIZE, EvalSqlString(false, true, SupplementaryColorID));
                                changeDetected = true;
                                firstParam = false;
                            }

                            // The WHERE clause is appended even when nothing changed; the
                            // statement is simply not executed in that case.
                            cmd.CommandText += " WHERE [SeqNum]=@SeqNum ";
                            SqlHelper.AddWithValue(cmd, "@SeqNum", SeqNum);
                            // The timestamp comes from the property, not the shadow field, and
                            // must equal the row's current value, so a row changed elsewhere since
                            // loading matches nothing. IS NULL is needed because "= NULL" never
                            // matches in SQL.
                            if (!LastChangedDateTime.HasValue) {
                                cmd.CommandText += "AND [LastChangedDateTime] IS NULL";
                            } else {
                                cmd.CommandText += "AND [LastChangedDateTime]=@LastChangedDateTime";
                                SqlHelper.AddWithValue(cmd, "@LastChangedDateTime", LastChangedDateTime.Value);
                            }

                            // If nothing changed, no SQL is sent and Refresh is skipped, but
                            // PostSave below still runs.
                            if (changeDetected) {
                                // The expected count of 1 matches the single row that SeqNum
                                // together with the timestamp can select.
                                var response = SqlHelper.ExecuteUpdateWithErrorReporting(cmd, 1);
                                orl.AddResult("Save", response);

                                // Refresh Cached Values
                                if (!response.IsError) {
                                    // Reloading sets both the properties and the shadow fields
                                    // from the row, so the saved values become the new baseline
                                    // and the audit columns show the database's values. Refresh's
                                    // boolean result is ignored.
                                    Refresh();                                    
                                }
                            }

                            PostSave(orl, skipValidation);
                        }

                    } else {
                        // -------------------------------------------------------
                        // Perform Insert
                        // -------------------------------------------------------
                        orl = new OperationResponseList(ModelOperation.Insert, skipValidation, this);
                        PreSave(orl, skipValidation);

                        // Data Validation
                        if (!skipValidation) {
                            validator = GetDataValidator();
                            orl.Validation = validator.Validate(ModelOperation.Insert);
                        }

                        if (!orl.IsError) {
                            // Only the six data columns are inserted. SeqNum and the audit columns
                            // are not supplied here, and the new key comes back through
                            // response.Identity.
                            cmd.CommandText = "INSERT INTO [dbo].[GW_SuppItem] ([RevelationStyleNumber],[SizeID],[ColorID],[SupplementaryProductID],[SupplementarySizeID],[SupplementaryColorID]) " +
                                              "VALUES (@RevelationStyleNumber,@SizeID,@ColorID,@SupplementaryProductID,@SupplementarySizeID,@SupplementaryColorID)";

                            // Declare Parameters
                            SqlHelper.AddWithValue(cmd, "@RevelationStyleNumber", SqlDbType.VarChar, REVELATIONSTYLENUMBER_SIZE, EvalSqlString(false, true, RevelationStyleNumber));
                            SqlHelper.AddWithValue(cmd, "@SizeID", SqlDbType.VarChar, SIZEID_SIZE, EvalSqlString(false, true, SizeID));
                            SqlHelper.AddWithValue(cmd, "@ColorID", SqlDbType.VarChar, COLORID_SIZE, EvalSqlString(false, true, ColorID));
                            SqlHelper.AddWithValue(cmd, "@SupplementaryProductID", SqlDbType.VarChar, SUPPLEMENTARYPRODUCTID_SIZE, EvalSqlString(false, true, SupplementaryProductID));
                            SqlHelper.AddWithValue(cmd, "@SupplementarySizeID", SqlDbType.VarChar, SUPPLEMENTARYSIZEID_SIZE, EvalSqlString(false, true, SupplementarySizeID));
                            SqlHelper.AddWithValue(cmd, "@SupplementaryColorID", SqlDbType.VarChar, SUPPLEMENTARYCOLORID_SIZE, EvalSqlString(false, true, SupplementaryColorID));

                            var response = SqlHelper.ExecuteInsertWithIdentityWithErrorReporting(cmd);
                            orl.AddResult("Save", response);

                            // Refresh Cached Values
                            if (!response.IsError) {
                                // SeqNum must be set before Refresh, because Refresh selects the
                                // row by SeqNum. Setting it also makes later Saves take the update
                                // path.
                                SeqNum = response.Identity;
                                Refresh();                                
                            }

                            PostSave(orl, skipValidation);
                        }
                    }
                }
            } catch (Exception e) {
                // orl is still null if the exception happened before either path created it, for
                // example while getting the command. A list is built here so the caller always
                // gets a non-null result.
                LOG.Error(e);
                if (orl == null) {
                    orl = new OperationResponseList(ExistsInDatabase ? ModelOperation.Update : ModelOperation.Insert, skipValidation, this);
                }
                orl.AddResult("Save", e);
            }
            return orl;
        }

        /// <summary>
        /// Returns true only when a row with the current SeqNum was read. If no row matches or an
        /// error is logged, the instance keeps its values and the method returns false.
        /// </summary>
        public override bool Refresh() {
            bool refreshed = false;

            try {
                using (SqlCommand cmd = DbLogon.SqlCommand) {
                    cmd.CommandText = BASE_QUERY + 
                                      "WHERE [SeqNum]=@SeqNum";
                    SqlHelper.AddWithValue(cmd, "@SeqNum", SeqNum);

                    using (SqlDataReader rs = cmd.ExecuteReader()) {
                        // Init overwrites both the properties and the shadow fields, so any
                        // unsaved edits are discarded.
                        if (rs.Read()) {
                            Init(rs);
                            refreshed = true;
                        }

                    }
                }
            } catch (Exception e) {
                LOG.Error(e);
                refreshed = false;
            }

            return refreshed;
        }

        /// <summary>
        /// Returns GW_SuppItem instance of specified id. If not found, returns null
        /// </summary>
        public static GW_SuppItem Get(int SeqNum) {
            // Null is returned both when no row matches and when an error is logged, so callers
            // cannot tell the two apart.
            GW_SuppItem foundModel = null;

            try {
                using (SqlCommand cmd = DbLogon.SqlCommand) {
                    cmd.CommandText = BASE_QUERY +
                                      "WHERE [SeqNum]=@SeqNum";
                    SqlHelper.AddWithValue(cmd, "@SeqNum", SeqNum);

                    using (SqlDataReader rs = cmd.ExecuteReader()) {
                        if (rs.Read()) {
                            foundModel = new GW_SuppItem(rs);
                        }
                    }
                }

            } catch (Exception e) {
                LOG.Error(e);
                foundModel = null;
            }

            return foundModel;
        }

        /// <summary> Returns matches for specified list </summary>
        public static List<GW_SuppItem> Get(List<int> SeqNum) {
            // SqlHelper.AddSqlInClause completes the WHERE with a condition on SeqNum over the
            // given values. There is no ORDER BY, so the results need not follow the input order.
            List<GW_SuppItem> foundModels = new List<GW_SuppItem>();
            try {
                using (SqlCommand cmd = DbLogon.SqlCommand) {
                    cmd.CommandText = BASE_QUERY +
                                       "WHERE ";
                    SqlHelper.AddSqlInClause(cmd, "@Param", "[SeqNum]", SeqNum, false, false);
                    using (SqlDataReader rs = cmd.ExecuteReader()) {
                        while (rs.Read()) {
                            foundModels.Add(new GW_SuppItem(rs));
                        }
                    }
                }
            }
            catch (Exception e) {
                LOG.Error(e);
                // On any error, any rows already read are discarded and an empty list is returned.
                foundModels = new List<GW_SuppItem>();
            }
            return foundModels;
        }

        /// <summary>
        /// Resets all values back to what was cached, aka reset dirty values.
        /// </summary>
        public void ResetFromCached() {
            // Copies every shadow field back into its property, SeqNum included, undoing all edits
            // made since the last load, save or construction.
            SeqNum = _seqNum;
            RevelationStyleNumber = _revelationStyleNumber;
            SizeID = _sizeID;
            ColorID = _colorID;
            SupplementaryProductID = _supplementaryProductID;
            SupplementarySizeID = _supplementarySizeID;
            SupplementaryColorID = _supplementaryColorID;
            InsertedBy = _insertedBy;
            InsertedDateTime = _insertedDateTime;
            LastChangedBy = _lastChangedBy;
            LastChangedDateTime = _lastChangedDateTime;
        }

        /// <summary>
        /// Validation runs, then the row is deleted by SeqNum alone, with no timestamp check,
        /// unlike Save. No PreDelete hook is called.
        /// </summary>
        public override OperationResponseList Delete(bool skipValidation = false) {
            // The list is created before the try block, so the catch can always add the exception
            // to it.
            OperationResponseList orl = new OperationResponseList(ModelOperation.Delete, skipValidation, this);
            IDataValidator validator = null;

            try {
                using (SqlCommand cmd = DbLogon.SqlCommand) {
                    // Data Validation
                    if (!skipValidation) {
                        validator = GetDataValidator();
                        orl.Validation = validator.Validate(ModelOperation.Delete);
                    }

                    if (!orl.IsError) {
                        cmd.CommandText = "DELETE FROM [dbo].[GW_SuppItem] WHERE [SeqNum]=@SeqNum";
                        SqlHelper.AddWithValue(cmd, "@SeqNum", SeqNum);

                        var response = SqlHelper.ExecuteDeleteWithErrorReporting(cmd);
                        orl.AddResult("Delete", response);

                        // PostDelete runs after the result is recorded, whether the delete
                        // reported an error or not.
                        PostDelete(orl);

                        // Set to Deleted Values
                        if (!response.IsError) {
                            // After a successful delete, only the key and audit values are
                            // cleared. The six data columns stay in both the properties and the
                            // fields, so a later Save would insert them as a new row.
                            SeqNum = _seqNum = 0;
                            InsertedBy = _insertedBy = "";
                            InsertedDateTime = _insertedDateTime = null;
                            LastChangedBy = _lastChangedBy = "";
                            LastChangedDateTime = _lastChangedDateTime = null;

                        }

                    }
                }
            }
            catch (Exception e) {
                LOG.Error(e);
                orl.AddResult("Delete", e);
            }
            return orl;
        }

        public override string ToString() {
            // Always returns the table name, whatever the instance's values.
            return "GW_SuppItem";
        }

        public override bool Equals(object obj) {
            // Equality rests only on SeqNum, so any two instances not yet inserted (SeqNum 0) are
            // equal. The hash follows SeqNum, so it changes when Save inserts the row or Delete
            // resets it.
            return ((obj != null) && (obj is GW_SuppItem) && ((GW_SuppItem)obj).SeqNum == SeqNum);
        }
        public override int GetHashCode() {
            return SeqNum.GetHashCode();
        }
    }
}
