/*
 * Maps one row of the NXfer table to an object and reads and writes that row through parameterised
 * SQL. Each column has a public property holding the current value and a private field holding the
 * value last loaded or set by a constructor. Save compares the two to send only the changed
 * columns in an UPDATE, or INSERTs a new row when the key is 0, then calls Refresh to reload the
 * row. Get, Refresh and the reader constructor all rely on BASE_QUERY returning columns in the
 * order that Init reads them by position.
 */
namespace Zenlavo.Model.Common
{
    using System;
    using System.Data;
    using System.Data.SqlClient;
    using System.Collections.Generic;
    using NLog;

    using Zenlavo.Database;
    using Zenlavo.Utility;

    using Zenlavo.Model.Validation;
    using Zenlavo.Model.Types;
    using Zenlavo.Utility;


    /// <summary>
    /// Business Entity for the database table 'NXfer'.
    /// </summary>
	public class NXfer : AbstractModel
    {
        #region Constants

        /// <summary>
        /// The name of the database table
        /// </summary>
		public static readonly string TABLE = "NXfer";

        /// <summary>
        /// Column name
        /// </summary>
        public static readonly string CN_SeqNum = "SeqNum";

        /// <summary>
        /// Column name
        /// </summary>
        public static readonly string CN_SourceName = "SourceName";
        /// <summary>
        /// Used as the VarChar parameter size for SourceName in both the UPDATE and the INSERT
        /// command. The other *_SIZE constants are used the same way for their own columns.
        /// </summary>
        public static readonly int SOURCENAME_SIZE = 12;

        /// <summary>
        /// Column name
        /// </summary>
        public static readonly string CN_PrCode = "PrCode";
        public static readonly int PRCODE_SIZE = 2;

        /// <summary>
        /// Column name
        /// </summary>
        public static readonly string CN_InventNum = "InventNum";
        public static readonly int INVENTNUM_SIZE = 12;

        /// <summary>
        /// Column name
        /// </summary>
        public static readonly string CN_InventName = "InventName";
        public static readonly int INVENTNAME_SIZE = 20;

        /// <summary>
        /// Column name
        /// </summary>
        public static readonly string CN_InventDesc = "InventDesc";
        public static readonly int INVENTDESC_SIZE = 20;

        /// <summary>
        /// Column name
        /// </summary>
        public static readonly string CN_TransferDate = "TransferDate";
        public static readonly int TRANSFERDATE_SIZE = 9;

        /// <summary>
        /// Column name
        /// </summary>
        public static readonly string CN_BeginningAmount = "BeginningAmount";

        /// <summary>
        /// Column name
        /// </summary>
        public static readonly string CN_AmountTransfered = "AmountTransfered";

        /// <summary>
        /// Column name
        /// </summary>
        public static readonly string CN_TransferValue = "TransferValue";

        /// <summary>
        /// Column name
        /// </summary>
        public static readonly string CN_Units = "Units";
        public static readonly int UNITS_SIZE = 5;

        /// <summary>
        /// Column name
        /// </summary>
        public static readonly string CN_Location = "Location";
        public static readonly int LOCATION_SIZE = 12;

        /// <summary>
        /// Column name
        /// </summary>
        public static readonly string CN_StoreFrom = "StoreFrom";

        /// <summary>
        /// Column name
        /// </summary>
        public static readonly string CN_StoreTo = "StoreTo";

        /// <summary>
        /// Column name
        /// </summary>
        public static readonly string CN_InsertedBy = "InsertedBy";
        public static readonly int INSERTEDBY_SIZE = 100;

        /// <summary>
        /// Column name
        /// </summary>
        public static readonly string CN_InsertedDateTime = "InsertedDateTime";

        /// <summary>
        /// Column name
        /// </summary>
        public static readonly string CN_LastChangedBy = "LastChangedBy";
        public static readonly int LASTCHANGEDBY_SIZE = 100;

        /// <summary>
        /// Column name
        /// </summary>
        public static readonly string CN_LastChangedDateTime = "LastChangedDateTime";
        #endregion

        #region Cached Values

