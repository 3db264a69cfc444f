/*
 * Maps one row of the SQL Server table dbo.ZENLAVOItemBarcode to an object and runs its insert,
 * select, update and delete statements through DbLogon and SqlHelper. Every column has a public
 * property and a private cached field. The constructors, Init and Delete set both together, while
 * callers and Merge change only the properties. Save compares each property with its cached field
 * to build an UPDATE holding only the changed columns, guarded by SEQNUM and the held
 * LastChangedDateTime, or issues an INSERT when SEQNUM is 0. After a successful write Save calls
 * Refresh, which reruns BASE_QUERY through Init so that properties and caches match the stored row
 * again. Database failures in Save, Delete, Refresh and Get are logged and reported through the
 * returned response, false, null or an empty list rather than thrown.
 */
using System;
using System.Data.SqlClient;
using System.Data;
using System.Collections.Generic;
using Zenlavo.Model.Validation;
using Zenlavo.Database;
using Zenlavo.Utility;

namespace Zenlavo.Model.Common
{
	/// <summary>
	/// ZENLAVO5 crud model for: ZENLAVOItemBarcode
	/// </summary>
	public class ZENLAVOItemBarcode : AbstractModel
	{
        /// <summary>
        /// Each underscore field holds the value last loaded from or written to the database for
        /// its property. Save sends a column only when the property differs from this cached value,
        /// and ResetFromCached copies these values back onto the properties.
        /// </summary>
        private int _sEQNUM;
        private int _rFMSBARCODE;
        private double _sYSTEM;
        private double _aDJUSTED;
        private double _pHYSICAL;
        private bool _pREPARED;
        private int _sTATUS;
        private bool _qTYRECONCILED;
        private bool _lOCATIONRECONCILED;
        private int _sysRefNum;
        private int _store;
        private string _barcodeStr;
        private string _insertedBy;
        private DateTime? _insertedDateTime;
        private string _lastChangedBy;
        private DateTime? _lastChangedDateTime;

