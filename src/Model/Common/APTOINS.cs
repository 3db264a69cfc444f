using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using Zenlavo.Model.Validation;
using Zenlavo.Model.Validation.Common;
using Zenlavo.Utility;
using SqlHelper = Zenlavo.Utility.SqlHelper;
using Utilities = Zenlavo.Utility.Utilities;
using NLog;
using Zenlavo.Model.Types;
using Zenlavo.Database;

namespace Zenlavo.Model.Common
{ 
	/// <summary>
	/// APTOINS: Persistent Model Object
	/// </summary>
	[Serializable()]
	public class APTOINS : AbstractModel
	{
		#region Constants
		private static readonly Logger            LOG              = LogManager.GetLogger(typeof(APTOINS).FullName);

		/// <summary>
		/// Database Table Name
		/// </summary>
		public  static readonly string            TABLE            = @"APTOINS";
		public  static readonly string            CN_SeqNum		   = @"SeqNum";
		public  static readonly string            CN_APInv_Num	   = @"APInv_Num";
		public  static readonly string            CN_Supplier	     = @"Supplier";
		public  static readonly string            CN_OEInv_Num	    = @"OEInv_Num";
		public  static readonly string            CN_Rate_SeqNum	  = @"Rate_SeqNum";
		public  static readonly string            CN_InstallDate	  = @"InstallDate";
		public  static readonly string            CN_InsertedBy	   = @"InsertedBy";
		public  static readonly string            CN_InsertedDateTime	= @"InsertedDateTime";
		public  static readonly string            CN_LastChangedBy	= @"LastChangedBy";
		public  static readonly string            CN_LastChangedDateTime	= @"LastChangedDateTime";

		public static readonly int APINV_NUM_SIZE = 22;
		public static readonly int SUPPLIER_SIZE = 80;
		public static readonly int OEINV_NUM_SIZE = 8;
		public static readonly int INSTALLDATE_SIZE = 9;
		public static readonly int INSERTEDBY_SIZE = 100;
		public static readonly int LASTCHANGEDBY_SIZE = 100;

		internal static string BASE_QUERY       = @"SELECT [APTOINS].[SeqNum],[APTOINS].[APInv_Num],[APTOINS].[Supplier],[APTOINS].[OEInv_Num],[APTOINS].[Rate_SeqNum],[APTOINS].[InstallDate],[APTOINS].[InsertedBy],[APTOINS].[InsertedDateTime],[APTOINS].[LastChangedBy],[APTOINS].[LastChangedDateTime] FROM [dbo].[APTOINS] WITH(NOLOCK) ";

        #endregion
 
		#region Private/Protected Instance Fields

		private int                        _seqNum                      =   0; 
		private string                     _aPInv_Num                   =  ""; 
		private string                     _supplier                    =  ""; 
		private string                     _oEInv_Num                   =  ""; 
		private int                        _rate_SeqNum                 =   0; 
		private Date                       _installDate                 = null; 
		private string                     _insertedBy                  =  ""; 
		private DateTime?                  _insertedDateTime            =null; 
		private string                     _lastChangedBy               =  ""; 
		private DateTime?                  _lastChangedDateTime         =null; 

		#endregion

		#region Constructors

		/// <summary>
		/// Constructor : Default
		/// </summary>
		public APTOINS()
		{
			// The cached fields mirror the public properties; Save compares the two to find
			// changed columns and ResetFromCached copies them back.
			_seqNum                        = SeqNum                      =   0;
			APInv_Num                      = _aPInv_Num                  =  "";
			this.Supplier                  = _supplier                   =  "";
			OEInv_Num                      = _oEInv_Num                  =  "";
			Rate_SeqNum                    = _rate_SeqNum                =   0;
			InstallDate                    = _installDate                = null;
			InsertedBy                     = _insertedBy                 =  "";
			InsertedDateTime               = _insertedDateTime           = null;
			LastChangedBy                  = _lastChangedBy              =  "";
			LastChangedDateTime            = _lastChangedDateTime        = null;
			
			// Passing true marks this as a fresh object; the copy, reader and merge paths pass
			// false.
			AddOnInit(true);

		} //APTOINS

