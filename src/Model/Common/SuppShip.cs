/*
 * Maps one row of the SuppShip table, a ship-to address belonging to a supplier, to an editable
 * object and writes it back. Each persisted value is held twice: the public property carries the
 * current edit, and a private backing field keeps the value last loaded from or saved to the
 * database. Save compares the two sets to build an UPDATE of only the changed columns, or runs an
 * INSERT when SeqNum is still zero. After any successful write, Refresh rereads the row so that
 * both sets match the stored row again. Static List and Get methods read rows through the shared
 * BASE_QUERY column list, whose order the reader-based Init relies on.
 */
using NLog;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Text;
using Zenlavo.Database;
using Zenlavo.Utility;
using Zenlavo.Model.Validation;
using Zenlavo.Model.Validation.Common;

namespace Zenlavo.Model.Common
{
    public class SuppShip : AbstractModel
    {
        /// <summary>
        /// Used by Save, Refresh, Get and Delete to record exceptions they catch instead of
        /// throwing.
        /// </summary>
        private static readonly Logger LOG = LogManager.GetLogger(typeof(SuppShip).FullName);
        /// <summary>
        /// Used as the table qualifier in List's WHERE clause and returned as the friendly name and
        /// ToString text.
        /// </summary>
        public static readonly string TABLE = "SuppShip";
    	public static readonly string CN_SeqNum = "SeqNum";
        public static readonly string CN_SuppSeqNum = "SuppSeqNum";
    	public static readonly string CN_ShipTo = "ShipTo";
    	public static readonly string CN_Address1 = "Address1";
    	public static readonly string CN_Address2 = "Address2";
    	public static readonly string CN_City = "City";
    	public static readonly string CN_State = "State";
    	public static readonly string CN_Zip = "Zip";
    	public static readonly string CN_ShipVia = "ShipVia";
    	public static readonly string CN_InsertedBy = "InsertedBy";
    	public static readonly string CN_InsertedDateTime = "InsertedDateTime";
    	public static readonly string CN_LastChangedBy = "LastChangedBy";
    	public static readonly string CN_LastChangedDateTime = "LastChangedDateTime";
        /// <summary>
        /// These sizes are passed as the VarChar parameter lengths in Save for the matching
        /// columns.
        /// </summary>
        public static readonly int SHIPTO_SIZE = 30;
        public static readonly int ADDRESS1_SIZE = 30;
        public static readonly int ADDRESS2_SIZE = 30;
        public static readonly int CITY_SIZE = 20;
        public static readonly int STATE_SIZE = 5;
        public static readonly int ZIP_SIZE = 10;
        public static readonly int SHIPVIA_SIZE = 20;
        public static readonly int INSERTEDBY_SIZE = 100;
        public static readonly int LASTCHANGEDBY_SIZE = 100;

        #region Backing Fields
        /// <summary>
        /// Backing fields hold the last loaded or saved values; Save's update path compares each
        /// property against its field to decide which columns go into the SET clause, and
        /// ResetFromCached copies them back into the properties.
        /// </summary>
        private int _seqNum;
    	private int _suppSeqNum;
    	private string _shipTo;
    	private string _address1;
    	private string _address2;
    	private string _city;
    	private string _state;
    	private string _zip;
    	private string _shipVia;
    	private string _insertedBy;
    	private DateTime? _insertedDateTime;
    	private string _lastChangedBy;
    	private DateTime? _lastChangedDateTime;
        #endregion

        #region Non-Persisted Properties
        public override IDataValidator GetDataValidator()
        {
            return new SuppShipValidator(this);
        }

        /// <summary>
        /// Not part of BASE_QUERY, Init or either Save statement, so its value is never read from
        /// or written to the table.
        /// </summary>
        public bool DeleteSupplierShipTo { get; set; }
        /// <summary>
        /// Return all SuppShips for given Supplier seq num
        /// </summary>
        /// <param name="SupplierSeqNum"></param>
        /// <returns></returns>
        public static List<SuppShip> List(int SupplierSeqNum)
        {
            // Unlike the Get overloads, this method does not log or swallow errors; the catch
            // rethrows them unchanged, so callers see the exception. No matching rows gives an
            // empty list.
            List<SuppShip> rslist = new List<SuppShip>();
            try
            {
                using (SqlCommand cmd = DbLogon.SqlCommand)
                {
                    // The leading space before Where is needed because the name comes right after
                    // BASE_QUERY; for supplier 42 the filter becomes [SuppShip].[SuppSeqNum] = @P1
                    // with @P1 bound to 42.
                    cmd.CommandText = BASE_QUERY
                        + " Where "
                        + $"[{TABLE}].[{CN_SuppSeqNum}] = @P1";
                    SqlHelper.AddWithValue(cmd, "@P1", SupplierSeqNum);
                    using (SqlDataReader rs = cmd.ExecuteReader())
                    {
                        while (rs.Read())
                        {
                            rslist.Add(new SuppShip(rs));
                        }
                    }
                }
            }
            catch (Exception)
            {
                throw;
            }
            return rslist;
        }