        /// <summary>
        /// These fields are a snapshot of the values as last loaded or constructed. Save treats a
        /// property as changed only when it differs from its field here, and ResetFromCached copies
        /// the fields back into the properties.
        /// </summary>
        private int _seqNum;
        private string _sourceName;
        private string _prCode;
        private string _inventNum;
        private string _inventName;
        private string _inventDesc;
        private Zenlavo.Model.Types.Date _transferDate;
        /// <summary>
        /// The three amounts are compared with exact != in Save, so any difference in the double
        /// value, however small, marks the column as changed.
        /// </summary>
        private double _beginningAmount;
        private double _amountTransfered;
        private double _transferValue;
        private string _units;
        private string _location;
        private int _storeFrom;
        private int _storeTo;
        private string _insertedBy;
        /// <summary>
        /// The audit values can be null because they are read with SqlHelper.GetNullableDate. They
        /// are never written by Save.
        /// </summary>
        private DateTime? _insertedDateTime;
        private string _lastChangedBy;
        private DateTime? _lastChangedDateTime;
        #endregion

        #region Life Cycle

        /// <summary>
        /// Constructor that builds an 'empty' object.
        /// </summary>
		public NXfer() : base()
		{
			// Each property and its snapshot field are set to the same value, so a new object has
			// no column that reads as changed. SeqNum 0 makes ExistsInDatabase false, so the first
			// Save inserts.
			SeqNum = _seqNum = 0;
			SourceName = _sourceName = "";
			PrCode = _prCode = "";
			InventNum = _inventNum = "";
			InventName = _inventName = "";
			InventDesc = _inventDesc = "";
			TransferDate = _transferDate = null;
			BeginningAmount = _beginningAmount = 0.0;
			AmountTransfered = _amountTransfered = 0.0;
			TransferValue = _transferValue = 0.0;
			Units = _units = "";
			Location = _location = "";
			StoreFrom = _storeFrom = 0;
			StoreTo = _storeTo = 0;
			InsertedBy = _insertedBy = "";
			InsertedDateTime = _insertedDateTime = null;
			LastChangedBy = _lastChangedBy = "";
			LastChangedDateTime = _lastChangedDateTime = null;
			AddOnInit(true);
		}


        /// <summary>
        /// Copy Constructor
        /// </summary>
        /// <param name="nxfer">Object to copy.</param>
        /// <param name="clearPrimaryKey">Option to clear the primary key on the cloned object.</param>
		public NXfer(NXfer nxfer, bool clearPrimaryKey = true) : this()
        {
			// A null source leaves the empty object built by this(). In that case AddOnInit(false)
			// is not called; only the AddOnInit(true) from this() has run.
			if (nxfer != null)
            {
            // By default the key stays 0, so the copy saves as a new row. For example, copying an
            // object whose SeqNum is 42 gives SeqNum 0 and IsInsert true. Passing false keeps 42,
            // and the copy then updates the same row.
            if (clearPrimaryKey == false)
				{
					SeqNum = _seqNum = nxfer.SeqNum;
				}
				// The copied values also go into the snapshot fields. A copy that keeps its key
				// therefore has no changed columns until a property is edited, and an immediate
				// Save sends no UPDATE.
				SourceName = _sourceName = nxfer.SourceName;
				PrCode = _prCode = nxfer.PrCode;
				InventNum = _inventNum = nxfer.InventNum;
				InventName = _inventName = nxfer.InventName;
				InventDesc = _inventDesc = nxfer.InventDesc;
				TransferDate = _transferDate = nxfer.TransferDate;
				BeginningAmount = _beginningAmount = nxfer.BeginningAmount;
				AmountTransfered = _amountTransfered = nxfer.AmountTransfered;
				TransferValue = _transferValue = nxfer.TransferValue;
				Units = _units = nxfer.Units;
				Location = _location = nxfer.Location;
				StoreFrom = _storeFrom = nxfer.StoreFrom;
				StoreTo = _storeTo = nxfer.StoreTo;
				InsertedBy = _insertedBy = nxfer.InsertedBy;
				InsertedDateTime = _insertedDateTime = nxfer.InsertedDateTime;
				LastChangedBy = _lastChangedBy = nxfer.LastChangedBy;
				LastChangedDateTime = _lastChangedDateTime = nxfer.LastChangedDateTime;
				AddOnInit(false);
            }
        }

		/// <summary>
		/// Expects a reader already positioned on a row with the BASE_QUERY column layout. Get
		/// calls it only after reader.Read() returns true.
		/// </summary>
		internal NXfer(SqlDataReader rs) : this()
        {
			Init(rs);
			AddOnInit(false);
        }