		/// <summary>
		/// Constructor : Copy
		/// </summary>
		public APTOINS(APTOINS aptoins, bool clearPrimaryKey = true)
		: this()
		{
			if (aptoins != null)
			{
				// By default the key is left at zero, so saving the copy inserts a new row instead
				// of updating the source row.
				if (!clearPrimaryKey)
				{
					_seqNum                    = SeqNum                      = aptoins.SeqNum;
				} //if
				APInv_Num                  = _aPInv_Num                  = aptoins.APInv_Num;
				this.Supplier              = _supplier                   = aptoins.Supplier;
				OEInv_Num                  = _oEInv_Num                  = aptoins.OEInv_Num;
				Rate_SeqNum                = _rate_SeqNum                = aptoins.Rate_SeqNum;
				InstallDate                = _installDate                = aptoins.InstallDate;
				InsertedBy                 = _insertedBy                 = aptoins.InsertedBy;
				InsertedDateTime           = _insertedDateTime           = aptoins.InsertedDateTime;
				LastChangedBy              = _lastChangedBy              = aptoins.LastChangedBy;
				LastChangedDateTime        = _lastChangedDateTime        = aptoins.LastChangedDateTime;

				AddOnInit(false);

			} //if

		} //APTOINS

		/// <summary>
		/// Constructor : Database Query Result
		/// </summary>
		internal APTOINS(SqlDataReader rs)
		: this()
		{
			Init(rs);

			AddOnInit(false);

		} //APTOINS

		/// <summary>
		/// Database Query Result Initializer
		/// </summary>
		private void Init(SqlDataReader rs)
		{
			// Column ordinals follow the column order of BASE_QUERY; changing that SELECT list
			// means changing these indexes too.
			_seqNum                        = SeqNum                      = rs.GetInt32(0);
			APInv_Num                      = _aPInv_Num                  = Utilities.EvalStringIgnoreTab(rs.GetString(1));
			this.Supplier                  = _supplier                   = Utilities.EvalStringIgnoreTab(rs.GetString(2));
			OEInv_Num                      = _oEInv_Num                  = Utilities.EvalStringIgnoreTab(rs.GetString(3));
			Rate_SeqNum                    = _rate_SeqNum                = rs.GetInt32(4);
			// InstallDate is read as a string column and parsed into a Date.
			InstallDate                    = _installDate                = Date.DateFromString(rs.GetString(5));
			InsertedBy                     = _insertedBy                 = Utilities.EvalStringIgnoreTab(rs.GetString(6));
			InsertedDateTime               = _insertedDateTime           = SqlHelper.GetNullableDate(rs, 7);
			LastChangedBy                  = _lastChangedBy              = Utilities.EvalStringIgnoreTab(rs.GetString(8));
			LastChangedDateTime            = _lastChangedDateTime        = SqlHelper.GetNullableDate(rs, 9);

		} //Init

		/// <summary>
		/// Merges non-primary key members from the specified object into this object
		/// allowing for partial updates
		/// </summary>
		public void Merge(APTOINS aptoins)
		{
			if (aptoins != null)
			{
				APInv_Num                       = aptoins.APInv_Num;
				this.Supplier                   = aptoins.Supplier;
				OEInv_Num                       = aptoins.OEInv_Num;
				Rate_SeqNum                     = aptoins.Rate_SeqNum;
				InstallDate                     = aptoins.InstallDate;
				InsertedBy                      = aptoins.InsertedBy;
				InsertedDateTime                = aptoins.InsertedDateTime;
				LastChangedBy                   = aptoins.LastChangedBy;
				LastChangedDateTime             = aptoins.LastChangedDateTime;
			} //if
		
			// This runs even when the argument is null.
			AddOnInit(false);
		
		} //Merge

		#endregion

		#region Accessors

		///<summary>
		///SeqNum:
		/// Database Column: [APTOINS].[SeqNum]
		///</summary>
		public int SeqNum
		{
			get;internal set;
		}

