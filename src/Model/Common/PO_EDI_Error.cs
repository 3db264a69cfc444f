/*
 * Models one row of the PO_EDI_Error table. Each column is a public property, and a private field
 * holds a cached copy of the value last loaded or set. Constructors build an empty instance, a
 * copy of another instance, or one filled from a reader row through Init. Save inserts when SeqNum
 * is 0 and otherwise updates, sending only the properties that differ from the cached fields, then
 * calls Refresh after a successful write so properties and cache match the stored row again. Get
 * loads rows by SeqNum, Delete removes the row and clears the key and audit fields, and Equals and
 * GetHashCode use SeqNum alone.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Text;
using NLog;
using Zenlavo.Model.Validation;
using Zenlavo.Utility;

namespace Zenlavo.Model.Common
{
    /// <summary>
    /// Overrides the base model's existence, identity, save, refresh and delete members, and calls
    /// PreSave, PostSave, PostDelete, AddOnInit and GetDataValidator around its own steps.
    /// </summary>
    public class PO_EDI_Error : AbstractModel
    {
		private static readonly Logger LOG = LogManager.GetLogger(typeof(PO_EDI_Error).FullName);
		/// <summary>
		/// Table and column name strings for outside callers; the SQL in this class writes these
		/// names literally rather than building them from these constants.
		/// </summary>
		public static readonly string TABLE = "PO_EDI_Error";
		public static readonly string CN_SeqNum = "SeqNum";
		public static readonly string CN_PO_Num = "PO_Num";
		public static readonly string CN_PO_Line = "PO_Line";
		public static readonly string CN_Control_Num = "Control_Num";
		public static readonly string CN_Pass_Fail = "Pass_Fail";
		public static readonly string CN_Error_Code = "Error_Code";
		public static readonly string CN_Doc_Type = "Doc_Type";
		public static readonly string CN_Doc_ID = "Doc_ID";
		public static readonly string CN_Vendor_DUNS = "Vendor_DUNS";
		public static readonly string CN_Date = "Date";
		public static readonly string CN_Time = "Time";
		public static readonly string CN_Times_Rep = "Times_Rep";
		public static readonly string CN_InsertedBy = "InsertedBy";
		public static readonly string CN_InsertedDateTime = "InsertedDateTime";
		public static readonly string CN_LastChangedBy = "LastChangedBy";
		public static readonly string CN_LastChangedDateTime = "LastChangedDateTime";

   		
		/// <summary>
		/// Length limits for the two audit user-name columns.
		/// </summary>
		public static readonly int INSERTEDBY_SIZE = 100;
		public static readonly int LASTCHANGEDBY_SIZE = 100;
		
		
		#region BASE_QUERY
		/// <summary>
		/// Init reads columns by ordinal in exactly this order, so adding, removing or moving a
		/// column here needs the same change there. The trailing space lets callers append "WHERE
		/// ..." directly. WITH(NOLOCK) lets reads proceed without waiting on other transactions'
		/// locks, at the cost of possibly seeing uncommitted data.
		/// </summary>
		internal static string BASE_QUERY = "SELECT" +  
			" [PO_EDI_Error].[SeqNum]," + 
			"[PO_EDI_Error].[PO_Num]," + 
			"[PO_EDI_Error].[PO_Line]," + 
			"[PO_EDI_Error].[Control_Num]," + 
			"[PO_EDI_Error].[Pass_Fail]," + 
			"[PO_EDI_Error].[Error_Code]," + 
			"[PO_EDI_Error].[Doc_Type]," + 
			"[PO_EDI_Error].[Doc_ID]," + 
			"[PO_EDI_Error].[Vendor_DUNS]," + 
			"[PO_EDI_Error].[Date]," + 
			"[PO_EDI_Error].[Time]," + 
			"[PO_EDI_Error].[Times_Rep]," + 
			"[PO_EDI_Error].[InsertedBy]," + 
			"[PO_EDI_Error].[InsertedDateTime]," + 
			"[PO_EDI_Error].[LastChangedBy]," + 
			"[PO_EDI_Error].[LastChangedDateTime]" + 
			" FROM [dbo].[PO_EDI_Error] WITH(NOLOCK) ";
		#endregion
		
		
 		#region private members
		/// <summary>
		/// Cached column values as last loaded, constructed or copied in. Save compares each
		/// property against its field here to decide which columns enter the UPDATE, and
		/// ResetFromCached copies these back onto the properties.
		/// </summary>
		private int _seqNum = 0;
		private string _pO_Num = "";
		private int _pO_Line = 0;
		private int _control_Num = 0;
		private int _pass_Fail = 0;
		private int _error_Code = 0;
		private int _doc_Type = 0;
		private int _doc_ID = 0;
		private int _vendor_DUNS = 0;
		private int _date = 0;
		private int _time = 0;
		private int _times_Rep = 0;
		private string _insertedBy = "";
		/// <summary>
		/// Null stands for a database NULL; Save's WHERE clause depends on whether
		/// LastChangedDateTime is null.
		/// </summary>
		DateTime? _insertedDateTime = null;
		private string _lastChangedBy = "";
		DateTime? _lastChangedDateTime = null;
		#endregion
		
		#region constructors
        public PO_EDI_Error()
            : base()
        {
			// Property and cache are set to the same defaults, so a new instance has no pending
			// changes, and SeqNum 0 marks it as not yet stored.
			SeqNum = _seqNum = 0;
			PO_Num = _pO_Num = "";
			PO_Line = _pO_Line = 0;
			Control_Num = _control_Num = 0;
			Pass_Fail = _pass_Fail = 0;
			Error_Code = _error_Code = 0;
			Doc_Type = _doc_Type = 0;
			Doc_ID = _doc_ID = 0;
			Vendor_DUNS = _vendor_DUNS = 0;
			Date = _date = 0;
			Time = _time = 0;
			Times_Rep = _times_Rep = 0;
			InsertedBy = _insertedBy = "";
			InsertedDateTime = _insertedDateTime = null;
			LastChangedBy = _lastChangedBy = "";
			LastChangedDateTime = _lastChangedDateTime = null;

			
            //Add additional constructor logic here
            AddOnInit(true);
        }
 
        /// <summary>
        /// The base constructor first sets defaults and calls AddOnInit(true); with a null source
        /// nothing more happens and AddOnInit(false) is not called.
        /// </summary>
        public PO_EDI_Error(PO_EDI_Error po_edi_error, bool clearPrimaryKey = true)
            : this()
        {
			if(po_edi_error != null)
			{
				// By default SeqNum stays 0, so saving the copy inserts a new row; keeping the key
				// makes the copy Equal to the source and makes Save update the same row.
				if(clearPrimaryKey == false)
				{
					SeqNum = _seqNum = po_edi_error.SeqNum;
				}

				// The cache is filled from the source's current property values, not its cache, so
				// the copy starts with no pending changes relative to those values.
				PO_Num = _pO_Num = po_edi_error.PO_Num;
				PO_Line = _pO_Line = po_edi_error.PO_Line;
				Control_Num = _control_Num = po_edi_error.Control_Num;
				Pass_Fail = _pass_Fail = po_edi_error.Pass_Fail;
				Error_Code = _error_Code = po_edi_error.Error_Code;
				Doc_Type = _doc_Type = po_edi_error.Doc_Type;
				Doc_ID = _doc_ID = po_edi_error.Doc_ID;
				Vendor_DUNS = _vendor_DUNS = po_edi_error.Vendor_DUNS;
				Date = _date = po_edi_error.Date;
				Time = _time = po_edi_error.Time;
				Times_Rep = _times_Rep = po_edi_error.Times_Rep;
				InsertedBy = _insertedBy = po_edi_error.InsertedBy;
				InsertedDateTime = _insertedDateTime = po_edi_error.InsertedDateTime;
				LastChangedBy = _lastChangedBy = po_edi_error.LastChangedBy;
				LastChangedDateTime = _lastChangedDateTime = po_edi_error.LastChangedDateTime;

				//Add additional constructor logic here
				AddOnInit(false);
			}
        }

        /// <summary>
        /// Used only by the DAL.
		/// Used by the Get methods to instantiate a PO_EDI_Error from the database
		/// Should never be polluted with additional logic.
        /// </summary>
        internal PO_EDI_Error(SqlDataReader rs)
            : this()
        {
            // The reader must already be positioned on a row by Read and return BASE_QUERY's
            // columns in its order.
            Init(rs);

			//Add additional constructor logic here
			AddOnInit(false);
        }
		#endregion

		#region Initialization
		/// <summary>
		/// Used by the Get methods to initialize a new PO_EDI_Error from the database.
		/// Should never be polluted with additional logic.
		/// </summary>
		private void Init(SqlDataReader rs)
        {
            // GetInt32 and GetString throw on a database NULL, so those columns must hold values;
            // only the two date columns go through GetNullableDate and can come back as null.
            // Filling both property and cache means a freshly read row has no pending changes.
            this.SeqNum = _seqNum = rs.GetInt32(0);
            this.PO_Num = _pO_Num = Utilities.EvalStringIgnoreTab(rs.GetString(1));
            this.PO_Line = _pO_Line = rs.GetInt32(2);
            this.Control_Num = _control_Num = rs.GetInt32(3);
            this.Pass_Fail = _pass_Fail = rs.GetInt32(4);
            this.Error_Code = _error_Code = rs.GetInt32(5);
            this.Doc_Type = _doc_Type = rs.GetInt32(6);
            this.Doc_ID = _doc_ID = rs.GetInt32(7);
            this.Vendor_DUNS = _vendor_DUNS = rs.GetInt32(8);
            this.Date = _date = rs.GetInt32(9);
            this.Time = _time = rs.GetInt32(10);
            this.Times_Rep = _times_Rep = rs.GetInt32(11);
            this.InsertedBy = _insertedBy = Utilities.EvalStringIgnoreTab(rs.GetString(12));
            this.InsertedDateTime = _insertedDateTime = (SqlHelper.GetNullableDate(rs, 13));
            this.LastChangedBy = _lastChangedBy = Utilities.EvalStringIgnoreTab(rs.GetString(14));
            this.LastChangedDateTime = _lastChangedDateTime = (SqlHelper.GetNullableDate(rs, 15));
        }
		#endregion

		#region public methods
        /// <summary>
        /// Copies every column except SeqNum onto the properties only, leaving the cache untouched,
        /// so a later Save sends whichever merged values differ from the cached ones. A null
        /// argument copies nothing, but AddOnInit(false) still runs.
        /// </summary>
        public void Merge(PO_EDI_Error po_edi_error)
        {
            if (po_edi_error != null)
            {
				PO_Num = po_edi_error.PO_Num;
				PO_Line = po_edi_error.PO_Line;
				Control_Num = po_edi_error.Control_Num;
				Pass_Fail = po_edi_error.Pass_Fail;
				Error_Code = po_edi_error.Error_Code;
				Doc_Type = po_edi_error.Doc_Type;
				Doc_ID = po_edi_error.Doc_ID;
				Vendor_DUNS = po_edi_error.Vendor_DUNS;
				Date = po_edi_error.Date;
				Time = po_edi_error.Time;
				Times_Rep = po_edi_error.Times_Rep;
				// Save never writes the audit columns, so these merged values only last until a
				// Refresh replaces them with the stored ones.
				InsertedBy = po_edi_error.InsertedBy;
				InsertedDateTime = po_edi_error.InsertedDateTime;
				LastChangedBy = po_edi_error.LastChangedBy;
				LastChangedDateTime = po_edi_error.LastChangedDateTime;
            }

			//Add additional merge logic here
			AddOnInit(false);
        }
		#endregion

		#region public properties
		/// <summary>
		/// Identity key: 0 means not stored. It is set from the reader, from the inserted row's
		/// identity, or back to 0 by Delete.
		/// </summary>
		public int SeqNum { get; internal set; }
		public string PO_Num { get; set; }
		public int PO_Line { get; set; }
		public int Control_Num { get; set; }
		public int Pass_Fail { get; set; }
		public int Error_Code { get; set; }
		public int Doc_Type { get; set; }
		public int Doc_ID { get; set; }
		public int Vendor_DUNS { get; set; }
		public int Date { get; set; }
		public int Time { get; set; }
		public int Times_Rep { get; set; }
        /// <summary>
        /// This is only settable via the DAL.
        /// </summary>
		public string InsertedBy { get; internal set; }
        /// <summary>
        /// This is only settable via the DAL.
        /// </summary>
        public DateTime? InsertedDateTime { get; internal set; }
        /// <summary>
        /// This is only settable via the DAL.
        /// </summary>
		public string LastChangedBy { get; internal set; }
        /// <summary>
        /// This is only settable via the DAL.
        /// </summary>
        public DateTime? LastChangedDateTime { get; internal set; }
		#endregion
		
		#region overrides
        /// <summary>
        /// Checks whether this exists in the db.
        /// </summary>
        /// <returns>true if it exists in the db</returns>
        public override bool ExistsInDatabase
        {
			get
            {
				// Any nonzero SeqNum counts as existing, even one for which no row is stored.
				return SeqNum != 0;
            }
        }

        /// <summary>
        /// Checks whether a save operation should be done from scratch or is an update.
        /// </summary>
        /// <returns>true if this is a save operation from scratch or is an update</returns>
        public override bool IsInsert
        {
            get
            {
				return (ExistsInDatabase == false);
            }
        }

        /// <summary>
        /// Provides a friendly identity to the model.
        /// </summary>
        public override string DefaultFriendlyIdentity
        {
            get
            {
				// Unsaved instances all report "0".
				return SeqNum.ToString();
            }
        }

		/// <summary>
		/// Provides a friendly name to the model.  
		/// </summary>
		public override string DefaultFriendlyName
		{
			get { return TABLE; }
		}

        /// <summary>
        /// This saves the Model to the database.
        /// </summary>
        public override OperationResponseList Save(bool skipValidation = false)
        {
			// This stays null until one of the branches creates it; the catch block creates it
			// if an exception is thrown before that point.
			OperationResponseList response = null;

			IDataValidator validator = null;

			try
			{
				// One command serves whichever branch runs and is disposed when the using block
				// ends.
				using(SqlCommand cmd = Database.DbLogon.SqlCommand)
				{
					//if record already exists, do an update.
					if (ExistsInDatabase == true)
					{
						// The response exists before PreSave so the hook and the validator can
						// record into it; if it then reports an error, no SQL runs and PostSave is
						// skipped.
						response = new OperationResponseList(ModelOperation.Update, skipValidation, this);

                        this.PreSave(response, skipValidation);

						// With skipValidation true no validator runs and response.Validation is
						// left unset.
						if(skipValidation == false)
						{
							validator = GetDataValidator();
							response.Validation = validator.Validate(ModelOperation.Update);
						}

						if (response.IsError == false)
						{
							// seperatorFlagU stays true until the first changed column is
							// appended, so only later items get a leading comma;
							// shouldSaveChangesU records whether any column changed. Example: if
							// only PO_Line and Time differ from the cache, the text becomes
							// "UPDATE [dbo].[PO_EDI_Error] SET [PO_Line]=@PO_Line,[Time]=@Time
							// WHERE ...".
							bool seperatorFlagU = true;
							bool shouldSaveChangesU = false;

							cmd.CommandText = "UPDATE [dbo].[PO_EDI_Error] SET ";

							// Comparison is against the cached value, so a column whose property
							// was changed and then set back is not sent. PO_Num is sent as an
							// 8-character Char parameter.
							if (PO_Num != _pO_Num)
							{
								cmd.CommandText += (seperatorFlagU ? "" : ",") + "[PO_Num]=@PO_Num";
								SqlHelper.AddWithValue(cmd, "@PO_Num", SqlDbType.Char, 8, EvalSqlString(false, true, PO_Num));
								shouldSaveChangesU = true; seperatorFlagU = false;
							}
							if (PO_Line != _pO_Line)
							{
								cmd.CommandText += (seperatorFlagU ? "" : ",") + "[PO_Line]=@PO_Line";
								SqlHelper.AddWithValue(cmd, "@PO_Line", PO_Line);
								shouldSaveChangesU = true; seperatorFlagU = false;
							}
							if (Control_Num != _control_Num)
							{
								cmd.CommandText += (seperatorFlagU ? "" : ",") + "[Control_Num]=@Control_Num";
								SqlHelper.AddWithValue(cmd, "@Control_Num", Control_Num);
								shouldSaveChangesU = true; seperatorFlagU = false;
							}
							if (Pass_Fail != _pass_Fail)
							{
								cmd.CommandText += (seperatorFlagU ? "" : ",") + "[Pass_Fail]=@Pass_Fail";
								SqlHelper.AddWithValue(cmd, "@Pass_Fail", Pass_Fail);
								shouldSaveChangesU = true; seperatorFlagU = false;
							}
							if (Error_Code != _error_Code)
							{
								cmd.CommandText += (seperatorFlagU ? "" : ",") + "[Error_Code]=@Error_Code";
								SqlHelper.AddWithValue(cmd, "@Error_Code", Error_Code);
								shouldSaveChangesU = true; seperatorFlagU = false;
							}
							if (Doc_Type != _doc_Type)
							{
								cmd.CommandText += (seperatorFlagU ? "" : ",") + "[Doc_Type]=@Doc_Type";
								SqlHelper.AddWithValue(cmd, "@Doc_Type", Doc_Type);
								shouldSaveChangesU = true; seperatorFlagU = false;
							}
							if (Doc_ID != _doc_ID)
							{
								cmd.CommandText += (seperatorFlagU ? "" : ",") + "[Doc_ID]=@Doc_ID";
								SqlHelper.AddWithValue(cmd, "@Doc_ID", Doc_ID);
								shouldSaveChangesU = true; seperatorFlagU = false;
							}
							if (Vendor_DUNS != _vendor_DUNS)
							{
								cmd.CommandText += (seperatorFlagU ? "" : ",") + "[Vendor_DUNS]=@Vendor_DUNS";
								SqlHelper.AddWithValue(cmd, "@Vendor_DUNS", Vendor_DUNS);
								shouldSaveChangesU = true; seperatorFlagU = false;
							}
							if (Date != _date)
							{
								cmd.CommandText += (seperatorFlagU ? "" : ",") + "[Date]=@Date";
								SqlHelper.AddWithValue(cmd, "@Date", Date);
								shouldSaveChangesU = true; seperatorFlagU = false;
							}
							if (Time != _time)
							{
								cmd.CommandText += (seperatorFlagU ? "" : ",") + "[Time]=@Time";
								SqlHelper.AddWithValue(cmd, "@Time", Time);
								shouldSaveChangesU = true; seperatorFlagU = false;
							}
							if (Times_Rep != _times_Rep)
							{
								cmd.CommandText += (seperatorFlagU ? "" : ",") + "[Times_Rep]=@Times_Rep";
								SqlHelper.AddWithValue(cmd, "@Times_Rep", Times_Rep);
								shouldSaveChangesU = true; seperatorFlagU = false;
							}

							// The WHERE also requires the stored LastChangedDateTime to equal the
							// property's value, so the update matches nothing if the row's
							// timestamp has moved since it was read.
							cmd.CommandText += " WHERE [SeqNum]=@SeqNum ";
							SqlHelper.AddWithValue(cmd, "@SeqNum", SeqNum);
							// SQL equality never matches NULL, so a missing timestamp needs IS
							// NULL instead of a parameter.
							if (LastChangedDateTime == null)
							{
								cmd.CommandText += "AND [LastChangedDateTime] IS NULL";
							}
							else
							{
								cmd.CommandText += "AND [LastChangedDateTime]=@LastChangedDateTime";
								SqlHelper.AddWithValue(cmd, "@LastChangedDateTime", LastChangedDateTime.Value);
							}

							// When no column changed, the command is never executed, no Save
							// result is added and Refresh is skipped, but PostSave still runs.
							if (shouldSaveChangesU)
							{
								// On success, Refresh reloads every column, including the audit
								// values stored with the row, and resets the cache so the saved
								// values no longer count as changes.
								SqlResponse sqlResponse = SqlHelper.ExecuteUpdateWithErrorReporting(cmd, 1);
								response.AddResult("Save", sqlResponse);
								if(sqlResponse.IsError == false)
								{
									//refresh data from db
									Refresh();
								}
							}

                            this.PostSave(response, skipValidation);
						}
					}
					//else do an insert.
					else
					{
						// Same order as the update branch: create response, PreSave, optional
						// validation, then SQL only if no error was recorded.
						response = new OperationResponseList(ModelOperation.Insert, skipValidation, this);

                        this.PreSave(response, skipValidation);

						if(skipValidation == false)
						{
							validator = GetDataValidator();
							response.Validation = validator.Validate(ModelOperation.Insert);
						}

						if (response.IsError == false)
						{
							// Lists the eleven data columns only; SeqNum is produced by the
							// database and the four audit columns are never written here.
							cmd.CommandText = "INSERT INTO [dbo].[PO_EDI_Error] " + 
							 "([PO_Num]," + 
							 "[PO_Line]," + 
							 "[Control_Num]," + 
							 "[Pass_Fail]," + 
							 "[Error_Code]," + 
							 "[Doc_Type]," + 
							 "[Doc_ID]," + 
							 "[Vendor_DUNS]," + 
							 "[Date]," + 
							 "[Time]," + 
							 "[Times_Rep]) VALUES " + 
							 "(@PO_Num," + 
							 "@PO_Line," + 
							 "@Control_Num," + 
							 "@Pass_Fail," + 
							 "@Error_Code," + 
							 "@Doc_Type," + 
							 "@Doc_ID," + 
							 "@Vendor_DUNS," + 
							 "@Date," + 
							 "@Time," + 
							 "@Times_Rep)";
							SqlHelper.AddWithValue(cmd, "@PO_Num", SqlDbType.Char, 8, EvalSqlString(false, true, PO_Num));
							SqlHelper.AddWithValue(cmd, "@PO_Line", PO_Line);
							SqlHelper.AddWithValue(cmd, "@Control_Num", Control_Num);
							SqlHelper.AddWithValue(cmd, "@Pass_Fail", Pass_Fail);
							SqlHelper.AddWithValue(cmd, "@Error_Code", Error_Code);
							SqlHelper.AddWithValue(cmd, "@Doc_Type", Doc_Type);
							SqlHelper.AddWithValue(cmd, "@Doc_ID", Doc_ID);
							SqlHelper.AddWithValue(cmd, "@Vendor_DUNS", Vendor_DUNS);
							SqlHelper.AddWithValue(cmd, "@Date", Date);
							SqlHelper.AddWithValue(cmd, "@Time", Time);
							SqlHelper.AddWithValue(cmd, "@Times_Rep", Times_Rep);

							// On success the returned identity becomes SeqNum, which makes
							// ExistsInDatabase true, and Refresh loads that row. Refresh's result
							// is not checked: if it fails, the properties keep the inserted values
							// while the cache still holds the pre-insert ones.
							SqlResponse sqlResponse = SqlHelper.ExecuteInsertWithIdentityWithErrorReporting(cmd);
							response.AddResult("Save", sqlResponse);
							
							//set the auto-generated primary key.
							if(sqlResponse.IsError == false)
							{
								this.SeqNum = sqlResponse.Identity;

								Refresh();
							}

                            this.PostSave(response, skipValidation);
						}
					}
				}
			}
			catch(Exception e)
			{
				LOG.Error(e);
				// response is still null only if the exception came before either branch created
				// it, such as while obtaining the command; the operation is then chosen from
				// ExistsInDatabase.
				if (response == null) response = new OperationResponseList(ExistsInDatabase ? ModelOperation.Update : ModelOperation.Insert, skipValidation, this);
				response.AddResult("Save", e);
			}

            // Exceptions from the try block are logged and recorded in the response rather than
            // rethrown.
            return response;
        }

        /// <summary>
        /// Get the record from the DB and reinit this object.
        /// </summary>
        public override bool Refresh()
        {
			bool refreshResult = false;

            try
            {
                using (SqlCommand cmd = Database.DbLogon.SqlCommand)
                {
                    // Loads by the current SeqNum; when no row matches, for example with SeqNum 0,
                    // Init is not called, properties and cache stay as they were, and false is
                    // returned.
                    cmd.CommandText = BASE_QUERY + "WHERE [SeqNum]=@SeqNum";
                    SqlHelper.AddWithValue(cmd, "@SeqNum", this.SeqNum);

                    using (SqlDataReader rs = cmd.ExecuteReader())
                    {
                        if (rs.Read())
                        {
                            Init(rs);

                            refreshResult = true;
                        }
                    }
                }
            }
            catch (Exception e)
            {
                LOG.Error(e);

                // A failed query also leaves the instance unchanged.
                refreshResult = false;
            }

            return refreshResult;
        }

		/// <summary>
		/// Returns null both when no row has this SeqNum and when the query throws, so the result
		/// alone cannot tell the two apart.
		/// </summary>
		public static PO_EDI_Error Get(int SeqNum)
        {
			PO_EDI_Error model = null;
            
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
							model = new PO_EDI_Error(rs);
                        }
                    }
                }
            }
            catch (Exception e)
            {
                LOG.Error(e);
				model = null;
            }

            return model;
        }

		/// <summary>
		/// Rows come back in the database's order, not the order of the input list, and keys
		/// without a row are simply absent.
		/// </summary>
		public static List<PO_EDI_Error> Get(List<int> SeqNum)
        {
			List<PO_EDI_Error> models = new List<PO_EDI_Error>();
            
            try
            {
				using (SqlCommand cmd = Database.DbLogon.SqlCommand)
                {
                    cmd.CommandText = BASE_QUERY + "WHERE ";

					// Completes the WHERE begun above with a condition on [SeqNum] built from the
					// list's values.
					SqlHelper.AddSqlInClause<int>(cmd, "@Param", "[SeqNum]", SeqNum);

					using (SqlDataReader rs = cmd.ExecuteReader())
                    {
                        while (rs.Read())
                        {
							models.Add(new PO_EDI_Error(rs));
                        }
                    }
                }
            }
            catch (Exception e)
            {
                LOG.Error(e);
                // Any rows already read before the exception are discarded, so callers get an
                // empty list.
                models = new List<PO_EDI_Error>();
            }

            return models;
        }

        /// <summary>
		/// Resets this PO_EDI_Error to its previous state as when it was first instantiated.
        /// </summary>
        public void ResetFromCached()
        {
			// SeqNum and the audit properties are restored too, so after Merge or direct edits a
			// Save would find no changed columns.
			SeqNum = _seqNum;
			PO_Num = _pO_Num;
			PO_Line = _pO_Line;
			Control_Num = _control_Num;
			Pass_Fail = _pass_Fail;
			Error_Code = _error_Code;
			Doc_Type = _doc_Type;
			Doc_ID = _doc_ID;
			Vendor_DUNS = _vendor_DUNS;
			Date = _date;
			Time = _time;
			Times_Rep = _times_Rep;
			InsertedBy = _insertedBy;
			InsertedDateTime = _insertedDateTime;
			LastChangedBy = _lastChangedBy;
			LastChangedDateTime = _lastChangedDateTime;
        }

        /// <summary>
        /// This deletes the Model from the database.
        /// </summary>
        public override OperationResponseList Delete(bool skipValidation = false)
        {
			// Created before the try, unlike in Save, so the catch block can always record into
			// it.
			OperationResponseList response = new OperationResponseList(ModelOperation.Delete, skipValidation, this);

			IDataValidator validator = null;

			try
            {
                using (SqlCommand cmd = Database.DbLogon.SqlCommand)
                {
					if(skipValidation == false)
					{
						validator = GetDataValidator();
						response.Validation = validator.Validate(ModelOperation.Delete);
					}

					if (response.IsError == false)
					{
                        // Unlike the update, this matches on SeqNum alone, without the
                        // LastChangedDateTime condition.
                        cmd.CommandText = "DELETE FROM [dbo].[PO_EDI_Error] WHERE [SeqNum]=@SeqNum";
						SqlHelper.AddWithValue(cmd, "@SeqNum", SeqNum);

						SqlResponse sqlResponse = SqlHelper.ExecuteDeleteWithErrorReporting(cmd);
						response.AddResult("Delete", sqlResponse);

                        // PostDelete runs before the key is cleared and whether or not the delete
                        // succeeded, so it still sees the old SeqNum.
                        this.PostDelete(response);

						if(sqlResponse.IsError == false)
						{
							// With SeqNum back at 0, ExistsInDatabase is false and a later Save
							// inserts the data columns, which are kept along with their cache, as
							// a new row.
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
                response.AddResult("Delete", e);
            }

			return response;
        }

		/// <summary>
		/// This returns the object as a string for display purpose.
		/// </summary>
		/// <returns>returns this model as a string</returns>
        public override string ToString()
        {
			// Returns only the type name, so every instance prints the same text.
			return "PO_EDI_Error";
        }

        public override bool Equals(object obj)
        {
            // Two unsaved instances both have SeqNum 0 and therefore compare equal.
            return obj != null && (obj is PO_EDI_Error) && (((PO_EDI_Error)obj).SeqNum == this.SeqNum);
        }

        public override int GetHashCode()
        {
			// Matches Equals, but because insert and delete change SeqNum, an instance used as a
			// hash key before such a call hashes differently afterwards.
			return SeqNum.GetHashCode();
        }
		#endregion
    }
}