        /// <summary>
        /// Helper method for populating this object from a database connection.
        /// </summary>
        /// <param name="rs">Database connection.</param>
		private void Init(SqlDataReader rs)
        {
			// The ordinals 0 to 17 follow the column order in BASE_QUERY, so reordering either one
			// breaks the load. Setting both the property and its field makes the loaded row the
			// new baseline for change detection.
			SeqNum = _seqNum = rs.GetInt32(0);
			// GetString throws on a database NULL. The string columns read this way must therefore
			// hold a value; only ordinals 15 and 17 go through the nullable helper.
			SourceName = _sourceName = Utilities.EvalStringIgnoreTab(rs.GetString(1));  // special cleaner method
			PrCode = _prCode = Utilities.EvalStringIgnoreTab(rs.GetString(2));  // special cleaner method
			InventNum = _inventNum = Utilities.EvalStringIgnoreTab(rs.GetString(3));  // special cleaner method
			InventName = _inventName = Utilities.EvalStringIgnoreTab(rs.GetString(4));  // special cleaner method
			InventDesc = _inventDesc = Utilities.EvalStringIgnoreTab(rs.GetString(5));  // special cleaner method
			// The column is read as text with GetString and turned into a Date by DateFromString.
			TransferDate = _transferDate = Zenlavo.Model.Types.Date.DateFromString(rs.GetString(6));
			BeginningAmount = _beginningAmount = rs.GetDouble(7);
			AmountTransfered = _amountTransfered = rs.GetDouble(8);
			TransferValue = _transferValue = rs.GetDouble(9);
			Units = _units = Utilities.EvalStringIgnoreTab(rs.GetString(10));  // special cleaner method
			Location = _location = Utilities.EvalStringIgnoreTab(rs.GetString(11));  // special cleaner method
			StoreFrom = _storeFrom = rs.GetInt32(12);
			StoreTo = _storeTo = rs.GetInt32(13);
			InsertedBy = _insertedBy = Utilities.EvalStringIgnoreTab(rs.GetString(14));  // special cleaner method
			// GetNullableDate is used here and at ordinal 17 so that a NULL timestamp becomes null
			// instead of throwing.
			InsertedDateTime = _insertedDateTime = SqlHelper.GetNullableDate(rs, 15);
			LastChangedBy = _lastChangedBy = Utilities.EvalStringIgnoreTab(rs.GetString(16));  // special cleaner method
			LastChangedDateTime = _lastChangedDateTime = SqlHelper.GetNullableDate(rs, 17);
        }

        #endregion
        #region Public / External Methods

        /// <summary>
        /// Merge the data from one business entity to this entity.
        /// </summary>
        /// <param name="nxfer">Object with new values.</param>
		public void Merge(NXfer nxfer)
        {
			/// <Remarks>
            /// This will complete overwrite any values on this object with values from the passed in object.
			/// It doesn't do anything for the primary key since that should never change.
            /// </Remarks>
        if (nxfer != null)
        {
				// Only the properties are set, not the snapshot fields. Every merged value that
				// differs from the loaded one is therefore sent as a changed column on the next
				// Save. SeqNum is not touched.
				SourceName = nxfer.SourceName;
				PrCode = nxfer.PrCode;
				InventNum = nxfer.InventNum;
				InventName = nxfer.InventName;
				InventDesc = nxfer.InventDesc;
				TransferDate = nxfer.TransferDate;
				BeginningAmount = nxfer.BeginningAmount;
				AmountTransfered = nxfer.AmountTransfered;
				TransferValue = nxfer.TransferValue;
				Units = nxfer.Units;
				Location = nxfer.Location;
				StoreFrom = nxfer.StoreFrom;
				StoreTo = nxfer.StoreTo;
				InsertedBy = nxfer.InsertedBy;
				// The audit properties are copied as well. Because LastChangedDateTime goes into
				// the UPDATE's WHERE clause, merging from another object also changes which row
				// version Save will match.
				InsertedDateTime = nxfer.InsertedDateTime;
				LastChangedBy = nxfer.LastChangedBy;
				LastChangedDateTime = nxfer.LastChangedDateTime;
			}

			// This runs whether or not nxfer was null.
			AddOnInit(false);

		}
        #endregion

        #region Properties

        /// <summary>
        /// Property for SeqNum (type integer)
        /// </summary>
		public int SeqNum { get; internal set; }

        /// <summary>
        /// Property for SourceName (type string).
        /// </summary>
        public string SourceName { get; set; }


        /// <summary>
        /// Property for PrCode (type string).
        /// </summary>
        public string PrCode { get; set; }


        /// <summary>
        /// Property for InventNum (type string).
        /// </summary>
        public string InventNum { get; set; }


        /// <summary>
        /// Property for InventName (type string).
        /// </summary>
        public string InventName { get; set; }


        /// <summary>
        /// Property for InventDesc (type string).
        /// </summary>
        public string InventDesc { get; set; }


        /// <summary>
        /// Property for TransferDate (type Date).
        /// </summary>
        public Zenlavo.Model.Types.Date TransferDate { get; set; }