		///<summary>
		///APInv_Num:
		/// Database Column: [APTOINS].[APInv_Num]
		///</summary>
		public string APInv_Num
		{
			get;set;
		}
		
		///<summary>
		///Supplier:
		/// Database Column: [APTOINS].[Supplier]
		///</summary>
		public string Supplier
		{
			get;set;
		}
		
		///<summary>
		///OEInv_Num:
		/// Database Column: [APTOINS].[OEInv_Num]
		///</summary>
		public string OEInv_Num
		{
			get;set;
		}
		
		///<summary>
		///Rate_SeqNum:
		/// Database Column: [APTOINS].[Rate_SeqNum]
		///</summary>
		public int Rate_SeqNum
		{
			get;set;
		}
		
		///<summary>
		///InstallDate:
		/// Database Column: [APTOINS].[InstallDate]
		///</summary>
		public Date InstallDate
		{
			get;set;
		}
		
		///<summary>
		///InsertedBy:
		/// Database Column: [APTOINS].[InsertedBy]
		///</summary>
		public string InsertedBy
		{
			get;internal set;
		}
		
		///<summary>
		///InsertedDateTime:
		/// Database Column: [APTOINS].[InsertedDateTime]
		///</summary>
		public DateTime? InsertedDateTime
		{
			get;internal set;
		}
		
		///<summary>
		///LastChangedBy:
		/// Database Column: [APTOINS].[LastChangedBy]
		///</summary>
		public string LastChangedBy
		{
			get;internal set;
		}
		
		///<summary>
		///LastChangedDateTime:
		/// Database Column: [APTOINS].[LastChangedDateTime]
		///</summary>
		public DateTime? LastChangedDateTime
		{
			get;internal set;
		}

		#endregion

		#region AbstractModel Implementation

		/// <summary>
		/// Determines if this object exists in the database already, or if it is a new insert.
		/// </summary>
		public override bool ExistsInDatabase
		{
			// A SeqNum of zero marks an unsaved record; any other value is treated as an existing
			// row and routes Save to the UPDATE path.
			get { return SeqNum == 0 ? false : true; }
		} //ExistsInDatabase

		/// <summary>
		/// Determines if this object exists in the database already, or if it is a new insert.
		/// </summary>
		public override bool IsInsert
		{
			get { return !ExistsInDatabase; }
		} //IsInsert

		/// <summary>
		/// Returns the default friendly identity of this object.  This identity is used in
		/// detailed response messages returned by data relaying operations
		/// </summary>
		public override String DefaultFriendlyIdentity
		{
			get 
			{
				return SeqNum.ToString();

			} //get
		} //DefaultFriendlyIdentity

		/// <summary>
		/// Returns the default friendly name of this object type.  This name is used in
		/// detailed response messages returned by data relaying operations
		/// </summary>
		public override String DefaultFriendlyName
		{
			get { return TABLE; }
		} //DefaultFriendlyName