        #endregion

        #region Constructors
        public SuppShip()
        {
            // Each value is written both to the property and to the backing field, so a new
            // instance has no pending changes, and SeqNum 0 makes ExistsInDatabase false so the
            // first Save inserts.
            _seqNum = SeqNum = 0;
            _suppSeqNum = SuppSeqNum = 0;
            _shipTo = ShipTo = "";
            _address1 = Address1 = "";
            _address2 = Address2 = "";
            _city = City = "";
            _state = State = "";
            _zip = Zip = "";
            _shipVia = ShipVia = "";
            _insertedBy = InsertedBy = "";
            _insertedDateTime = InsertedDateTime = null;
            _lastChangedBy = LastChangedBy = "";
            _lastChangedDateTime = LastChangedDateTime = null;
            AddOnInit(true);
        }

        /// <summary>
        /// With the default clearPrimaryKey of true, SeqNum stays 0 from the parameterless
        /// constructor, so saving the copy inserts a new row rather than updating the source row.
        /// The audit values are copied as well.
        /// </summary>
        public SuppShip(SuppShip suppship, bool clearPrimaryKey = true)
            : this()
        {
            // When suppship is null, the result is the same as the parameterless constructor,
            // whose AddOnInit(true) is the only AddOnInit call. For a non-null source,
            // AddOnInit(false) follows that earlier call.
            if (suppship != null)
            {
                if (!clearPrimaryKey)
                {
                    _seqNum = SeqNum = suppship.SeqNum; 
                }
                _suppSeqNum = SuppSeqNum = suppship.SuppSeqNum;
                _shipTo = ShipTo = suppship.ShipTo;
                _address1 = Address1 = suppship.Address1;
                _address2 = Address2 = suppship.Address2;
                _city = City = suppship.City;
                _state = State = suppship.State;
                _zip = Zip = suppship.Zip;
                _shipVia = ShipVia = suppship.ShipVia;
                _insertedBy = InsertedBy = suppship.InsertedBy;
                _insertedDateTime = InsertedDateTime = suppship.InsertedDateTime;
                _lastChangedBy = LastChangedBy = suppship.LastChangedBy;
                _lastChangedDateTime = LastChangedDateTime = suppship.LastChangedDateTime;
                AddOnInit(false); 
            }
        }

        /// <summary>
        /// Builds an instance from the current reader row; the reader must already be positioned by
        /// Read and its columns must be in BASE_QUERY order.
        /// </summary>
        internal SuppShip(SqlDataReader rs)
            : this()
        {
            Init(rs);
            AddOnInit(false);
        }
        
        /// <summary>
        /// The ordinals 0 to 12 match the column order of BASE_QUERY, so adding or reordering
        /// columns there requires the same change here. Both fields and properties are set, which
        /// clears any pending changes. The two DateTime columns go through GetNullableDate so they
        /// can come back as null.
        /// </summary>
        private void Init(SqlDataReader rs)
        {
            _seqNum = SeqNum = rs.GetInt32(0);
            _suppSeqNum = SuppSeqNum = rs.GetInt32(1);
            _shipTo = ShipTo = Utilities.EvalStringIgnoreTab(rs.GetString(2));
            _address1 = Address1 = Utilities.EvalStringIgnoreTab(rs.GetString(3));
            _address2 = Address2 = Utilities.EvalStringIgnoreTab(rs.GetString(4));
            _city = City = Utilities.EvalStringIgnoreTab(rs.GetString(5));
            _state = State = Utilities.EvalStringIgnoreTab(rs.GetString(6));
            _zip = Zip = Utilities.EvalStringIgnoreTab(rs.GetString(7));
            _shipVia = ShipVia = Utilities.EvalStringIgnoreTab(rs.GetString(8));
            _insertedBy = InsertedBy = Utilities.EvalStringIgnoreTab(rs.GetString(9));
            _insertedDateTime = InsertedDateTime = SqlHelper.GetNullableDate(rs, 10);
            _lastChangedBy = LastChangedBy = Utilities.EvalStringIgnoreTab(rs.GetString(11));
            _lastChangedDateTime = LastChangedDateTime = SqlHelper.GetNullableDate(rs, 12);
        }
        #endregion

