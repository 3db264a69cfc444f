/*
 * Maps rows of the ZENLAVOItemLocation table to objects, and saves, reloads, fetches and deletes
 * them. Each column value is kept twice: in a public property the caller edits, and in a private
 * field that holds the value as last loaded or saved. Save compares the two so that an UPDATE
 * writes only the columns that changed, and it guards the row with the LastChangedDateTime value.
 * After any successful write, Refresh reads the row back through Init, which sets both copies
 * again. A SEQNUM of 0 marks an object with no row yet, and Save then inserts instead of updating.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;

using NLog;
using Zenlavo.Database;
using Zenlavo.Utility;
using Zenlavo.Model.Validation;

namespace Zenlavo.Model.Common
{
	/// <summary>
    /// The Model Object for ZENLAVOItemLocation
    /// </summary>
	public partial class ZENLAVOItemLocation : AbstractModel
	{
        /// <summary>
        /// These underscore fields are the snapshot of the last loaded or saved values; Save
        /// compares each property against its field to find changed columns, and ResetFromCached
        /// copies them back into the properties.
        /// </summary>
        private int _sEQNUM;
        private int _rFMSBARCODE;
        private string _lOCATION;
        private int _aCTION;
        private int _sOURCE;
        private bool _pRIMARYLOCATION;
        private string _insertedBy;
        private DateTime? _insertedDateTime;
        private string _lastChangedBy;
        private DateTime? _lastChangedDateTime;

        /// <summary>
        /// Every catch block in this class writes the exception here before it turns the failure
        /// into a return value.
        /// </summary>
        private static readonly Logger LOG = LogManager.GetLogger(typeof(ZENLAVOItemLocation).FullName);

        public static readonly string TABLE = "ZENLAVOItemLocation";

        /// <summary>
        /// Column-name constants; they match the bracketed names written into BASE_QUERY and the
        /// INSERT and UPDATE text.
        /// </summary>
        public static readonly string CN_SEQNUM = "SEQNUM";
        public static readonly string CN_RFMSBARCODE = "RFMSBARCODE";
        public static readonly string CN_LOCATION = "LOCATION";
        public static readonly string CN_ACTION = "ACTION";
        public static readonly string CN_SOURCE = "SOURCE";
        public static readonly string CN_PRIMARYLOCATION = "PRIMARYLOCATION";
        
        public static readonly string CN_InsertedBy = "InsertedBy";
        public static readonly string CN_InsertedDateTime = "InsertedDateTime";
        public static readonly string CN_LastChangedBy = "LastChangedBy";
        public static readonly string CN_LastChangedDateTime = "LastChangedDateTime";
        

        /// <summary>
        /// The width of the LOCATION column, passed as the VarChar parameter size in both the
        /// INSERT and the UPDATE.
        /// </summary>
        public static readonly int LOCATION_SIZE = 12;

        public static readonly int INSERTEDBY_SIZE = 100;
        public static readonly int LASTCHANGEDBY_SIZE = 100;


		/// <summary>
		/// The column order here fixes the ordinals Init reads (0 SEQNUM through 9
		/// LastChangedDateTime), so the two must change together. WITH(NOLOCK) reads without taking
		/// shared locks. The trailing space lets callers append a WHERE clause directly.
		/// </summary>
		internal static string BASE_QUERY = "SELECT [ZENLAVOItemLocation].[SEQNUM],[ZENLAVOItemLocation].[RFMSBARCODE],[ZENLAVOItemLocation].[LOCATION],[ZENLAVOItemLocation].[ACTION],[ZENLAVOItemLocation].[SOURCE],[ZENLAVOItemLocation].[PRIMARYLOCATION],[ZENLAVOItemLocation].[InsertedBy],[ZENLAVOItemLocation].[InsertedDateTime],[ZENLAVOItemLocation].[LastChangedBy],[ZENLAVOItemLocation].[LastChangedDateTime] FROM [dbo].[ZENLAVOItemLocation] WITH(NOLOCK) ";

		/// <summary>
		/// Both the property and its cached field start at the same default, so a new object has no
		/// pending changes; SEQNUM 0 makes ExistsInDatabase false.
		/// </summary>
		public ZENLAVOItemLocation() : base ()
        {
			this.SEQNUM = this._sEQNUM = 0;
			this.RFMSBARCODE = this._rFMSBARCODE = 0;
			this.LOCATION = this._lOCATION = "";
			this.ACTION = this._aCTION = 0;
			this.SOURCE = this._sOURCE = 0;
			this.PRIMARYLOCATION = this._pRIMARYLOCATION = false;
			this.InsertedBy = this._insertedBy = "";
			this.InsertedDateTime = this._insertedDateTime = null;
			this.LastChangedBy = this._lastChangedBy = "";
			this.LastChangedDateTime = this._lastChangedDateTime = null;
			AddOnInit(true);
        }
		
		/// <summary>
		/// Copy Constructor
		/// </summary>
		/// <param name="rfmsitemlocation">An existent instance of this Model to copy values from</param>
		public ZENLAVOItemLocation(ZENLAVOItemLocation rfmsitemlocation, bool clearPrimaryKey = true)
			: this()
        {
            if (rfmsitemlocation != null)
            {
                if (!clearPrimaryKey) this.SEQNUM = this._sEQNUM = rfmsitemlocation.SEQNUM;
                this.RFMSBARCODE = this._rFMSBARCODE = rfmsitemlocation.RFMSBARCODE;
                this.LOCATION = this._lOCATION = rfmsitemlocation.LOCATION;
                this.ACTION = this._aCTION = rfmsitemlocation.ACTION;
                this.SOURCE = this._sOURCE = rfmsitemlocation.SOURCE;
                this.PRIMARYLOCATION = this._pRIMARYLOCATION = rfmsitemlocation.PRIMARYLOCATION;

                this.InsertedBy = this._insertedBy = rfmsitemlocation.InsertedBy;
                this.InsertedDateTime = this._insertedDateTime = rfmsitemlocation.InsertedDateTime;
                this.LastChangedBy = this._lastChangedBy = rfmsitemlocation.LastChangedBy;
                this.LastChangedDateTime = this._lastChangedDateTime = rfmsitemlocation.LastChangedDateTime;
                AddOnInit(false);
            }
        }
		
		/// <summary>
		/// Builds an object from the reader's current row; the reader must already be positioned by
		/// Read and must return the BASE_QUERY column order.
		/// </summary>
		internal ZENLAVOItemLocation(SqlDataReader rs)
			: this()
        {
            Init(rs);
			AddOnInit(false);
        }

		/// <summary>
		/// Sets the property and the cached field together, so the object counts as unchanged right
		/// after a load or Refresh. PRIMARYLOCATION is read as a byte at ordinal 5 and converted to
		/// bool with false as the fallback. The two date columns go through GetNullableDate, while
		/// the three string columns are read with GetString.
		/// </summary>
		private void Init(SqlDataReader rs)
        {
			this.SEQNUM = this._sEQNUM = rs.GetInt32(0);
			this.RFMSBARCODE = this._rFMSBARCODE = rs.GetInt32(1);
			this.LOCATION = this._lOCATION = Zenlavo.Utility.Utilities.EvalStringIgnoreTab(rs.GetString(2));
			this.ACTION = this._aCTION = rs.GetInt32(3);
			this.SOURCE = this._sOURCE = rs.GetInt32(4);
			this.PRIMARYLOCATION = this._pRIMARYLOCATION = Zenlavo.Utility.Utilities.ConvertType<bool>(rs.GetByte(5), false);
			this.InsertedBy = this._insertedBy = Zenlavo.Utility.Utilities.EvalStringIgnoreTab(rs.GetString(6));
			this.InsertedDateTime = this._insertedDateTime = Zenlavo.Utility.SqlHelper.GetNullableDate(rs, 7);
			this.LastChangedBy = this._lastChangedBy = Zenlavo.Utility.Utilities.EvalStringIgnoreTab(rs.GetString(8));
			this.LastChangedDateTime = this._lastChangedDateTime = Zenlavo.Utility.SqlHelper.GetNullableDate(rs, 9);
        }
		
        /// <summary>
        /// Merges the specified rfmsitemlocation.
        /// </summary>
        /// <param name="rfmsitemlocation">The rfmsitemlocation.</param>
        public void Merge(ZENLAVOItemLocation rfmsitemlocation)
        {
            if (rfmsitemlocation != null)
            {
					this.RFMSBARCODE = rfmsitemlocation.RFMSBARCODE;
					this.LOCATION = rfmsitemlocation.LOCATION;
					this.ACTION = rfmsitemlocation.ACTION;
					this.SOURCE = rfmsitemlocation.SOURCE;
					this.PRIMARYLOCATION = rfmsitemlocation.PRIMARYLOCATION;

					this.InsertedBy = rfmsitemlocation.InsertedBy;
					this.InsertedDateTime = rfmsitemlocation.InsertedDateTime;
					this.LastChangedBy = rfmsitemlocation.LastChangedBy;
					this.LastChangedDateTime = rfmsitemlocation.LastChangedDateTime;
            }
            AddOnInit(false);
        }
        /// <summary>
        /// SEQNUM, InsertedBy, InsertedDateTime, LastChangedBy and LastChangedDateTime have
        /// internal setters; Save, Refresh, Delete and the constructors are what change them.
        /// </summary>
        public int SEQNUM { get; internal set; }
        public int RFMSBARCODE { get; set; }
        public string LOCATION { get; set; }
        public int ACTION { get; set; }
        public int SOURCE { get; set; }
        public bool PRIMARYLOCATION { get; set; }
        public string InsertedBy { get; internal set; }
        public DateTime? InsertedDateTime { get; internal set; }
        public string LastChangedBy { get; internal set; }
        public DateTime? LastChangedDateTime { get; internal set; }
		
		/// <summary>
		/// Example: a new object or a deleted one has SEQNUM 0, so this is false and Save takes the
		/// insert branch; after a successful insert, SEQNUM holds the identity and this becomes
		/// true.
		/// </summary>
		public override bool ExistsInDatabase
        {
            get
            {
                return SEQNUM != 0;
            }
        }
        public override bool IsInsert
        {
            get
            {
                return !ExistsInDatabase;
            }
        }
		public override string DefaultFriendlyIdentity
        {
            get
            {
				return SEQNUM.ToString();
            }
        }

		public override string DefaultFriendlyName
        {
            get
            {
                return TABLE;
            }
        }
		
		/// <summary>
		/// Validation runs inside Save, after PreSave, unless skipValidation is set; any error in r
		/// stops the SQL step. Failures are reported through the returned list and do not escape
		/// this method.
		/// </summary>
		public override OperationResponseList Save(bool skipValidation = false)
        {
            OperationResponseList r = null;
            IDataValidator v = null;
            try
            {
                using (SqlCommand cmd = DbLogon.SqlCommand)
                {
                    #region Update

                    if (ExistsInDatabase)
                    {

                        r = new OperationResponseList(ModelOperation.Update, skipValidation, this);

						PreSave(r, skipValidation);
                        #region Validate
                        if (!skipValidation)
                        {
                            v = GetDataValidator();
                            r.Validation = v.Validate(ModelOperation.Update);
                        }
                        #endregion
                        if (!r.IsError)
                        {
                            // first controls the comma between SET items, and needToUpdate records
                            // whether any column changed at all.
                            bool first = true;
                            bool needToUpdate = false;

                            // Example: if only LOCATION changed and LastChangedDateTime has a
                            // value, the text becomes "UPDATE [dbo].[ZENLAVOItemLocation] SET
                            // [LOCATION]=@LOCATION WHERE [SEQNUM]=@SEQNUM AND
                            // [LastChangedDateTime]=@LastChangedDateTime". The audit columns are
                            // never in the SET list; their new values come back only through
                            // Refresh.
                            cmd.CommandText = "UPDATE [dbo].[ZENLAVOItemLocation] SET ";
								if (this.RFMSBARCODE != _rFMSBARCODE)
								{
									cmd.CommandText += (first ? "" : ",") + "[RFMSBARCODE]=@RFMSBARCODE";
									SqlHelper.AddWithValue(cmd, "@RFMSBARCODE", this.RFMSBARCODE);
									needToUpdate = true;
									first = false;
								}
								if (this.LOCATION != _lOCATION)
								{
									cmd.CommandText += (first ? "" : ",") + "[LOCATION]=@LOCATION";
									SqlHelper.AddWithValue(cmd, "@LOCATION", System.Data.SqlDbType.VarChar, ZENLAVOItemLocation.LOCATION_SIZE, AbstractBaseModel.EvalSqlString(false,true, this.LOCATION));
									needToUpdate = true;
									first = false;
								}
								if (this.ACTION != _aCTION)
								{
									cmd.CommandText += (first ? "" : ",") + "[ACTION]=@ACTION";
									SqlHelper.AddWithValue(cmd, "@ACTION", this.ACTION);
									needToUpdate = true;
									first = false;
								}
								if (this.SOURCE != _sOURCE)
								{
									cmd.CommandText += (first ? "" : ",") + "[SOURCE]=@SOURCE";
									SqlHelper.AddWithValue(cmd, "@SOURCE", this.SOURCE);
									needToUpdate = true;
									first = false;
								}
								if (this.PRIMARYLOCATION != _pRIMARYLOCATION)
								{
									cmd.CommandText += (first ? "" : ",") + "[PRIMARYLOCATION]=@PRIMARYLOCATION";
									SqlHelper.AddWithValue(cmd, "@PRIMARYLOCATION", this.PRIMARYLOCATION);
									needToUpdate = true;
									first = false;
								}
                            cmd.CommandText += " WHERE [SEQNUM]=@SEQNUM ";
                            SqlHelper.AddWithValue(cmd, "@SEQNUM", this.SEQNUM);
                            
                            // The row must still carry the LastChangedDateTime this object last
                            // read; if another writer has changed that value since, the WHERE
                            // clause matches no row. A null value needs IS NULL, because "= NULL"
                            // never matches in SQL.
                            if (!this.LastChangedDateTime.HasValue)
                            {
                                cmd.CommandText += "AND [LastChangedDateTime] IS NULL";
                            }
                            else
                            {
                                cmd.CommandText += "AND [LastChangedDateTime]=@LastChangedDateTime";
                                SqlHelper.AddWithValue(cmd, "@LastChangedDateTime", this.LastChangedDateTime.Value);
                            }

                            // When nothing changed, no SQL runs and r gets no "Save" result, but
                            // PostSave still runs below.
                            if (needToUpdate)
                            {
                                SqlResponse updateResponse = SqlHelper.ExecuteUpdateWithErrorReporting(cmd, 1);
                                r.AddResult("Save", updateResponse);

                                if (!updateResponse.IsError)
                                {
                                    // Reloading resets the cached fields and the
                                    // LastChangedDateTime guard, so a second Save with no edits
                                    // finds nothing to update.
                                    Refresh();
                                }

                            }
							PostSave(r, skipValidation);
                        }
                    }
                    #endregion
                    #region Insert
                    else
                    {
						r = new OperationResponseList(ModelOperation.Insert, skipValidation, this);
						
						PreSave(r, skipValidation);
                        #region Validate
                        if (!skipValidation)
                        {
                            v = GetDataValidator();
                            r.Validation = v.Validate(ModelOperation.Insert);
                        }
                        #endregion
                        if (!r.IsError)
                        {
                            // Only the five data columns are inserted; SEQNUM comes back as the
                            // identity value, and the audit columns are filled from the database
                            // through Refresh.
                            cmd.CommandText = "INSERT INTO [dbo].[ZENLAVOItemLocation] ([RFMSBARCODE],[LOCATION],[ACTION],[SOURCE],[PRIMARYLOCATION]) VALUES (@RFMSBARCODE,@LOCATION,@ACTION,@SOURCE,@PRIMARYLOCATION)";
                            SqlHelper.AddWithValue(cmd, "@RFMSBARCODE", this.RFMSBARCODE);
                            SqlHelper.AddWithValue(cmd, "@LOCATION", System.Data.SqlDbType.VarChar, ZENLAVOItemLocation.LOCATION_SIZE, AbstractBaseModel.EvalSqlString(false,true, this.LOCATION));
                            SqlHelper.AddWithValue(cmd, "@ACTION", this.ACTION);
                            SqlHelper.AddWithValue(cmd, "@SOURCE", this.SOURCE);
                            SqlHelper.AddWithValue(cmd, "@PRIMARYLOCATION", this.PRIMARYLOCATION);
							

                            SqlResponse insertResponse = SqlHelper.ExecuteInsertWithIdentityWithErrorReporting(cmd);
                            r.AddResult("Save", insertResponse);

                            if (!insertResponse.IsError)
                            {
                                // Setting SEQNUM before Refresh is required, because Refresh looks
                                // the row up by SEQNUM; it also turns ExistsInDatabase true for
                                // later saves.
                                this.SEQNUM = insertResponse.Identity;
                                Refresh();
                            }
							PostSave(r, skipValidation);
                        }
                    }
                    #endregion
                }
            }
            catch (Exception x)
            {
                LOG.Error(x);
                // If the exception is thrown before r is assigned, a list is created here to
                // carry it.
                if (r == null) r = new OperationResponseList(ExistsInDatabase ? ModelOperation.Update : ModelOperation.Insert, skipValidation, this);
                r.AddResult("Save", x);
            }
            return r;
        }
        /// <summary>
        /// Returns true only when a row with the current SEQNUM was found and loaded. When no row
        /// matches, or the query throws, it returns false and leaves every value as it was.
        /// </summary>
        public override bool Refresh()
        {
            var refreshed = false;
            try
            {
                using (SqlCommand cmd = DbLogon.SqlCommand)
                {
                    cmd.CommandText = BASE_QUERY + "WHERE [SEQNUM]=@SEQNUM";
                    SqlHelper.AddWithValue(cmd, "@SEQNUM", this.SEQNUM);
                    using (SqlDataReader rs = cmd.ExecuteReader())
                    {
                        if (rs.Read())
                        {
                            Init(rs);
                            refreshed = true;
                        }
                    }
                }
            }
            catch (Exception x)
            {
                LOG.Error(x);
                refreshed = false;
            }
            return refreshed;
        }
		/// <summary>
		/// Returns null both when no row has this SEQNUM and when the query fails, so callers can't
		/// tell the two apart from the return value alone.
		/// </summary>
		public static ZENLAVOItemLocation Get(int SEQNUM)
        {
            ZENLAVOItemLocation rfmsitemlocation = null;
            try
            {
                using (SqlCommand cmd = DbLogon.SqlCommand)
                {
                    cmd.CommandText = BASE_QUERY + "WHERE [SEQNUM]=@SEQNUM";
                    SqlHelper.AddWithValue(cmd, "@SEQNUM", SEQNUM);
                    using (SqlDataReader rs = cmd.ExecuteReader())
                    {
                        if (rs.Read())
                        {
                            rfmsitemlocation = new ZENLAVOItemLocation(rs);

                        }
                    }
                }
            }
            catch (Exception x)
            {
                LOG.Error(x);
                rfmsitemlocation = null;
            }
            return rfmsitemlocation;
        }
		public static List<ZENLAVOItemLocation> Get(List<int> SEQNUM)
        {
            List<ZENLAVOItemLocation> list = new List<ZENLAVOItemLocation>();
            try
            {
                using (SqlCommand cmd = DbLogon.SqlCommand)
                {
                    cmd.CommandText = BASE_QUERY + "WHERE ";
                    SqlHelper.AddSqlInClause<int>(cmd, "@Param", "[SEQNUM]", SEQNUM, false, false);
                
				using (SqlDataReader rs = cmd.ExecuteReader())
                {
                    while (rs.Read())
                    {
                        ZENLAVOItemLocation rfmsitemlocation = new ZENLAVOItemLocation(rs);
                        list.Add(rfmsitemlocation);
                    }
                }
                }
            }
            catch (Exception x)
            {
                LOG.Error(x);
                list = new List<ZENLAVOItemLocation>();
            }
            return list;
        }
        /// <summary>
        /// Discards unsaved property edits, including those from Merge, by copying back the
        /// snapshot from the last load, save or construction; the database is not touched.
        /// </summary>
        public void ResetFromCached()
        {
            this.SEQNUM = this._sEQNUM;
			this.RFMSBARCODE = this._rFMSBARCODE;
			this.LOCATION = this._lOCATION;
			this.ACTION = this._aCTION;
			this.SOURCE = this._sOURCE;
			this.PRIMARYLOCATION = this._pRIMARYLOCATION;

            this.InsertedBy = this._insertedBy;
            this.InsertedDateTime = this._insertedDateTime;
            this.LastChangedBy = this._lastChangedBy;
            this.LastChangedDateTime = this._lastChangedDateTime;
        }
        /// <summary>
        /// The DELETE is keyed only on SEQNUM, with no LastChangedDateTime check. PostDelete runs
        /// whether or not the delete reported an error, but it is skipped when validation fails or
        /// an exception is thrown.
        /// </summary>
        public override OperationResponseList Delete(bool skipValidation = false)
        {
            OperationResponseList r = new OperationResponseList(ModelOperation.Delete, skipValidation, this);
            IDataValidator v = null;
            try
            {
                using (SqlCommand cmd = DbLogon.SqlCommand)
                {
                    #region Validate
                    if (!skipValidation)
                    {
                        v = GetDataValidator();
                        r.Validation = v.Validate(ModelOperation.Delete);
                    }
                    #endregion
                    if (!r.IsError)
                    {
                        cmd.CommandText = "DELETE FROM [dbo].[ZENLAVOItemLocation] WHERE [SEQNUM]=@SEQNUM";
                        SqlHelper.AddWithValue(cmd, "@SEQNUM", this.SEQNUM);

						SqlResponse deleteResponse = SqlHelper.ExecuteDeleteWithErrorReporting(cmd);
                        r.AddResult("Delete", deleteResponse);

						PostDelete(r);
                        if (!deleteResponse.IsError)
                        {
							// Resetting SEQNUM to 0 makes ExistsInDatabase false, so saving this
							// same object again inserts a new row with the kept RFMSBARCODE,
							// LOCATION, ACTION, SOURCE and PRIMARYLOCATION values.
							this.SEQNUM = this._sEQNUM = 0;
							this.InsertedBy = this._insertedBy = "";
							this.InsertedDateTime = this._insertedDateTime = null;
							this.LastChangedBy = this._lastChangedBy = "";
							this.LastChangedDateTime = this._lastChangedDateTime = null;

                        }
                    }
                }
            }
            catch (Exception x)
            {
                LOG.Error(x);
                r.AddResult("Delete", x);
            }
            return r;
        }
        /// <summary>
        /// Returns the fixed type name, not SEQNUM or any column value; DefaultFriendlyIdentity
        /// gives the SEQNUM text.
        /// </summary>
        public override string ToString()
        {
            return "ZENLAVOItemLocation";
        }
        #region Equals
        /// <summary>
        /// Equality depends only on SEQNUM, so two objects that have not yet been inserted (both
        /// SEQNUM 0) are equal, whatever their other values are.
        /// </summary>
        public override bool Equals(object obj)
        {
            return (obj != null) && (obj is ZENLAVOItemLocation) && ((ZENLAVOItemLocation)obj).SEQNUM == this.SEQNUM;
        }
        #endregion
        
        #region HashCode
        /// <summary>
        /// Matches Equals by hashing only SEQNUM. The hash therefore changes when Save assigns an
        /// identity or Delete resets SEQNUM to 0.
        /// </summary>
        public override int GetHashCode()
        {
          return this.SEQNUM.GetHashCode();
        }
        #endregion
    }
}