		/// <summary>
		/// Inserts, or updates the APTOINS object based on whether or not it already exists in the data model
		/// </summary>
		public override OperationResponseList Save(bool skipValidation = false)
		{
			OperationResponseList lors = null;
			IDataValidator        dataValidator = null;

			try
			{
				using (SqlCommand cmd = DbLogon.SqlCommand)
				{
					#region Update
					if (ExistsInDatabase)
					{
						lors = new OperationResponseList(ModelOperation.Update, skipValidation, this);
						PreSave(lors, skipValidation);
						if (!skipValidation)
						{
							dataValidator = GetDataValidator();
							lors.Validation = dataValidator.Validate(ModelOperation.Update);
						} //if
						if (!lors.IsError)
						{
							Boolean bFirst  = true;
							Boolean bChanges = false;

							// The SET list is built only from columns whose current value differs
							// from the cached field captured at load, so unchanged columns are not
							// rewritten.
							cmd.CommandText="UPDATE [dbo].[APTOINS] SET ";
							if (APInv_Num != _aPInv_Num)
							{
								cmd.CommandText += (bFirst   ?  "" : ",") + "[APInv_Num]=@APInv_Num";
								SqlHelper.AddWithValue(cmd, "@APInv_Num",   SqlDbType.VarChar,    APINV_NUM_SIZE, EvalSqlString(false, true, APInv_Num                  ));
								bChanges = true;
								bFirst = false;
							} //if
							if (this.Supplier  != _supplier)
							{
								cmd.CommandText += (bFirst   ?  "" : ",") + "[Supplier]=@Supplier";
								SqlHelper.AddWithValue(cmd, "@Supplier",    SqlDbType.VarChar,    SUPPLIER_SIZE, EvalSqlString(false, true, this.Supplier              ));
								bChanges = true;
								bFirst = false;
							} //if
							if (OEInv_Num  != _oEInv_Num)
							{
								cmd.CommandText += (bFirst   ?  "" : ",") + "[OEInv_Num]=@OEInv_Num";
								SqlHelper.AddWithValue(cmd, "@OEInv_Num",   SqlDbType.VarChar,     OEINV_NUM_SIZE, EvalSqlString(false, true, OEInv_Num                  ));
								bChanges = true;
								bFirst = false;
							} //if
							if (Rate_SeqNum  != _rate_SeqNum)
							{
								cmd.CommandText += (bFirst   ?  "" : ",") + "[Rate_SeqNum]=@Rate_SeqNum";
								SqlHelper.AddWithValue(cmd, "@Rate_SeqNum", Rate_SeqNum);
								bChanges = true;
								bFirst = false;
							} //if
							// Date is compared by reference here, so a different Date instance
							// with the same value still counts as a change.
							if (InstallDate  != _installDate)
							{
								cmd.CommandText += (bFirst   ?  "" : ",") + "[InstallDate]=@InstallDate";
								SqlHelper.AddWithValue(cmd, "@InstallDate", InstallDate);
								bChanges = true;
								bFirst = false;
							} //if

							// The WHERE also matches the LastChangedDateTime read at load time, so
							// the UPDATE touches no row if another writer changed the record
							// since; the 1 passed below is the row count the helper checks
							// against.
							cmd.CommandText += @" WHERE [SeqNum]=@SeqNum ";
							SqlHelper.AddWithValue(cmd, @"@SeqNum", (int)SeqNum);
							// A record never changed since insert has a null stamp, and "= NULL"
							// never matches in SQL, so IS NULL is used instead.
							if (LastChangedDateTime == null)
							{
								cmd.CommandText += "AND [LastChangedDateTime] IS NULL";
							} //if
							else
							{
								cmd.CommandText += "AND [LastChangedDateTime]=@LastChangedDateTime";
								SqlHelper.AddWithValue(cmd, "@LastChangedDateTime", LastChangedDateTime.Value);
							} //if
							
							// When nothing differs, no statement is sent and the result list gets
							// no "Save" entry, but PostSave still runs.
							if (bChanges)
							{
								SqlResponse sr = SqlHelper.ExecuteUpdateWithErrorReporting(cmd, 1);
								lors.AddResult("Save", sr);
								if (!sr.IsError)
								{
									// Reloading from the database resets the cached fields and
									// picks up audit columns set by the database, so the next Save
									// compares against and matches on the stored values.
									Refresh(); //sync
								} //if
							} //if

							PostSave(lors, skipValidation);

						} //if

					} //if
					#endregion

					#region Insert
					else
					{
						lors = new OperationResponseList(ModelOperation.Insert, skipValidation, this);
						PreSave(lors, skipValidation);
						if (!skipValidation)
						{
							dataValidator = GetDataValidator();
							lors.Validation = dataValidator.Validate(ModelOperation.Insert);
						} //if
						if (!lors.IsError)
						{
							// Audit columns are not inserted here; their values come back only
							// through the Refresh that follows.
							cmd.CommandText="INSERT INTO [dbo].[APTOINS] ([APInv_Num],[Supplier],[OEInv_Num],[Rate_SeqNum],[InstallDate]) VALUES (@APInv_Num,@Supplier,@OEInv_Num,@Rate_SeqNum,@InstallDate)";
							SqlHelper.AddWithValue(cmd, "@APInv_Num",   SqlDbType.VarChar,    APINV_NUM_SIZE, EvalSqlString(false, true, APInv_Num                  ));
							SqlHelper.AddWithValue(cmd, "@Supplier",    SqlDbType.VarChar,    SUPPLIER_SIZE, EvalSqlString(false, true, this.Supplier              ));
							SqlHelper.AddWithValue(cmd, "@OEInv_Num",   SqlDbType.VarChar,     OEINV_NUM_SIZE, EvalSqlString(false, true, OEInv_Num                  ));
							SqlHelper.AddWithValue(cmd, "@Rate_SeqNum", Rate_SeqNum);
							SqlHelper.AddWithValue(cmd, "@InstallDate", InstallDate);

							SqlResponse sr = SqlHelper.ExecuteInsertWithIdentityWithErrorReporting(cmd);
							lors.AddResult("Save", sr);
							if (!sr.IsError)
							{
								// The identity returned by the insert becomes the key; Refresh
								// needs it set first to find the new row.
								SeqNum = sr.Identity;
								Refresh(); //sync
							} //if

							PostSave(lors, skipValidation);

						} //if
					} //if

					#endregion

				} //using

			} //try 
			catch (Exception ex) 
			{
				LOG.Error(ex); 
				// If the failure happens before lors is created, a list is created here to carry the error.
				if (lors == null)
				{
					lors = new OperationResponseList(ExistsInDatabase ? ModelOperation.Update : ModelOperation.Insert, skipValidation, this);
				} //if
				lors.AddResult("Save", ex);
			} //catch

			return lors;
		
		} //Save