        /// <summary>
        /// Property for BeginningAmount (type double).
        /// </summary>
        public double BeginningAmount { get; set; }


        /// <summary>
        /// Property for AmountTransfered (type double).
        /// </summary>
        public double AmountTransfered { get; set; }


        /// <summary>
        /// Property for TransferValue (type double).
        /// </summary>
        public double TransferValue { get; set; }


        /// <summary>
        /// Property for Units (type string).
        /// </summary>
        public string Units { get; set; }


        /// <summary>
        /// Property for Location (type string).
        /// </summary>
        public string Location { get; set; }


        /// <summary>
        /// Property for StoreFrom (type integer).
        /// </summary>
        public int StoreFrom { get; set; }


        /// <summary>
        /// Property for StoreTo (type integer).
        /// </summary>
        public int StoreTo { get; set; }


        /// <summary>
        /// Property for InsertedBy (type string).
        /// </summary>
		public string InsertedBy { get; internal set; }


        /// <summary>
        /// Property for InsertedDateTime (type DateTime).
        /// </summary>
		public DateTime? InsertedDateTime { get; internal set; }


        /// <summary>
        /// Property for LastChangedBy (type string).
        /// </summary>
		public string LastChangedBy { get; internal set; }


        /// <summary>
        /// Property for LastChangedDateTime (type DateTime).
        /// </summary>
		public DateTime? LastChangedDateTime { get; internal set; }

        /// <summary>
        /// Flag indicating if the object exists on the database.
        /// </summary>
        /// <remarks>
        /// It makes this determination based on the state of the primary key(s).
        /// </remarks>
        public override bool ExistsInDatabase
        {
            // Any nonzero key, including a negative one, counts as an existing row. Only 0 sends
            // Save down the insert path.
            get { return this.SeqNum != 0; }
        }


        /// <summary>
        /// Flag indicating if the object will be inserted.
        /// </summary>
        public override bool IsInsert
        {
            // This is the inverse of ExistsInDatabase; Save itself tests ExistsInDatabase
            // directly.
            get { return !this.ExistsInDatabase; }
        }

        /// <summary>
        /// Gets default user friendly identity of this object.
        /// </summary>
        public override string DefaultFriendlyIdentity
        {
            get
            {
                // Returns the key as text, which is "0" for an object that has not been saved yet.
                return this.SeqNum.ToString();
            }
        }

        /// <summary>
        /// Gets default user friendly name of this object type.
        /// </summary>
        public override string DefaultFriendlyName
        {
            get{ return TABLE; }
        }

		/// <summary>
		/// Shared by the catch blocks in Save, Refresh, both Get overloads and Delete. Each of them
		/// logs the exception and turns it into a return value instead of rethrowing.
		/// </summary>
		private static readonly NLog.Logger LOG = LogManager.GetLogger(typeof(NXfer).FullName);
        #endregion
        #region CRUD Methods