		/// <summary>
        /// Class constructor
		/// </summary>
        public ZENLAVOItemBarcode() : base()
		{
			//auto-generated constructor
            SEQNUM = _sEQNUM = 0;
            RFMSBARCODE = _rFMSBARCODE = 0;
            SYSTEM = _sYSTEM = 0.0;
            ADJUSTED = _aDJUSTED = 0.0;
            PHYSICAL = _pHYSICAL = 0.0;
            PREPARED = _pREPARED = false;
            STATUS = _sTATUS = 0;
            QTYRECONCILED = _qTYRECONCILED = false;
            LOCATIONRECONCILED = _lOCATIONRECONCILED = false;
            SysRefNum = _sysRefNum = 0;
            Store = _store = 0;
            BarcodeStr = _barcodeStr = "";
            InsertedBy = _insertedBy = "";
            InsertedDateTime = _insertedDateTime = null;
            LastChangedBy = _lastChangedBy = "";
            LastChangedDateTime = _lastChangedDateTime = null;

			// The parameterless constructor passes true to AddOnInit, while the copy, reader and
			// Merge paths pass false after their own assignments.
			AddOnInit(true);
		}
		/// <summary>
        /// Deep copy constructor
		/// </summary>
        public ZENLAVOItemBarcode(ZENLAVOItemBarcode rfmsitembarcode, bool clearPrimaryKey = true)
            : this()
		{
            // A null source leaves the defaults from this() in place and also skips the
            // AddOnInit(false) call below.
            if (rfmsitembarcode != null)
			{
                // With the default clearPrimaryKey of true, SEQNUM stays 0, so the copy counts as
                // new and its first Save INSERTs a second row. Passing false keeps the source's
                // key, and Save then targets the same row.
                if (!clearPrimaryKey)
                    SEQNUM = _sEQNUM = rfmsitembarcode.SEQNUM;
                // Properties and caches receive the same values, so a copy starts with nothing
                // pending. An UPDATE from an unedited copy finds no column to send.
                RFMSBARCODE = _rFMSBARCODE = rfmsitembarcode.RFMSBARCODE;
                SYSTEM = _sYSTEM = rfmsitembarcode.SYSTEM;
                ADJUSTED = _aDJUSTED = rfmsitembarcode.ADJUSTED;
                PHYSICAL = _pHYSICAL = rfmsitembarcode.PHYSICAL;
                PREPARED = _pREPARED = rfmsitembarcode.PREPARED;
                STATUS = _sTATUS = rfmsitembarcode.STATUS;
                QTYRECONCILED = _qTYRECONCILED = rfmsitembarcode.QTYRECONCILED;
                LOCATIONRECONCILED = _lOCATIONRECONCILED = rfmsitembarcode.LOCATIONRECONCILED;
                SysRefNum = _sysRefNum = rfmsitembarcode.SysRefNum;
                Store = _store = rfmsitembarcode.Store;
                BarcodeStr = _barcodeStr = rfmsitembarcode.BarcodeStr;
                InsertedBy = _insertedBy = rfmsitembarcode.InsertedBy;
                InsertedDateTime = _insertedDateTime = rfmsitembarcode.InsertedDateTime;
                LastChangedBy = _lastChangedBy = rfmsitembarcode.LastChangedBy;
                LastChangedDateTime = _lastChangedDateTime = rfmsitembarcode.LastChangedDateTime;

				AddOnInit(false);
			}
		}
		/// <summary>
        /// Populate a single item using the given reader via rs.Read()
		/// </summary>
        internal ZENLAVOItemBarcode(SqlDataReader rs)
            : this()
		{
			// Init reads only the current row, so the caller must already have called rs.Read()
			// and got true, as Get does.
			this.Init(rs);
			AddOnInit(false);
		}
		/// <summary>
        /// Initialize a single item using the given reader via rs.Read()
		/// </summary>
        private void Init(SqlDataReader rs)
		{
			//NOTE: Special case GetXX methods for specific types can be found in SQLHelper class. Example: db.GetDate

			//auto-generated column initialize
            SEQNUM = _sEQNUM = rs.GetInt32(0); //SEQNUM not null
            // Ordinals 0 to 15 follow the column order of BASE_QUERY, so adding, removing or
            // reordering a column there needs the same change here.
            RFMSBARCODE = _rFMSBARCODE = rs.GetInt32(1); //RFMSBARCODE not null
            SYSTEM = _sYSTEM = rs.GetDouble(2); //SYSTEM not null
            ADJUSTED = _aDJUSTED = rs.GetDouble(3); //ADJUSTED not null
            PHYSICAL = _pHYSICAL = rs.GetDouble(4); //PHYSICAL not null
            // PREPARED, QTYRECONCILED and LOCATIONRECONCILED are read as single bytes and
            // converted to bool with ConvertType. Save writes them back as bool parameters.
            PREPARED = _pREPARED = rs.GetByte(5).ConvertType<bool>(); //PREPARED not null
            STATUS = _sTATUS = rs.GetInt32(6); //STATUS not null
            QTYRECONCILED = _qTYRECONCILED = rs.GetByte(7).ConvertType<bool>(); //QTYRECONCILED not null
            LOCATIONRECONCILED = _lOCATIONRECONCILED = rs.GetByte(8).ConvertType<bool>(); //LOCATIONRECONCILED not null
            SysRefNum = _sysRefNum = rs.GetInt32(9); //SysRefNum not null
            Store = _store = rs.GetInt32(10); //Store not null
            // The three string columns go through GetString, which throws on a database NULL,
            // before EvalStringIgnoreTab. The two date columns use GetNullableDate, so a NULL
            // there becomes null.
            BarcodeStr = _barcodeStr = rs.GetString(11).EvalStringIgnoreTab(); //BarcodeStr not null
            InsertedBy = _insertedBy = rs.GetString(12).EvalStringIgnoreTab(); //InsertedBy not null
            InsertedDateTime = _insertedDateTime = rs.GetNullableDate(13); //InsertedDateTime
            LastChangedBy = _lastChangedBy = rs.GetString(14).EvalStringIgnoreTab(); //LastChangedBy not null
            LastChangedDateTime = _lastChangedDateTime = rs.GetNullableDate(15); //LastChangedDateTime
		}
		/// <summary>
        /// Merge local instance with values from rfmsitembarcode
		/// </summary>
        public void Merge(ZENLAVOItemBarcode rfmsitembarcode)
		{
            // Only properties change, not the cached fields, so after a merge Save's UPDATE sends
            // every column whose merged value differs from what was last loaded. A null argument
            // changes nothing, but AddOnInit(false) still runs.
            if (rfmsitembarcode != null)
			{
				//auto-generated column copy
                //SEQNUM	not copying... SEQNUM is primary key
                RFMSBARCODE = rfmsitembarcode.RFMSBARCODE;
                SYSTEM = rfmsitembarcode.SYSTEM;
                ADJUSTED = rfmsitembarcode.ADJUSTED;
                PHYSICAL = rfmsitembarcode.PHYSICAL;
                PREPARED = rfmsitembarcode.PREPARED;
                STATUS = rfmsitembarcode.STATUS;
                QTYRECONCILED = rfmsitembarcode.QTYRECONCILED;
                LOCATIONRECONCILED = rfmsitembarcode.LOCATIONRECONCILED;
                SysRefNum = rfmsitembarcode.SysRefNum;
                Store = rfmsitembarcode.Store;
                BarcodeStr = rfmsitembarcode.BarcodeStr;
                // The audit values are copied too. Save never writes InsertedBy, InsertedDateTime
                // or LastChangedBy. The copied LastChangedDateTime, however, becomes the value
                // that the UPDATE's WHERE clause requires the stored row to hold.
                InsertedBy = rfmsitembarcode.InsertedBy;
                InsertedDateTime = rfmsitembarcode.InsertedDateTime;
                LastChangedBy = rfmsitembarcode.LastChangedBy;
                LastChangedDateTime = rfmsitembarcode.LastChangedDateTime;
            }

			AddOnInit(false);
		}