		/// <summary>
		/// Refreshes the APTOINS object with the database version
		/// </summary>
		public override Boolean Refresh()
		{
			Boolean bRetVal = false;

			try 
			{
				using (SqlCommand cmd = DbLogon.SqlCommand)
				{
					cmd.CommandText = BASE_QUERY + @"WHERE [SeqNum]=@SeqNum";
					SqlHelper.AddWithValue(cmd, "@SeqNum", SeqNum);
					using (SqlDataReader rs = cmd.ExecuteReader())
					{
						// When no row has this SeqNum the object is left unchanged and false is
						// returned.
						if (rs.Read())
						{
							Init(rs); 
							bRetVal = true;
						} //if

					} //using

				} //using

			} //try
			catch (Exception ex) 
			{
				LOG.Error(ex);
				bRetVal = false;
			} //catch

			// Database errors are logged and reported as false rather than thrown.
			return bRetVal;

		} //Refresh

		/// <summary>
		/// SELECTS an APTOINS Record from the database.
		/// </summary>
		public static APTOINS Get(
			int SeqNum
		)
		{
			APTOINS m = null;

			try 
			{
				using (SqlCommand cmd = DbLogon.SqlCommand)
				{
					cmd.CommandText = BASE_QUERY + @"WHERE [SeqNum]=@SeqNum";

					SqlHelper.AddWithValue(cmd, @"@SeqNum", SeqNum );
					using (SqlDataReader rs = cmd.ExecuteReader())
					{
						if (rs.Read())
						{
							m = new APTOINS(rs);

						} //if

					} //using

				} //using
				
			} //try
			catch (Exception ex) 
			{ 
				LOG.Error(ex); 
				m = null;
			} //catch

			return m;
		
		} //Get

		/// <summary>
		/// SELECTS APTOINS Records from the database.
		/// </summary>
		public static List<APTOINS> Get(
			List<int> SeqNum
		)
		{
			List<APTOINS> results = new List<APTOINS>();
			
			try 
			{
				using (SqlCommand cmd = DbLogon.SqlCommand)
				{
					// AddSqlInClause completes the WHERE clause with an IN list over SeqNum.
					cmd.CommandText = BASE_QUERY + @"WHERE ";
					SqlHelper.AddSqlInClause(cmd, "@Param", "[SeqNum]", SeqNum);

					using (SqlDataReader rs = cmd.ExecuteReader())
					{
						while (rs.Read())
						{
							results.Add(new APTOINS(rs));

						} //while

					} //using

				} //using

			} //try
			catch (Exception ex) 
			{ 
				LOG.Error(ex); 
				// Any error yields an empty list, so callers cannot tell a failure from no
				// matches.
				results = new List<APTOINS>();
			} //catch

			return results;
		
		} //Get