        /// <summary>
        /// Save to database.
        /// </summary>
        /// <param name="skipValidation">Option to skip validation.</param>
        /// <returns>
        /// Response of the save operation.
        /// Validation and general database execution failures will be in the generic response.
        /// Database constraint failures wil be in the appropriate table error collection.
        /// </returns>
        public override OperationResponseList Save(bool skipValidation = false)
        {
			// The result stays null until a branch knows whether this is an update or an insert.
			// The catch block creates one if an exception happens before that point.
			OperationResponseList retValue = null;
			IDataValidator validator = null;
            try
            {
                // Each Save uses its own command and disposes it when done, so parameters never
                // carry over between calls.
                using (var sqlCommand = DbLogon.SqlCommand)
                {
                    if (ExistsInDatabase) //UPDATE.
                    {
			        	retValue = new OperationResponseList(ModelOperation.Update, skipValidation, this);

						// PreSave runs before validation and before any SQL text is built.
						PreSave(retValue, skipValidation);

                        // When skipValidation is true, no validator is created and Validation is
                        // left unset.
                        if (!skipValidation)
                        {
                            validator = this.GetDataValidator();
			        		retValue.Validation = validator.Validate(ModelOperation.Update);
                        }

			        	// On a validation error, no SQL is built and PostSave is not called.
			        	if (!retValue.IsError)
                        {
							// firstColumn decides whether a comma goes before the next assignment.
							// dirtyFlag records whether any column was added at all.
							bool firstColumn = true;
							bool dirtyFlag = false;

							sqlCommand.CommandText = "UPDATE [dbo].[NXfer] SET ";
							// A column enters the SET list only when its property differs from its
							// snapshot field. For example, if only PrCode and StoreTo changed, the
							// text becomes "UPDATE [dbo].[NXfer] SET
							// [PrCode]=@PrCode,[StoreTo]=@StoreTo WHERE ...". The key and audit
							// columns are never in the list.
							if (SourceName != _sourceName)
							{
								sqlCommand.CommandText += (firstColumn ? "" : ",") + "[SourceName]=@SourceName";
								SqlHelper.AddWithValue(sqlCommand, "@SourceName", SqlDbType.VarChar, SOURCENAME_SIZE, AbstractBaseModel.EvalSqlString(false, true, this.SourceName));
								dirtyFlag = true;
								firstColumn = false;
							}

							if (PrCode != _prCode)
							{
								sqlCommand.CommandText += (firstColumn ? "" : ",") + "[PrCode]=@PrCode";
								SqlHelper.AddWithValue(sqlCommand, "@PrCode", SqlDbType.VarChar, PRCODE_SIZE, AbstractBaseModel.EvalSqlString(false, true, this.PrCode));
								dirtyFlag = true;
								firstColumn = false;
							}

							if (InventNum != _inventNum)
							{
								sqlCommand.CommandText += (firstColumn ? "" : ",") + "[InventNum]=@InventNum";
								SqlHelper.AddWithValue(sqlCommand, "@InventNum", SqlDbType.VarChar, INVENTNUM_SIZE, AbstractBaseModel.EvalSqlString(false, true, this.InventNum));
								dirtyFlag = true;
								firstColumn = false;
							}

							if (InventName != _inventName)
							{
								sqlCommand.CommandText += (firstColumn ? "" : ",") + "[InventName]=@InventName";
								SqlHelper.AddWithValue(sqlCommand, "@InventName", SqlDbType.VarChar, INVENTNAME_SIZE, AbstractBaseModel.EvalSqlString(false, true, this.InventName));
								dirtyFlag = true;
								firstColumn = false;
							}

							if (InventDesc != _inventDesc)
							{
								sqlCommand.CommandText += (firstColumn ? "" : ",") + "[InventDesc]=@InventDesc";
								SqlHelper.AddWithValue(sqlCommand, "@InventDesc", SqlDbType.VarChar, INVENTDESC_SIZE, AbstractBaseModel.EvalSqlString(false, true, this.InventDesc));
								dirtyFlag = true;
								firstColumn = false;
							}

							// Whether this != compares dates by value or by reference depends on
							// the Date type's operators.
							if (TransferDate != _transferDate)
							{
								sqlCommand.CommandText += (firstColumn ? "" : ",") + "[TransferDate]=@TransferDate";
								SqlHelper.AddWithValue(sqlCommand, "@TransferDate", this.TransferDate);
								dirtyFlag = true;
								firstColumn = false;
							}

							if (BeginningAmount != _beginningAmount)
							{
								sqlCommand.CommandText += (firstColumn ? "" : ",") + "[BeginningAmount]=@BeginningAmount";
								SqlHelper.AddWithValue(sqlCommand, "@BeginningAmount", this.BeginningAmount);
								dirtyFlag = true;
								firstColumn = false;
							}

							if (AmountTransfered != _amountTransfered)
							{
								sqlCommand.CommandText += (firstColumn ? "" : ",") + "[AmountTransfered]=@AmountTransfered";
								SqlHelper.AddWithValue(sqlCommand, "@AmountTransfered", this.AmountTransfered);
								dirtyFlag = true;
								firstColumn = false;
							}

							if (TransferValue != _transferValue)
							{
								sqlCommand.CommandText += (firstColumn ? "" : ",") + "[TransferValue]=@TransferValue";
								SqlHelper.AddWithValue(sqlCommand, "@TransferValue", this.TransferValue);
								dirtyFlag = true;
								firstColumn = false;
							}

							if (Units != _units)
							{
								sqlCommand.CommandText += (firstColumn ? "" : ",") + "[Units]=@Units";
								SqlHelper.AddWithValue(sqlCommand, "@Units", SqlDbType.VarChar, UNITS_SIZE, AbstractBaseModel.EvalSqlString(false, true, this.Units));
								dirtyFlag = true;
								firstColumn = false;
							}

							if (Location != _location)
							{
								sqlCommand.CommandText += (firstColumn ? "" : ",") + "[Location]=@Location";
								SqlHelper.AddWithValue(sqlCommand, "@Location", SqlDbType.VarChar, LOCATION_SIZE, AbstractBaseModel.EvalSqlString(false, true, this.Location));
								dirtyFlag = true;
								firstColumn = false;
							}

							if (StoreFrom != _storeFrom)
							{
								sqlCommand.CommandText += (firstColumn ? "" : ",") + "[StoreFrom]=@StoreFrom";
								SqlHelper.AddWithValue(sqlCommand, "@StoreFrom", this.StoreFrom);
								dirtyFlag = true;
								firstColumn = false;
							}

							if (StoreTo != _storeTo)
							{
								sqlCommand.CommandText += (firstColumn ? "" : ",") + "[StoreTo]=@StoreTo";
								SqlHelper.AddWithValue(sqlCommand, "@StoreTo", this.StoreTo);
								dirtyFlag = true;
								firstColumn = false;
							}


							// The WHERE clause and the @SeqNum parameter are appended even when no
							// column changed; that text is only sent if dirtyFlag is set.
							sqlCommand.CommandText += " WHERE [SeqNum]=@SeqNum ";
							SqlHelper.AddWithValue(sqlCommand, "@SeqNum", this.SeqNum);

							// The row matches only while its LastChangedDateTime still equals the
							// value this object holds. IS NULL is needed because "= NULL" never
							// matches in SQL.
							if (LastChangedDateTime == null)
							{
								sqlCommand.CommandText += "AND [LastChangedDateTime] IS NULL";
							}
							else
							{
								sqlCommand.CommandText += "AND [LastChangedDateTime]=@LastChangedDateTime";
								// The cast unwraps the nullable, which this branch has already
								// found to be non-null.
								SqlHelper.AddWithValue(sqlCommand, "@LastChangedDateTime", (DateTime) this.LastChangedDateTime);
							}

							// With no changed columns, no SQL runs, no "Save" result is added and
							// Refresh is skipped, but PostSave still runs.
							if (dirtyFlag == true)
							{
								SqlResponse sqlRetValue = SqlHelper.ExecuteUpdateWithErrorReporting(sqlCommand, 1);
								retValue.AddResult("Save", sqlRetValue);
								// Refresh reloads the row into both the properties and the
								// snapshot fields. The next Save then finds no changes unless
								// properties are edited again.
								if (!sqlRetValue.IsError) { Refresh(); }
							}

			            	PostSave(retValue, skipValidation);
			        	}
			    	}
					else //INSERT
			    	{
			        	retValue = new OperationResponseList(ModelOperation.Insert, skipValidation, this);

						PreSave(retValue, skipValidation);

                        if (!skipValidation)
                        {
                            validator = this.GetDataValidator();
			        		retValue.Validation = validator.Validate(ModelOperation.Insert);
                        }

			        	if (!retValue.IsError)
                        {
							// SeqNum and the four audit columns are left out. The key comes back
							// from the identity value read after the insert.
							sqlCommand.CommandText = "INSERT INTO [dbo].[NXfer] ([SourceName],[PrCode],[InventNum],[InventName],[InventDesc],[TransferDate],[BeginningAmount],[AmountTransfered],[TransferValue],[Units],[Location],[StoreFrom],[StoreTo]) VALUES (@SourceName,@PrCode,@InventNum,@InventName,@InventDesc,@TransferDate,@BeginningAmount,@AmountTransfered,@TransferValue,@Units,@Location,@StoreFrom,@StoreTo)";

							SqlHelper.AddWithValue(sqlCommand, "@SourceName", SqlDbType.VarChar, SOURCENAME_SIZE, AbstractBaseModel.EvalSqlString(false, true, this.SourceName));
							SqlHelper.AddWithValue(sqlCommand, "@PrCode", SqlDbType.VarChar, PRCODE_SIZE, AbstractBaseModel.EvalSqlString(false, true, this.PrCode));
							SqlHelper.AddWithValue(sqlCommand, "@InventNum", SqlDbType.VarChar, INVENTNUM_SIZE, AbstractBaseModel.EvalSqlString(false, true, this.InventNum));
							SqlHelper.AddWithValue(sqlCommand, "@InventName", SqlDbType.VarChar, INVENTNAME_SIZE, AbstractBaseModel.EvalSqlString(false, true, this.InventName));
							SqlHelper.AddWithValue(sqlCommand, "@InventDesc", SqlDbType.VarChar, INVENTDESC_SIZE, AbstractBaseModel.EvalSqlString(false, true, this.InventDesc));
							SqlHelper.AddWithValue(sqlCommand, "@TransferDate", this.TransferDate);
							SqlHelper.AddWithValue(sqlCommand, "@BeginningAmount", this.BeginningAmount);
							SqlHelper.AddWithValue(sqlCommand, "@AmountTransfered", this.AmountTransfered);
							SqlHelper.AddWithValue(sqlCommand, "@TransferValue", this.TransferValue);
							SqlHelper.AddWithValue(sqlCommand, "@Units", SqlDbType.VarChar, UNITS_SIZE, AbstractBaseModel.EvalSqlString(false, true, this.Units));
							SqlHelper.AddWithValue(sqlCommand, "@Location", SqlDbType.VarChar, LOCATION_SIZE, AbstractBaseModel.EvalSqlString(false, true, this.Location));
							SqlHelper.AddWithValue(sqlCommand, "@StoreFrom", this.StoreFrom);
							SqlHelper.AddWithValue(sqlCommand, "@StoreTo", this.StoreTo);
							SqlResponse sqlRetValue = SqlHelper.ExecuteInsertWithIdentityWithErrorReporting(sqlCommand);
							retValue.AddResult("Save", sqlRetValue);

							if (!sqlRetValue.IsError)
							{
								// The key must be set before Refresh, because Refresh selects by
								// SeqNum. With the order reversed, it would query key 0 and find
								// no row.
								this.SeqNum = sqlRetValue.Identity;
								Refresh();
							}

							PostSave(retValue, skipValidation);
			        	}
			    	}
				}
			}
            catch (Exception ex)
            {
                LOG.Error(ex);
                if (retValue == null) retValue = new OperationResponseList(ExistsInDatabase ? ModelOperation.Update : ModelOperation.Insert, skipValidation, this);
                retValue.AddResult("Save", ex);
            }

			return retValue;
        }