        #region Methods
        /// <summary>
        /// Copies only the properties and not the backing fields, so the merged values appear as
        /// changes on the next Save and are written by its UPDATE. SeqNum is not copied, so the
        /// target row stays the same. The audit properties are copied but are not among the columns
        /// Save writes. AddOnInit(false) runs even when suppship is null.
        /// </summary>
        public void Merge(SuppShip suppship)
        {
            if (suppship != null)
            {
                SuppSeqNum = suppship.SuppSeqNum;
                ShipTo = suppship.ShipTo;
                Address1 = suppship.Address1;
                Address2 = suppship.Address2;
                City = suppship.City;
                State = suppship.State;
                Zip = suppship.Zip;
                ShipVia = suppship.ShipVia;
                InsertedBy = suppship.InsertedBy;
                InsertedDateTime = suppship.InsertedDateTime;
                LastChangedBy = suppship.LastChangedBy;
                LastChangedDateTime = suppship.LastChangedDateTime;
            }
            AddOnInit(false);
        }
        #endregion

        #region AbstractModel Properties / Methods

        /// <summary>
        /// SeqNum and the four audit properties have internal setters; outside callers receive them
        /// only from loads, inserts and Refresh.
        /// </summary>
        public int SeqNum { get; internal set; }
        public int SuppSeqNum { get; set; }
        public String ShipTo { get; set; }
        public String Address1 { get; set; }
        public String Address2 { get; set; }
        public String City { get; set; }
        public String State { get; set; }
        public String Zip { get; set; }
        public String ShipVia { get; set; }
        public String InsertedBy { get; internal set; }
        public DateTime? InsertedDateTime { get; internal set; }
        public String LastChangedBy { get; internal set; }
        public DateTime? LastChangedDateTime { get; internal set; }

        #region AbstractModel Method Overrides
        /// <summary>
        /// A SeqNum of zero is the marker for a row not yet stored; Save, Delete and the identity
        /// assignment on insert all depend on that rule.
        /// </summary>
        public override bool ExistsInDatabase
        {
            get 
            { 
                return SeqNum != 0;
            }
        }

        public override bool IsInsert
        {
            get
            {
                return !ExistsInDatabase;
            }
        }
        
        /// <summary>
        /// For an instance that has not been saved this returns "0".
        /// </summary>
        public override String DefaultFriendlyIdentity
        {
            get 
            {
                return SeqNum.ToString();
            }
        }

        public override String DefaultFriendlyName
        {
            get
            {
                return TABLE;
            }
        }