		/// <summary>
		/// Helper function to reset the object members to that of the
		/// cached version, discarding and uncommitted changes.
		/// </summary>
		public void ResetFromCached()
		{
			SeqNum                         = _seqNum;                     
			APInv_Num                      = _aPInv_Num;                  
			this.Supplier                  = _supplier;                   
			OEInv_Num                      = _oEInv_Num;                  
			Rate_SeqNum                    = _rate_SeqNum;                
			InstallDate                    = _installDate;                
			InsertedBy                     = _insertedBy;                 
			InsertedDateTime               = _insertedDateTime;           
			LastChangedBy                  = _lastChangedBy;              
			LastChangedDateTime            = _lastChangedDateTime;        
			
		} //ResetFromCached

		/// <summary>
		/// DELETES this APTOINS from the database.
		/// </summary>
		public override OperationResponseList Delete(bool skipValidation = false)
		{
			OperationResponseList lors = new OperationResponseList(ModelOperation.Delete, skipValidation, this);
			IDataValidator        dataValidator = null;

			try 
			{
				using (SqlCommand cmd = DbLogon.SqlCommand)
				{
					if (!skipValidation) 
					{ 
						dataValidator = GetDataValidator();
						lors.Validation = dataValidator.Validate(ModelOperation.Delete);
					} //if
					if (!lors.IsError) 
					{
						cmd.CommandText = "DELETE FROM [dbo].[APTOINS] WHERE [SeqNum]=@SeqNum";
						SqlHelper.AddWithValue(cmd, "@SeqNum", SeqNum);
						SqlResponse sr = SqlHelper.ExecuteDeleteWithErrorReporting(cmd);
						lors.AddResult("Delete", sr);

						// PostDelete runs whether or not the delete succeeded.
						PostDelete(lors);

						// After a successful delete the key is zeroed, so a later Save inserts the
						// record again as a new row; the business columns are kept.
						if (!sr.IsError) 
						{
							SeqNum = _seqNum = 0;
							InsertedBy                     = _insertedBy                 =  "";
							InsertedDateTime               = _insertedDateTime           = null;
							LastChangedBy                  = _lastChangedBy              =  "";
							LastChangedDateTime            = _lastChangedDateTime        = null;
						} //if
					} //if
				} //using
			} //try 
			catch (Exception ex) 
			{ 
				LOG.Error(ex); 
				lors.AddResult("Delete", ex);
			} //catch

			return lors;
		
		} //Delete

		/// <summary>
		/// Returns a string representation of the APTOINS object
		/// </summary>
		public override String ToString()
		{
			return TABLE;

		} //ToString

		/// <summary>
		/// Determines if the specified object matches the instance
		/// </summary>
		public override Boolean Equals(object obj)
		{
			// Equality and hashing use only SeqNum, so all unsaved records (SeqNum 0) compare
			// equal to each other.
			if ((obj != null)
			    && (obj is APTOINS)
			    && (((APTOINS)obj).SeqNum == this.SeqNum))
			{
				return true;
			} //if
			else
			{
				return false;
			} //else

		} //Equals

		/// <summary>
		/// Returns a global hash code for this object instance
		/// </summary>
		public override int GetHashCode()
		{
			return SeqNum.GetHashCode();

		} //GetHashCode