		#region Properties

		//auto-generated properties on database, you can use these in your custom class to abstract database reads and writes
		/// <summary>
        /// SEQNUM
		/// </summary>
        public int SEQNUM { get; internal set; }
		/// <summary>
		/// Save writes only the eleven columns from RFMSBARCODE through BarcodeStr. SEQNUM and the
		/// four audit properties have internal setters and are filled by Init, with SEQNUM also set
		/// by Save after an INSERT and cleared by Delete.
		/// </summary>
		public int RFMSBARCODE { get; set; }
		public double SYSTEM { get; set; }
		public double ADJUSTED { get; set; }
		public double PHYSICAL { get; set; }
		public bool PREPARED { get; set; }
		public int STATUS { get; set; }
		public bool QTYRECONCILED { get; set; }
		public bool LOCATIONRECONCILED { get; set; }
		public int SysRefNum { get; set; }
		public int Store { get; set; }
		public string BarcodeStr { get; set; }
        public string InsertedBy { get; internal set; }
		public DateTime? InsertedDateTime { get; internal set; }
        public string LastChangedBy { get; internal set; }
        public DateTime? LastChangedDateTime { get; internal set; }
		#endregion

		/// <summary>
		/// Gets a value indicating whether this model exists in the database
		/// </summary>
		/// <value>
		/// 	<c>true</c> if [exists in database]; otherwise, <c>false</c>.
		/// </value>
		public override bool ExistsInDatabase
		{
			// SEQNUM 0 marks a row not yet stored. The constructors leave it 0 unless a reader or
			// a kept source key supplies one, and a successful Delete sets it back to 0.
			get { return SEQNUM != 0; }
		}

		public override bool IsInsert
		{
			// Save takes the INSERT path exactly when this is true.
			get { return !ExistsInDatabase; }
		}
		/// <summary>
		/// Gets the default friendly identity.
		/// </summary>
		/// <value>
		/// The default friendly identity.
		/// </value>
		public override string DefaultFriendlyIdentity
		{
			get
			{
				// The key as text, for example "0" for an item not yet saved.
				return SEQNUM.ToString();
			}
		}
		/// <summary>
		/// Gets the default friendly name.
		/// </summary>
		/// <value>
		/// The default friendly name.
		/// </value>
		public override string DefaultFriendlyName
		{
			// Returns the table name constant, the same for every instance.
			get { return ZENLAVOItemBarcode.TABLE; }
		}

		#region CRUDRS