        /// <summary>
        /// Returns a response list in every case: validation errors, SQL errors and exceptions are
        /// recorded in it rather than thrown. PreSave runs before validation, and PostSave runs
        /// only when validation passed. When skipValidation is true, no validator is created.
        /// </summary>
        public override OperationResponseList Save(bool skipValidation = false)
        {
            OperationResponseList ormc = null;
            IDataValidator validator = null;
            try
            {
                using (SqlCommand cmd = DbLogon.SqlCommand)
                {
                    if (ExistsInDatabase)
                    {
                        ormc = new OperationResponseList(ModelOperation.Update, skipValidation, this);
                        PreSave(ormc, skipValidation);
                        if (!skipValidation)
                        {
                            validator = GetDataValidator();
                            ormc.Validation = validator.Validate(ModelOperation.Update);
                        }
                        if (!ormc.IsError)
                        {
                            // firstField controls the comma separator and changed records whether
                            // any SET item was added. For example, if only City and Zip differ
                            // from their fields, the text becomes UPDATE [dbo].[SuppShip] SET
                            // [City]=@City,[Zip]=@Zip followed by the WHERE clause.
                            bool firstField = true;
                            bool changed = false;
                            cmd.CommandText = "UPDATE [dbo].[SuppShip] SET ";
                            // Comparisons use string equality against the backing field, so
                            // changing a value from "" to null, or the reverse, also counts as a
                            // change and is written.
                            if (SuppSeqNum != _suppSeqNum)
                            {
                                cmd.CommandText += (!firstField ? "," : "") + "[SuppSeqNum]=@SuppSeqNum";
                                SqlHelper.AddWithValue(cmd, "@SuppSeqNum", SuppSeqNum);
                                changed = true;  firstField = false;
                            }
                            if (ShipTo != _shipTo)
                            {
                                cmd.CommandText += (!firstField ? "," : "") + "[ShipTo]=@ShipTo";
                                SqlHelper.AddWithValue(cmd, "@ShipTo", SqlDbType.VarChar, SHIPTO_SIZE, AbstractBaseModel.EvalSqlString(false, true, ShipTo));
                                changed = true;  firstField = false;
                            }
                            if (Address1 != _address1)
                            {
                                cmd.CommandText += (!firstField ? "," : "") + "[Address1]=@Address1";
                                SqlHelper.AddWithValue(cmd, "@Address1", SqlDbType.VarChar, ADDRESS1_SIZE, AbstractBaseModel.EvalSqlString(false, true, Address1));
                                changed = true;  firstField = false;
                            }
                            if (Address2 != _address2)
                            {
                                cmd.CommandText += (!firstField ? "," : "") + "[Address2]=@Address2";
                                SqlHelper.AddWithValue(cmd, "@Address2", SqlDbType.VarChar, ADDRESS2_SIZE, AbstractBaseModel.EvalSqlString(false, true, Address2));
                                changed = true;  firstField = false;
                            }
                            if (City != _city)
                            {
                                cmd.CommandText += (!firstField ? "," : "") + "[City]=@City";
                                SqlHelper.AddWithValue(cmd, "@City", SqlDbType.VarChar, CITY_SIZE, AbstractBaseModel.EvalSqlString(false, true, City));
                                changed = true;  firstField = false;
                            }
                            if (State != _state)
                            {
                                cmd.CommandText += (!firstField ? "," : "") + "[State]=@State";
                                SqlHelper.AddWithValue(cmd, "@State", SqlDbType.VarChar, STATE_SIZE, AbstractBaseModel.EvalSqlString(false, true, State));
                                changed = true;  firstField = false;
                            }
                            if (Zip != _zip)
                            {
                                cmd.CommandText += (!firstField ? "," : "") + "[Zip]=@Zip";
                                SqlHelper.AddWithValue(cmd, "@Zip", SqlDbType.VarChar, ZIP_SIZE, AbstractBaseModel.EvalSqlString(false, true, Zip));
                                changed = true;  firstField = false;
                            }
                            if (ShipVia != _shipVia)
                            {
                                cmd.CommandText += (!firstField ? "," : "") + "[ShipVia]=@ShipVia";
                                SqlHelper.AddWithValue(cmd, "@ShipVia", SqlDbType.VarChar, SHIPVIA_SIZE, AbstractBaseModel.EvalSqlString(false, true, ShipVia));
                                changed = true;  firstField = false;
                            }
                            
                            // The WHERE clause is appended even when nothing changed, but in that
                            // case the command is never executed.
                            cmd.CommandText += " WHERE [SeqNum]=@SeqNum ";
                            SqlHelper.AddWithValue(cmd, "@SeqNum", SeqNum);
                            // The row is matched on its LastChangedDateTime as well as SeqNum. If
                            // another writer has changed that column since this instance loaded
                            // it, the update matches no row. A null value must be tested with IS
                            // NULL, because = NULL never matches in SQL.
                            if (LastChangedDateTime.HasValue)
                            {
                                cmd.CommandText += "AND [LastChangedDateTime]=@LastChangedDateTime";
                                SqlHelper.AddWithValue(cmd, "@LastChangedDateTime", LastChangedDateTime.Value);
                            }
                            else
                            {
                                cmd.CommandText += "AND [LastChangedDateTime] IS NULL";
                            }
                            // When no property differs from its field, no statement runs and no
                            // Save result is added, but PostSave still runs.
                            if (changed)
                            {
                                SqlResponse response = SqlHelper.ExecuteUpdateWithErrorReporting(cmd, 1);
                                ormc.AddResult("Save", response);
                                if (!response.IsError)
                                {
                                    // Rereading the row resets the backing fields to the stored
                                    // values, so the same edits are not detected again. It also
                                    // picks up the stored LastChangedDateTime, which the next
                                    // update needs for its WHERE clause.
                                    Refresh();
                                }
                            }
                            PostSave(ormc, skipValidation);
                        }
                    }
                    else
                    {
                        ormc = new OperationResponseList(ModelOperation.Insert, skipValidation, this);
                        PreSave(ormc, skipValidation);
                        if (!skipValidation)
                        {
                            validator = GetDataValidator();
                            ormc.Validation = validator.Validate(ModelOperation.Insert);
                        }
                        if (!ormc.IsError)
                        {
                            // The audit columns are not supplied in the insert; their values reach
                            // this object only through the Refresh that follows.
                            cmd.CommandText = "INSERT INTO [dbo].[SuppShip] ([SuppSeqNum],[ShipTo],[Address1],[Address2],[City],[State],[Zip],[ShipVia]) VALUES (@SuppSeqNum,@ShipTo,@Address1,@Address2,@City,@State,@Zip,@ShipVia)";
                            SqlHelper.AddWithValue(cmd, "@SuppSeqNum", SuppSeqNum);
                            SqlHelper.AddWithValue(cmd, "@ShipTo", SqlDbType.VarChar, SHIPTO_SIZE, AbstractBaseModel.EvalSqlString(false, true, ShipTo));
                            SqlHelper.AddWithValue(cmd, "@Address1", SqlDbType.VarChar, ADDRESS1_SIZE, AbstractBaseModel.EvalSqlString(false, true, Address1));
                            SqlHelper.AddWithValue(cmd, "@Address2", SqlDbType.VarChar, ADDRESS2_SIZE, AbstractBaseModel.EvalSqlString(false, true, Address2));
                            SqlHelper.AddWithValue(cmd, "@City", SqlDbType.VarChar, CITY_SIZE, AbstractBaseModel.EvalSqlString(false, true, City));
                            SqlHelper.AddWithValue(cmd, "@State", SqlDbType.VarChar, STATE_SIZE, AbstractBaseModel.EvalSqlString(false, true, State));
                            SqlHelper.AddWithValue(cmd, "@Zip", SqlDbType.VarChar, ZIP_SIZE, AbstractBaseModel.EvalSqlString(false, true, Zip));
                            SqlHelper.AddWithValue(cmd, "@ShipVia", SqlDbType.VarChar, SHIPVIA_SIZE, AbstractBaseModel.EvalSqlString(false, true, ShipVia));
                            SqlResponse response = SqlHelper.ExecuteInsertWithIdentityWithErrorReporting(cmd);
                            ormc.AddResult("Save", response);
                            if (!response.IsError)
                            {
                                // The new identity must be assigned before Refresh, because
                                // Refresh looks the row up by SeqNum; afterwards ExistsInDatabase
                                // is true and later saves go through the update path.
                                SeqNum = response.Identity;
                                Refresh();
                            }
                            PostSave(ormc, skipValidation);
                        }
                    }
                }
            }
            catch (Exception ex)
            { 
                LOG.Error(ex);
                // ormc is still null only if the exception came before a response list was
                // created. ExistsInDatabase is checked again here, so the operation type reflects
                // SeqNum at the time of the failure.
                if (ormc == null) ormc = new OperationResponseList(ExistsInDatabase ? ModelOperation.Update : ModelOperation.Insert, skipValidation, this);
                ormc.AddResult("Save", ex);
            }
            return ormc;
        }