		/// <summary>
		/// Get the APTOINS record that has the specified installer
		/// rate.
		/// </summary>
		public static APTOINS GetFromInstallerRate(double inRate)
		{
			APTOINS m = null;
			try
			{
				using (SqlCommand cmd = DbLogon.SqlCommand)
				{
					cmd.CommandText = "Select SeqNum From APTOIns Where Rate_SeqNum = @P1";
					SqlHelper.AddWithValue(cmd, "@P1", (int)inRate);
					// When no row matches, ExecuteScalar returns null and the cast throws; the
					// error is logged and null is returned.
					m = Get((int)cmd.ExecuteScalar());

				}  // Using

			} // Try
			catch (Exception ex)
			{
				LOG.Error(ex);
			}  // Catch
			return m;
		}  // GetFromInstallerRate

		// Get the next installer rate code to use -- Just 
		// add one to the last one used.
		public static int GetNextRate()
		{
			// 1 is returned when every attempt fails or when the maximum is not positive.
			int intRetVal = 1;
			using (SqlCommand cmd = DbLogon.SqlCommand)
			{
				int iRetry = 0;
				// Up to ten attempts are made; setting the counter to 11 ends the loop after the
				// first positive result.
				while (iRetry < 10)
				{
					iRetry++;
					cmd.CommandText = "Select Max(Rate_SeqNum) From dbo.APTOINS";
					try
					{
						// On an empty table MAX returns DBNull, the cast throws, and the exception
						// is swallowed, so every retry repeats the same query.
						intRetVal = (int)cmd.ExecuteScalar();
						if (intRetVal > 0)
						{
							// The result is the highest existing rate plus one, e.g. a maximum of
							// 41 gives 42.
							intRetVal++;
							iRetry = 11;
						}

					}
					catch (Exception)
					{

					}

				} // While

			} // Using

			return intRetVal;

		} // GetNextRate

		// Get the APTOINS record that has the specified 
		// supplier and invoice number.
		public static APTOINS Get(string supplier, string invNum)
		{
			APTOINS m = null;

			try 
			{
				using (SqlCommand cmd = DbLogon.SqlCommand)
				{
					// Only the first matching row is returned; if several rows share supplier and
					// invoice, which one comes back depends on the database.
					cmd.CommandText = BASE_QUERY + @" WHERE [Supplier]=@Supplier AND [APInv_Num]=@Inv_Num";

					SqlHelper.AddWithValue(cmd, @"@Supplier", supplier);
					SqlHelper.AddWithValue(cmd, @"@Inv_Num", invNum);
					using (SqlDataReader rs = cmd.ExecuteReader())
					{
						if (rs.Read())

						{
							m = new APTOINS(rs);

						} //if

					} //using

				} //using
				
			} //try
			catch (Exception ex) 
			{ 
				LOG.Error(ex); 
			} //catch

			return m;
		
		} //Get

		/// <summary>
		/// Get a list of APToIns records for the
		/// specified AP SeqNum
		/// </summary>
		public static List<APTOINS> List(List<int> inAPSeqNums)
		{
			List<APTOINS> l = new List<APTOINS>();
			using (SqlCommand cmd = DbLogon.SqlCommand)
			{
				// The join matches payable entries on supplier and invoice number; the IN list
				// below filters on the ActsPay key, and one APTOINS row appears once for each
				// matching entry.
				cmd.CommandText = BASE_QUERY + " Join [ActsPay] On [APTOINS].[Supplier] = [ActsPay].[Supplier] "
					+ "AND [APTOINS].[APInv_Num] = [ActsPay].[Inv_Num]  Where ";
				// Unlike the other lookups, this method has no try/catch, so database errors reach
				// the caller.
				SqlHelper.AddSqlInClause(cmd, "@p","[ActsPay].[SeqNum]", inAPSeqNums);

				using (SqlDataReader rs = cmd.ExecuteReader())
				{
					while (rs.Read())
					{
						l.Add(new APTOINS(rs));
					}  // While

				}  // Using

			}  // using
			return l;

		}  // List

		/// <summary>
		/// Get the Data Validator object associated with this object type
		/// </summary>
		public override IDataValidator GetDataValidator()
		{
			return new APTOINSValidator(this);

		} //GetDataValidator

        #endregion

    } //APTOINS

} //Zenlavo.Model.Common