        /// <summary>
        /// Reloads the row for the current SeqNum, overwriting both properties and snapshot fields,
        /// so unsaved edits are lost. Returns false both when no row matches, leaving the object
        /// unchanged, and when an exception is caught.
        /// </summary>
        public override bool Refresh()
        {
            bool retValue = false;

            try
            {
                using (var sqlCommand = DbLogon.SqlCommand)
                {
			        // BASE_QUERY ends with a space, so the WHERE clause can be appended directly.
			        sqlCommand.CommandText = BASE_QUERY + "WHERE [SeqNum]=@SeqNum";
					SqlHelper.AddWithValue(sqlCommand, "@SeqNum", SeqNum);

			        using (var reader = sqlCommand.ExecuteReader())
			        {
			            if (reader.Read())
			            {
							Init(reader);
							retValue = true;
			            }
			        }
			    }
            }
            catch (Exception ex)
            {
                LOG.Error(ex);
                retValue = false;
            }
            return retValue;
        }

        /// <summary>
        /// Returns null both when no row has this key and when the query throws. The caller cannot
        /// tell the two cases apart, except through the log.
        /// </summary>
        public static NXfer Get(int SeqNum)
        {
			NXfer retValue = null;

            try
            {
                using (var sqlCommand = DbLogon.SqlCommand)
                {
			        sqlCommand.CommandText = BASE_QUERY + "WHERE [SeqNum]=@SeqNum";
					SqlHelper.AddWithValue(sqlCommand, "@SeqNum", SeqNum);

			        using (var reader = sqlCommand.ExecuteReader())
			        {
			            if (reader.Read())
			            {
							retValue = new NXfer(reader);
			            }
			        }
			    }
            }
            catch (Exception ex)
            {
                LOG.Error(ex);
                retValue = null;
            }

			return retValue;
		}