        /// <summary>
        /// Save this item. New items will do INSERT, Existing items will do UPDATE all columns (except PK)
        /// </summary>
        /// <returns></returns>
        public override OperationResponseList Save(bool skipValidation = false)
        {
            // opResponse stays null until a branch is chosen, so the catch block can tell whether
            // it still has to create one.
            OperationResponseList opResponse = null;
            IDataValidator validator = null;

            try
            {
                // One command serves whichever branch runs. Its text and parameters are built up
                // step by step, and it is disposed when the using block ends.
                using (SqlCommand sc = DbLogon.SqlCommand)
                {
			
                    // The branch depends on SEQNUM alone, so any nonzero key means UPDATE.
                    if (ExistsInDatabase) //DOES exist in database, do UPDATE
                    {
                        opResponse = new OperationResponseList(ModelOperation.Update, skipValidation, this);
                        // PreSave runs before validation, and validation runs before any SQL is
                        // built. If either leaves opResponse in error, no statement is sent and
                        // PostSave is not called.
                        PreSave(opResponse, skipValidation);
                        if (!skipValidation)
                        {
                            validator = GetDataValidator();
                            opResponse.Validation = validator.Validate(ModelOperation.Update);
                        }
                        if (!opResponse.IsError)
                        {
                            bool isFirst = true;
                            // hasChanged starts false and is set by any differing column. If it
                            // stays false, the UPDATE built below is never executed.
                            bool hasChanged = false; //at least one change found, do not UPDATE if no changes between database and model
                            sc.CommandText = "UPDATE [dbo].[ZENLAVOItemBarcode] SET ";
                            //auto-generated UPDATE compare section
                            if (RFMSBARCODE != _rFMSBARCODE)
                            {
                                // isFirst puts a comma before every assignment after the first.
                                // For example, if only SYSTEM and Store changed, the text becomes
                                // "UPDATE [dbo].[ZENLAVOItemBarcode] SET
                                // [SYSTEM]=@SYSTEM,[Store]=@Store" before the WHERE clause is
                                // added.
                                sc.CommandText += (!isFirst ? "," : "") + "[RFMSBARCODE]=@RFMSBARCODE";
	                            SqlHelper.AddWithValue(sc, "@RFMSBARCODE", RFMSBARCODE);
                                hasChanged = true;
                                isFirst = false;
                            }
                            // Doubles are compared with !=, so any difference, however small,
                            // marks the column as changed.
                            if (SYSTEM != _sYSTEM)
                            {
                                sc.CommandText += (!isFirst ? "," : "") + "[SYSTEM]=@SYSTEM";
	                            SqlHelper.AddWithValue(sc, "@SYSTEM", SYSTEM);
                                hasChanged = true;
                                isFirst = false;
                            }
                            if (ADJUSTED != _aDJUSTED)
                            {
                                sc.CommandText += (!isFirst ? "," : "") + "[ADJUSTED]=@ADJUSTED";
	                            SqlHelper.AddWithValue(sc, "@ADJUSTED", ADJUSTED);
                                hasChanged = true;
                                isFirst = false;
                            }
                            if (PHYSICAL != _pHYSICAL)
                            {
                                sc.CommandText += (!isFirst ? "," : "") + "[PHYSICAL]=@PHYSICAL";
	                            SqlHelper.AddWithValue(sc, "@PHYSICAL", PHYSICAL);
                                hasChanged = true;
                                isFirst = false;
                            }
                            if (PREPARED != _pREPARED)
                            {
                                sc.CommandText += (!isFirst ? "," : "") + "[PREPARED]=@PREPARED";
	                            SqlHelper.AddWithValue(sc, "@PREPARED", PREPARED);
                                hasChanged = true;
                                isFirst = false;
                            }
                            if (STATUS != _sTATUS)
                            {
                                sc.CommandText += (!isFirst ? "," : "") + "[STATUS]=@STATUS";
	                            SqlHelper.AddWithValue(sc, "@STATUS", STATUS);
                                hasChanged = true;
                                isFirst = false;
                            }
                            if (QTYRECONCILED != _qTYRECONCILED)
                            {
                                sc.CommandText += (!isFirst ? "," : "") + "[QTYRECONCILED]=@QTYRECONCILED";
	                            SqlHelper.AddWithValue(sc, "@QTYRECONCILED", QTYRECONCILED);
                                hasChanged = true;
                                isFirst = false;
                            }
                            if (LOCATIONRECONCILED != _lOCATIONRECONCILED)
                            {
                                sc.CommandText += (!isFirst ? "," : "") + "[LOCATIONRECONCILED]=@LOCATIONRECONCILED";
	                            SqlHelper.AddWithValue(sc, "@LOCATIONRECONCILED", LOCATIONRECONCILED);
                                hasChanged = true;
                                isFirst = false;
                            }
                            if (SysRefNum != _sysRefNum)
                            {
                                sc.CommandText += (!isFirst ? "," : "") + "[SysRefNum]=@SysRefNum";
	                            SqlHelper.AddWithValue(sc, "@SysRefNum", SysRefNum);
                                hasChanged = true;
                                isFirst = false;
                            }
                            if (Store != _store)
                            {
                                sc.CommandText += (!isFirst ? "," : "") + "[Store]=@Store";
	                            SqlHelper.AddWithValue(sc, "@Store", Store);
                                hasChanged = true;
                                isFirst = false;
                            }
                            // String != is an exact ordinal comparison, so a change only in case
                            // or trailing spaces still counts as a change.
                            if (BarcodeStr != _barcodeStr)
                            {
                                sc.CommandText += (!isFirst ? "," : "") + "[BarcodeStr]=@BarcodeStr";
	                            // BarcodeStr is sent as VarChar sized by BARCODESTR_SIZE (99)
	                            // after EvalSqlString, while the other columns use the plain
	                            // AddWithValue overload.
	                            SqlHelper.AddWithValue(sc, "@BarcodeStr", SqlDbType.VarChar, BARCODESTR_SIZE, AbstractBaseModel.EvalSqlString(false, true, BarcodeStr));
                                hasChanged = true;
                                isFirst = false;
                            }

                            // The WHERE clause is added whether or not anything changed. It
                            // matches the row by key and by the LastChangedDateTime this instance
                            // holds, so no row is updated if the stored timestamp no longer equals
                            // that value.
                            sc.CommandText += " WHERE [SEQNUM]=@SEQNUM ";
                            SqlHelper.AddWithValue(sc, "@SEQNUM", SEQNUM);
                            // A null timestamp needs IS NULL, because = against NULL never matches
                            // in SQL.
                            if (!LastChangedDateTime.HasValue)
                                sc.CommandText += "AND [LastChangedDateTime] IS NULL";
                            else
                            {
                                sc.CommandText += "AND [LastChangedDateTime]=@LastChangedDateTime";
	                            SqlHelper.AddWithValue(sc, "@LastChangedDateTime", LastChangedDateTime.Value);
                            }

                            // When no column differs, nothing is executed, no Save result is added
                            // and Refresh is skipped, yet PostSave still runs.
                            if (hasChanged)//only UPDATE if there was any types of change between properties and database row
                            {
                                SqlResponse sr = SqlHelper.ExecuteUpdateWithErrorReporting(sc, 1);
                                opResponse.AddResult("Save", sr);
                                // Refresh reloads the row so that the caches equal the new values
                                // and the audit columns come back from the database. Its return
                                // value is ignored here.
                                if (!sr.IsError)
                                    Refresh();
                            }


                            PostSave(opResponse, skipValidation);
                        }
                    }
                    else//does NOT exist in database, do INSERT
                    {
                        opResponse = new OperationResponseList(ModelOperation.Insert, skipValidation, this);
                        PreSave(opResponse, skipValidation);
                        if (!skipValidation)
                        {
                            validator = GetDataValidator();
                            opResponse.Validation = validator.Validate(ModelOperation.Insert);
                        }
                        if (!opResponse.IsError)
                        {
                            // The INSERT lists eleven columns. SEQNUM and the four audit columns
                            // are not written, so whatever the database stores for them arrives
                            // through the Refresh that follows.
                            sc.CommandText = "INSERT INTO [dbo].[ZENLAVOItemBarcode] ([RFMSBARCODE],[SYSTEM],[ADJUSTED],[PHYSICAL],[PREPARED],[STATUS],[QTYRECONCILED],[LOCATIONRECONCILED],[SysRefNum],[Store],[BarcodeStr]) VALUES (@RFMSBARCODE,@SYSTEM,@ADJUSTED,@PHYSICAL,@PREPARED,@STATUS,@QTYRECONCILED,@LOCATIONRECONCILED,@SysRefNum,@Store,@BarcodeStr)";
                            
                            //auto-generated INSERT
                            SqlHelper.AddWithValue(sc, "@RFMSBARCODE", RFMSBARCODE);
                            SqlHelper.AddWithValue(sc, "@SYSTEM", SYSTEM);
                            SqlHelper.AddWithValue(sc, "@ADJUSTED", ADJUSTED);
                            SqlHelper.AddWithValue(sc, "@PHYSICAL", PHYSICAL);
                            SqlHelper.AddWithValue(sc, "@PREPARED", PREPARED);
                            SqlHelper.AddWithValue(sc, "@STATUS", STATUS);
                            SqlHelper.AddWithValue(sc, "@QTYRECONCILED", QTYRECONCILED);
                            SqlHelper.AddWithValue(sc, "@LOCATIONRECONCILED", LOCATIONRECONCILED);
                            SqlHelper.AddWithValue(sc, "@SysRefNum", SysRefNum);
                            SqlHelper.AddWithValue(sc, "@Store", Store);
                            SqlHelper.AddWithValue(sc, "@BarcodeStr", SqlDbType.VarChar, BARCODESTR_SIZE, AbstractBaseModel.EvalSqlString(false, true, BarcodeStr));

                            SqlResponse sr = SqlHelper.ExecuteInsertWithIdentityWithErrorReporting(sc);
                            opResponse.AddResult("Save", sr);
                            if (!sr.IsError)
                            {
                                // SEQNUM must be set before Refresh, because Refresh selects by
                                // it. On failure SEQNUM stays 0, so calling Save again tries
                                // another INSERT.
                                this.SEQNUM = sr.Identity;
                                Refresh();
                            }


                            PostSave(opResponse, skipValidation);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Exceptions from building or running the command are logged and added as a Save
                // result instead of being rethrown. If no response existed yet, the operation is
                // chosen from SEQNUM at this moment.
                LOG.Error(ex);
                if (opResponse == null)
                    opResponse = new OperationResponseList(ExistsInDatabase ? ModelOperation.Update : ModelOperation.Insert, skipValidation, this);
                opResponse.AddResult("Save", ex);
            }

            return opResponse;
        }
        /// <summary>
        /// Refresh this item with data from database
        /// </summary>
        /// <returns>
        ///   <c>true</c> if data refresh was successful; otherwise, <c>false</c>.
        /// </returns>
        public override bool Refresh()
        {
            // Returns true only when a row with the current SEQNUM was read. With no matching row
            // nothing is changed. An exception is logged and also gives false.
            bool result = false;
            try
            {
                using (SqlCommand sc = DbLogon.SqlCommand)
                {
                    // BASE_QUERY ends with a space, so the WHERE clause can be appended directly.
                    sc.CommandText = BASE_QUERY + "WHERE [SEQNUM]=@SEQNUM";
                    SqlHelper.AddWithValue(sc, "@SEQNUM", SEQNUM);
                    using (SqlDataReader rs = sc.ExecuteReader())
                    {
                        if (rs.Read())
                        {
                            this.Init(rs);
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
            return result;
        }

		/// <summary>
		/// Get a single ZENLAVOItemBarcode by its primary key.
		/// </summary>
        /// <returns>A single ZENLAVOItemBarcode instance corresponding with the value of its primary key or NULL.</returns>
        public static ZENLAVOItemBarcode Get(int SEQNUM)
		{
            // Returns null both when no row has the key and when the query fails. Only the log
            // tells the two cases apart.
            ZENLAVOItemBarcode item = null;
			
			try
			{
				using (SqlCommand sc = DbLogon.SqlCommand)
				{
					sc.CommandText = ZENLAVOItemBarcode.BASE_QUERY + "WHERE [SEQNUM]=@SEQNUM";
					SqlHelper.AddWithValue(sc, "@SEQNUM", SEQNUM);
					using (SqlDataReader rs = sc.ExecuteReader())
					{
						// Only the first row is read, because SEQNUM is the key.
						if (rs.Read())
                            item = new ZENLAVOItemBarcode(rs);
					}
				}
			}
			catch (Exception ex)
			{
				LOG.Error(ex);
                item = null;
			}
			
            return item;
		}
        /// <summary>
        /// Get a List of ZENLAVOItemBarcode items by their primary keys.<br />
        /// <b>ZENLAVOItemBarcode.SEQNUM</b>
        /// </summary>
        /// <returns>An instance of List of ZENLAVOItemBarcode corresponding with the values of their primary keys.</returns>
        public static List<ZENLAVOItemBarcode> Get(List<int> SEQNUM)
        {
            var items = new List<ZENLAVOItemBarcode>();

            try
            {
                using (SqlCommand sc = DbLogon.SqlCommand)
                {
                    sc.CommandText = ZENLAVOItemBarcode.BASE_QUERY + "WHERE ";

                    // AddSqlInClause appends the condition on [SEQNUM] for the given values, with
                    // its @Param parameters, to the text that ends in WHERE.
                    SqlHelper.AddSqlInClause<int>(sc, "@Param", "[SEQNUM]", SEQNUM, false, false);
                    
                    using (SqlDataReader rs = sc.ExecuteReader())
                    {
                        // Rows come back in the order the database returns them, not the order of
                        // the key list. Keys with no row are simply absent.
                        while (rs.Read())
                        {
                            items.Add(new ZENLAVOItemBarcode(rs));
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LOG.Error(ex);
                // Any failure, including one partway through reading, discards the items already
                // built and returns an empty list.
                items = new List<ZENLAVOItemBarcode>();
            }

            return items;
        }

		/// <summary>
        /// Reset local unchanged data model with data from database.
		/// </summary>
        public void ResetFromCached()
		{
			//auto-generated cached reset
            this.SEQNUM = _sEQNUM;
            // Every property, SEQNUM and the audit columns included, returns to its cached value,
            // so a Save right afterwards finds no change. The cache itself is not reread from the
            // database.
            this.RFMSBARCODE = _rFMSBARCODE;
            this.SYSTEM = _sYSTEM;
            this.ADJUSTED = _aDJUSTED;
            this.PHYSICAL = _pHYSICAL;
            this.PREPARED = _pREPARED;
            this.STATUS = _sTATUS;
            this.QTYRECONCILED = _qTYRECONCILED;
            this.LOCATIONRECONCILED = _lOCATIONRECONCILED;
            this.SysRefNum = _sysRefNum;
            this.Store = _store;
            this.BarcodeStr = _barcodeStr;
            this.InsertedBy = _insertedBy;
            this.InsertedDateTime = _insertedDateTime;
            this.LastChangedBy = _lastChangedBy;
            this.LastChangedDateTime = _lastChangedDateTime;
		}
        /// <summary>
        /// Delete this item from the database.
        /// </summary>
        /// <returns>
        ///   The operation responses of the delete.
        /// </returns>
        public override OperationResponseList Delete(bool skipValidation = false)
        {
            // Unlike Save, the response is created before the try block, so the catch can always
            // add to it. Validation is skipped when skipValidation is true.
            OperationResponseList opResponse = new OperationResponseList(ModelOperation.Delete, skipValidation, this);
            IDataValidator validator = null;

            try
            {
                using (SqlCommand sc = DbLogon.SqlCommand)
                {
                    if (!skipValidation)
                    {
                        validator = GetDataValidator();
                        opResponse.Validation = validator.Validate(ModelOperation.Delete);
                    }
                    if (!opResponse.IsError)
                    {//data validated, delete item
                        // The row is matched by SEQNUM alone. LastChangedDateTime is not checked
                        // here as it is in Save's UPDATE.
                        sc.CommandText = "DELETE FROM [dbo].[ZENLAVOItemBarcode] WHERE [SEQNUM]=@SEQNUM";
                        SqlHelper.AddWithValue(sc, "@SEQNUM", SEQNUM);
                        SqlResponse sr = SqlHelper.ExecuteDeleteWithErrorReporting(sc);
                        opResponse.AddResult("Delete", sr);
                        // PostDelete runs after the statement whether it succeeded or not, but
                        // only when validation passed.
                        PostDelete(opResponse);
                        if (!sr.IsError)
                        {
                            // On success, the key and audit values are cleared in both property
                            // and cache, while the other columns keep their values.
                            // ExistsInDatabase becomes false, and a later Save would insert those
                            // values as a new row.
                            this.SEQNUM = _sEQNUM = 0;

                            this.InsertedBy = _insertedBy = "";
                            this.InsertedDateTime = _insertedDateTime = null;
                            this.LastChangedBy = _lastChangedBy = "";
                            this.LastChangedDateTime = _lastChangedDateTime = null;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LOG.Error(ex);
                opResponse.AddResult("Delete", ex);
            }

            return opResponse;
        }

		#endregion
		/// <summary>
		/// Returns a <see cref="System.String" /> that represents this instance.
		/// </summary>
		/// <returns>
		/// A <see cref="System.String" /> that represents this instance.
		/// </returns>
		public override string ToString()
		{
			// Returns the fixed type name, whatever the row values are.
			return "ZENLAVOItemBarcode";
		}

		public override bool Equals(object obj)
		{
            // Identity is SEQNUM alone, so any two unsaved instances (both 0) are equal, and the
            // is check lets an instance of a derived class equal one of this class.
            return (obj != null && obj is ZENLAVOItemBarcode && (((ZENLAVOItemBarcode)obj).SEQNUM == this.SEQNUM));
		}

		public override int GetHashCode()
		{
            // Hashes SEQNUM, matching Equals. Save and Delete change SEQNUM, so an instance's hash
            // differs before and after those calls.
            return this.SEQNUM.GetHashCode();
		}

		/// <summary>
		/// A single static logger named by the full type name, shared by every instance and by the
		/// static Get methods.
		/// </summary>
		private static readonly NLog.Logger LOG = NLog.LogManager.GetLogger(typeof(ZENLAVOItemBarcode).FullName);

		#region Constants
		/// <summary>
        /// Table Name
		/// </summary>
		public static readonly string TABLE = "ZENLAVOItemBarcode";
		/// <summary>
        /// Column Names
		/// </summary>
        public static readonly string CN_SEQNUM = "SEQNUM";
        /// <summary>
        /// The CN_ constants spell each column name as it appears in BASE_QUERY and in the
        /// statements Save and Delete build.
        /// </summary>
        public static readonly string CN_RFMSBARCODE = "RFMSBARCODE";
        public static readonly string CN_SYSTEM = "SYSTEM";
        public static readonly string CN_ADJUSTED = "ADJUSTED";
        public static readonly string CN_PHYSICAL = "PHYSICAL";
        public static readonly string CN_PREPARED = "PREPARED";
        public static readonly string CN_STATUS = "STATUS";
        public static readonly string CN_QTYRECONCILED = "QTYRECONCILED";
        public static readonly string CN_LOCATIONRECONCILED = "LOCATIONRECONCILED";
        public static readonly string CN_SysRefNum = "SysRefNum";
        public static readonly string CN_Store = "Store";
        public static readonly string CN_BarcodeStr = "BarcodeStr";
        public static readonly string CN_InsertedBy = "InsertedBy";
        public static readonly string CN_InsertedDateTime = "InsertedDateTime";
        public static readonly string CN_LastChangedBy = "LastChangedBy";
        public static readonly string CN_LastChangedDateTime = "LastChangedDateTime";

        /// <summary>
        /// BarcodeStr __ 99 chars
        /// </summary>
        public static readonly int BARCODESTR_SIZE = 99;
        /// <summary>
        /// InsertedBy __ 100 chars
        /// </summary>
        public static readonly int INSERTEDBY_SIZE = 100;
        /// <summary>
        /// LastChangedBy __ 100 chars
        /// </summary>
        public static readonly int LASTCHANGEDBY_SIZE = 100;
		#endregion
		#region Base Query

		//Base variables, constructors, etc
		internal static string BASE_QUERY = @"SELECT [ZENLAVOItemBarcode].[SEQNUM],[ZENLAVOItemBarcode].[RFMSBARCODE],[ZENLAVOItemBarcode].[SYSTEM],[ZENLAVOItemBarcode].[ADJUSTED],[ZENLAVOItemBarcode].[PHYSICAL],[ZENLAVOItemBarcode].[PREPARED],[ZENLAVOItemBarcode].[STATUS],[ZENLAVOItemBarcode].[QTYRECONCILED],[ZENLAVOItemBarcode].[LOCATIONRECONCILED],[ZENLAVOItemBarcode].[SysRefNum],[ZENLAVOItemBarcode].[Store],[ZENLAVOItemBarcode].[BarcodeStr],[ZENLAVOItemBarcode].[InsertedBy],[ZENLAVOItemBarcode].[InsertedDateTime],[ZENLAVOItemBarcode].[LastChangedBy],[ZENLAVOItemBarcode].[LastChangedDateTime] FROM [dbo].[ZENLAVOItemBarcode] WITH(NOLOCK) ";

		#endregion
	}
}