        /// <summary>
        /// Returns true only when a row with the current SeqNum was found and loaded. If there is
        /// no such row, or an error occurs, it returns false and the object's values stay as they
        /// were.
        /// </summary>
        public override bool Refresh()
        {
            bool response = false;
            try
            {
                using (SqlCommand cmd = DbLogon.SqlCommand)
                {
                    // BASE_QUERY ends with a space, so WHERE can be appended directly.
                    cmd.CommandText = BASE_QUERY + "WHERE [SeqNum]=@SeqNum";
                    SqlHelper.AddWithValue(cmd, "@SeqNum", SeqNum);
                    using (SqlDataReader rs = cmd.ExecuteReader())
                    {
                        if (rs.Read())
                        {
                            Init(rs);
                            response = true;
                        } 
                    }
                }
            }
            catch (Exception ex)
            {
                LOG.Error(ex);
                response = false;
            }
            return response;
        }

        /// <summary>
        /// Returns null both when no row has this SeqNum and when the query fails; the failure is
        /// logged.
        /// </summary>
        public static SuppShip Get(int SeqNum)
        {
            SuppShip entity = null;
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
                            entity = new SuppShip(rs);
                        } 
                    }
                }
            }
            catch (Exception ex)
            {
                LOG.Error(ex);
                entity = null;
            }
            return entity;
        }

        public static List<SuppShip> Get(List<int> SeqNum)
        {
            List<SuppShip> rslist = new List<SuppShip>();
            try
            {
                using (SqlCommand cmd = DbLogon.SqlCommand)
                {
                    cmd.CommandText = BASE_QUERY 
                        + "WHERE ";
                    SqlHelper.AddSqlInClause(cmd, "@Param", "[SeqNum]", SeqNum);
                    using (SqlDataReader rs = cmd.ExecuteReader())
                    {
                        while (rs.Read())
                        {
                            rslist.Add(new SuppShip(rs));
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LOG.Error(ex);
                rslist = new List<SuppShip>();
            }
            return rslist;
        }

        /// <summary>
        /// Throws away unsaved edits by copying the backing fields back into the properties. After
        /// this, Save's update finds no changes.
        /// </summary>
        public void ResetFromCached()
        {
            SeqNum = _seqNum;
            SuppSeqNum = _suppSeqNum;
            ShipTo = _shipTo;
            Address1 = _address1;
            Address2 = _address2;
            City = _city;
            State = _state;
            Zip = _zip;
            ShipVia = _shipVia;
            InsertedBy = _insertedBy;
            InsertedDateTime = _insertedDateTime;
            LastChangedBy = _lastChangedBy;
            LastChangedDateTime = _lastChangedDateTime;
        }

        /// <summary>
        /// PostDelete runs after the delete statement whether or not that statement reported an
        /// error. It does not run when validation fails.
        /// </summary>
        public override OperationResponseList Delete(bool skipValidation = false)
        {
            OperationResponseList ormc = new OperationResponseList(ModelOperation.Delete, skipValidation, this);
            IDataValidator validator = null;
            try
            {
                using (SqlCommand cmd = DbLogon.SqlCommand)
                {
                    if (!skipValidation)
                    {
                        validator = GetDataValidator();
                        ormc.Validation = validator.Validate(ModelOperation.Delete);
                    }
                    if (!ormc.IsError)
                    {
                        cmd.CommandText = "DELETE FROM [dbo].[SuppShip] WHERE [SeqNum]=@SeqNum";
                        SqlHelper.AddWithValue(cmd, "@SeqNum", SeqNum);
                        SqlResponse response = SqlHelper.ExecuteDeleteWithErrorReporting(cmd);
                        ormc.AddResult("Delete", response);
                        PostDelete(ormc);
                        if (!response.IsError)
                        {
                    		// On success, SeqNum is set to 0 and the audit values are cleared, so
                    		// ExistsInDatabase becomes false. The address properties and their
                    		// fields keep their values, so a later Save inserts them again as a
                    		// new row.
                    		SeqNum = _seqNum = 0;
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
                LOG.Error(ex);
                ormc.AddResult("Delete", ex);
            }
            return ormc;
        }

        /// <summary>
        /// The column order here defines the ordinals Init reads. WITH(NOLOCK) reads without taking
        /// shared locks, so a read can return rows from transactions that are not yet committed.
        /// </summary>
        internal static String BASE_QUERY = "SELECT [SuppShip].[SeqNum],[SuppShip].[SuppSeqNum],[SuppShip].[ShipTo],[SuppShip].[Address1],[SuppShip].[Address2],[SuppShip].[City],[SuppShip].[State],[SuppShip].[Zip],[SuppShip].[ShipVia],[SuppShip].[InsertedBy],[SuppShip].[InsertedDateTime],[SuppShip].[LastChangedBy],[SuppShip].[LastChangedDateTime] FROM [dbo].[SuppShip] WITH(NOLOCK) ";

        public override String ToString()
        {
            return TABLE;
        }

        /// <summary>
        /// Equality depends only on SeqNum, so any two instances that have not been saved (both 0)
        /// are equal, and a saved copy equals the original row whatever its other values.
        /// </summary>
        public override bool Equals(object obj)
        {
             return obj != null && obj is SuppShip && ((SuppShip)obj).SeqNum == SeqNum;
        }

        /// <summary>
        /// Matches Equals by hashing only SeqNum; inserting an instance changes SeqNum from 0 to
        /// the new identity, and with it this hash.
        /// </summary>
        public override int GetHashCode()
        {
            return SeqNum.GetHashCode();
        }
        #endregion 
        #endregion
    }
}