        /// <summary>
        /// Loads every row whose key is in the list in one query. BASE_QUERY has no ORDER BY, so
        /// the results are not tied to the order of the input list.
        /// </summary>
        public static List<NXfer> Get(List<int> SeqNum)
        {
            var retList = new List<NXfer>();

            try
            {
                using (var sqlCommand = DbLogon.SqlCommand)
                {
			        sqlCommand.CommandText = BASE_QUERY + "WHERE ";

					// AddSqlInClause supplies the whole condition after the "WHERE " already in
					// the text, using parameters named from the "@Param" prefix.
					SqlHelper.AddSqlInClause(sqlCommand, "@Param", "[SeqNum]", SeqNum);

			        using (var reader = sqlCommand.ExecuteReader())
			        {
			            while (reader.Read())
			            {
							retList.Add(new NXfer(reader));
			            }
			        }
			    }
            }
            catch (Exception ex)
            {
                LOG.Error(ex);
                // On any error, the partly filled list is discarded and an empty list is returned.
                // An empty result can therefore mean no matches or a failure.
                retList = new List<NXfer>();
            }

			return retList;
		}


        /// <summary>
        /// Reset all values on this object to the what they were when the object was instantiated.
        /// </summary>
		public void ResetFromCached()
        {
			// Restores every column, including the key, from the snapshot taken at construction or
			// at the last Init. This undoes edits made since then; Merge edits are undone too.
			SeqNum = _seqNum;
			SourceName = _sourceName;
			PrCode = _prCode;
			InventNum = _inventNum;
			InventName = _inventName;
			InventDesc = _inventDesc;
			TransferDate = _transferDate;
			BeginningAmount = _beginningAmount;
			AmountTransfered = _amountTransfered;
			TransferValue = _transferValue;
			Units = _units;
			Location = _location;
			StoreFrom = _storeFrom;
			StoreTo = _storeTo;
			InsertedBy = _insertedBy;
			InsertedDateTime = _insertedDateTime;
			LastChangedBy = _lastChangedBy;
			LastChangedDateTime = _lastChangedDateTime;
		}

        /// <summary>
        /// Delete from database.
        /// </summary>
        /// <param name="skipValidation">Option to skip validation.</param>
        /// <returns>
        /// Response of the delete operation.
        /// Validation and general database execution failures will be in the generic response.
        /// </returns>
        public override OperationResponseList Delete(bool skipValidation = false)
        {
			// The result is created up front so that the catch block always has one to add the
			// exception to.
			OperationResponseList retValue = new OperationResponseList(ModelOperation.Delete, skipValidation, this);
			IDataValidator validator = null;

            try
            {
                using (var sqlCommand = DbLogon.SqlCommand)
                {
                    if (!skipValidation)
                    {
                        validator = this.GetDataValidator();
		        		retValue.Validation = validator.Validate(ModelOperation.Delete);
                    }

		        	if (!retValue.IsError)
                    {
						// Unlike the UPDATE, the delete matches on the key alone, with no
						// LastChangedDateTime check.
						sqlCommand.CommandText = "DELETE FROM [dbo].[NXfer] WHERE [SeqNum]=@SeqNum";

						SqlHelper.AddWithValue(sqlCommand, "@SeqNum", this.SeqNum);
						SqlResponse sqlRetValue = SqlHelper.ExecuteDeleteWithErrorReporting(sqlCommand);
						retValue.AddResult("Delete", sqlRetValue);

						// PostDelete runs after the SQL result is recorded, whether or not the
						// delete succeeded.
						PostDelete(retValue);

						if (!sqlRetValue.IsError)
						{
							// On success, the key and audit values are cleared so the object reads
							// as not in the database, and a later Save would insert it again. The
							// data columns keep their values.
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
                retValue.AddResult("Delete", ex);
            }

			return retValue;
        }

		/// <summary>
		/// The column order here must match the ordinals in Init. WITH(NOLOCK) reads without shared
		/// locks, so a read can see rows that another transaction has not yet committed. The
		/// trailing space lets callers append WHERE directly.
		/// </summary>
		internal static string BASE_QUERY = "SELECT [NXfer].[SeqNum],[NXfer].[SourceName],[NXfer].[PrCode],[NXfer].[InventNum],[NXfer].[InventName],[NXfer].[InventDesc],[NXfer].[TransferDate],[NXfer].[BeginningAmount],[NXfer].[AmountTransfered],[NXfer].[TransferValue],[NXfer].[Units],[NXfer].[Location],[NXfer].[StoreFrom],[NXfer].[StoreTo],[NXfer].[InsertedBy],[NXfer].[InsertedDateTime],[NXfer].[LastChangedBy],[NXfer].[LastChangedDateTime] FROM [dbo].[NXfer] WITH(NOLOCK) ";
        #endregion

        #region Object overrides

        /// <summary>
        /// Retreive the string identity of the object type.
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
			// Returns the table's type name rather than the key, so two objects of this type
			// always print the same.
			return "NXfer";
        }

        /// <summary>
        /// Equality depends only on SeqNum. Two unsaved objects, both with key 0, are therefore
        /// equal whatever their other values.
        /// </summary>
        public override bool Equals(object obj)
        {
            // If parameter is null return false.
            if (obj == null)
                return false;

            // If parameter cannot be cast to NXfer return false.
            if (!(obj is NXfer objNXfer))
                return false;

            // Return true if the fields match:
            return ((objNXfer.SeqNum == this.SeqNum));
        }

        /// <summary>
        /// Hash code based on the primary key.
        /// </summary>
        public override int GetHashCode()
        {
            // This matches Equals by hashing only the key. Because Save and Delete change SeqNum,
            // an object's hash changes with them.
            return this.SeqNum.GetHashCode();
        }
        #endregion

    }
}
