/*
 * Maps one row of the HD_MeasureData table, which holds a text INV_NUM and two integer measure
 * columns, to an object that can be read, inserted, updated and deleted. Every column lives in a
 * public property for edits and in a private shadow field holding the value last loaded or saved.
 * Save compares the two to build an UPDATE of only the changed columns, guarded by the stored
 * LastChangedDateTime, or inserts when SeqNum is 0. After a successful write, Refresh reloads the
 * row into both copies.
 */
using NLog;
using Zenlavo.Database;
using Zenlavo.Model.Validation;
using Zenlavo.Utility;
using System;
using System.Collections.Generic;
using System.Data.SqlClient;

namespace Zenlavo.Model.Common
{

    public class HD_MeasureData : AbstractModel
    {
		private static readonly Logger LOG = LogManager.GetLogger(typeof(HD_MeasureData).FullName);
        public static readonly string TABLE = "HD_MeasureData";
		public static readonly string CN_SeqNum = "SeqNum";
		public static readonly string CN_INV_NUM = "INV_NUM";
		public static readonly string CN_MeasureNumber = "MeasureNumber";
		public static readonly string CN_MeasureOrderNumber = "MeasureOrderNumber";
		public static readonly string CN_InsertedBy = "InsertedBy";
		public static readonly string CN_InsertedDateTime = "InsertedDateTime";
		public static readonly string CN_LastChangedBy = "LastChangedBy";
		public static readonly string CN_LastChangedDateTime = "LastChangedDateTime";
		/// <summary>
		/// INV_NUM is bound as a VarChar parameter of this length in both the update and the
		/// insert. The integer columns are bound without an explicit type or size.
		/// </summary>
		public static readonly int INV_NUM_SIZE = 22;
		public static readonly int INSERTEDBY_SIZE = 100;
		public static readonly int LASTCHANGEDBY_SIZE = 100;
		/// <summary>
		/// Used by Refresh and both Get overloads. Init reads the columns by position in this
		/// order, from SeqNum at 0 to LastChangedDateTime at 7, so the two must change together.
		/// The query ends in a space so that a WHERE clause can follow.
		/// </summary>
		internal static string BASE_QUERY =
			"SELECT [HD_MeasureData].[SeqNum],[HD_MeasureData].[INV_NUM],[HD_MeasureData].[MeasureNumber],[HD_MeasureData].[MeasureOrderNumber]," +
			"[HD_MeasureData].[InsertedBy],[HD_MeasureData].[InsertedDateTime],[HD_MeasureData].[LastChangedBy],[HD_MeasureData].[LastChangedDateTime]" +
			" FROM [dbo].[HD_MeasureData] WITH(NOLOCK) ";

        #region Members
		/// <summary>
		/// Shadow values as last loaded, copied or saved. Save's change detection compares against
		/// them, and ResetFromCached copies them back.
		/// </summary>
		private int _seqNum;
		private string _iNV_NUM;
		private int _measureNumber;
		private int _measureOrderNumber;
		private string _insertedBy;
		private DateTime? _insertedDateTime;
		private string _lastChangedBy;
		private DateTime? _lastChangedDateTime;
		#endregion

		#region Default ( Empty ) Class Constructor
        /// <summary>
        /// default constructor
        /// </summary>
        public HD_MeasureData()
            : base()
        {
            // Setting property and shadow together leaves no pending change. The integers start at
            // 0, INV_NUM starts as empty text, and the timestamps start as null.
            SeqNum = _seqNum = 0;
            INV_NUM = _iNV_NUM = "";
            MeasureNumber = _measureNumber = 0;
            MeasureOrderNumber = _measureOrderNumber = 0;
            InsertedBy = _insertedBy = "";
            InsertedDateTime = _insertedDateTime = null;
            LastChangedBy = _lastChangedBy = "";
            LastChangedDateTime = _lastChangedDateTime = null;
            // Reached by every constructor through this(). The copy and reader constructors follow
            // it with AddOnInit(false) after filling fields.
            AddOnInit(true);
        }
		#endregion

		#region Copy Constructor
        /// <summary>
        /// Both copies receive the source's values. With the default clearPrimaryKey of true,
        /// SeqNum remains 0 and the first Save inserts a duplicate row; false keeps the key, so
        /// Save updates the source's row. When the source is null, only the defaults remain and
        /// AddOnInit(false) is not called.
        /// </summary>
        public HD_MeasureData(HD_MeasureData hd_measuredata, bool clearPrimaryKey = true)
            : this()
		{
			if ( hd_measuredata != null ) 
			{
				if ( !clearPrimaryKey )
					SeqNum = _seqNum = hd_measuredata.SeqNum;
				INV_NUM = _iNV_NUM = hd_measuredata.INV_NUM;
				MeasureNumber = _measureNumber = hd_measuredata.MeasureNumber;
				MeasureOrderNumber = _measureOrderNumber = hd_measuredata.MeasureOrderNumber;
				InsertedBy = _insertedBy = hd_measuredata.InsertedBy;
				InsertedDateTime = _insertedDateTime = hd_measuredata.InsertedDateTime;
				LastChangedBy = _lastChangedBy = hd_measuredata.LastChangedBy;
				LastChangedDateTime = _lastChangedDateTime = hd_measuredata.LastChangedDateTime;
				AddOnInit(false);
			}
		}
		#endregion
		
		#region Database Retrieval Constructor
        /// <summary>
        /// Expects a reader already advanced to a row by the caller, as both Get overloads do.
        /// </summary>
        internal HD_MeasureData(SqlDataReader rs)
            : this()
		{
			Init(rs);
			AddOnInit(false);
		}
		
		/// <summary>
		/// Fills property and shadow from each ordinal, which discards unsaved edits. GetInt32 and
		/// GetString throw on a database NULL, so columns 0 to 4 and 6 must hold values, while the
		/// two timestamps may be null.
		/// </summary>
		private void Init(SqlDataReader rs)
		{
			SeqNum = _seqNum = rs.GetInt32(0);
			INV_NUM = _iNV_NUM = Utilities.EvalStringIgnoreTab(rs.GetString(1));
			MeasureNumber = _measureNumber = rs.GetInt32(2);
			MeasureOrderNumber = _measureOrderNumber = rs.GetInt32(3);
			InsertedBy = _insertedBy = Utilities.EvalStringIgnoreTab(rs.GetString(4));
			InsertedDateTime = _insertedDateTime = SqlHelper.GetNullableDate(rs, 5);
			LastChangedBy = _lastChangedBy = Utilities.EvalStringIgnoreTab(rs.GetString(6));
			LastChangedDateTime = _lastChangedDateTime = SqlHelper.GetNullableDate(rs, 7);
		}
		#endregion

		#region copy from another model
		public void Merge(HD_MeasureData hd_measuredata)
		{
			if ( hd_measuredata != null )
			{
				INV_NUM = hd_measuredata.INV_NUM;
				MeasureNumber = hd_measuredata.MeasureNumber;
				MeasureOrderNumber = hd_measuredata.MeasureOrderNumber;
				InsertedBy = hd_measuredata.InsertedBy;
				InsertedDateTime = hd_measuredata.InsertedDateTime;
				LastChangedBy = hd_measuredata.LastChangedBy;
				LastChangedDateTime = hd_measuredata.LastChangedDateTime;
			}
			AddOnInit(false);
		}
		#endregion
		
		#region Properties
        /// <summary>
        /// 0 means no stored row yet, and Save assigns the key from the insert identity.
        /// </summary>
        public int SeqNum { get; internal set; }
        public string INV_NUM { get; set; }
        public int MeasureNumber { get; set; }
        public int MeasureOrderNumber { get; set; }
        public string InsertedBy { get; internal set; }
        public System.DateTime? InsertedDateTime { get; internal set; }
        public string LastChangedBy { get; internal set; }
        public System.DateTime? LastChangedDateTime { get; internal set; }      
		#endregion
        
        #region Abstract Methods
        /// <summary>
        /// Save takes the update path for any nonzero key, including a negative one, and the insert
        /// path for 0.
        /// </summary>
        public override bool ExistsInDatabase
        {
        	get { return ( SeqNum != 0 );}
        }

        public override bool IsInsert
        {
        	get { return !ExistsInDatabase; }
        }
        
		public override string DefaultFriendlyIdentity
		{
        	get 
        	{
        		  return "" + SeqNum;
        	}
		}
		
		public override string DefaultFriendlyName
		{
        	get { return TABLE; }
		}
		#endregion

        #region Default CRUD Methods

        #region Save
        /// <summary>
        /// Saves the current record to the database via INSERT if the primary key from this model is empty
        ///    or via UPDATE primary key is already set.
        /// </summary>
        /// <param name="skipValidation">if set to <c>true</c> [skip validation].</param>
        /// <returns></returns>
        public override OperationResponseList Save(bool skipValidation = false)
        {
            OperationResponseList operationResponseList = null;
            IDataValidator validator = null;
            try
            {
            	using(var cmd = DbLogon.SqlCommand)
            	{
            		if ( ExistsInDatabase )
            		{
						operationResponseList = new OperationResponseList(ModelOperation.Update, skipValidation, this);
						PreSave(operationResponseList, skipValidation);
						if (!skipValidation)
						{
							validator = GetDataValidator();
							operationResponseList.Validation = validator.Validate(ModelOperation.Update);
						}
						// An error recorded before this point means no SQL runs and PostSave is
						// skipped.
						if (!operationResponseList.IsError)
						{
							// The first changed column is written without a comma and every later
							// one with one. modified says whether any SQL is needed.
							bool noComma = true;
            				bool modified = false;
                			cmd.CommandText = "UPDATE [dbo].[HD_MeasureData] SET ";
                			// Inequality is by value for the string and both integers, so writing
                			// back an unchanged value adds nothing. The audit columns are never
                			// part of this SET list.
                			if ( INV_NUM != _iNV_NUM ) {
                			    cmd.CommandText += ( ( noComma )? "": "," ) + "[INV_NUM]=@INV_NUM";
                				SqlHelper.AddWithValue(cmd,"@INV_NUM", System.Data.SqlDbType.VarChar, INV_NUM_SIZE, AbstractBaseModel.EvalSqlString(false, true, this.INV_NUM));
                				modified = true;
                				noComma = false;
                			}
                			if ( MeasureNumber != _measureNumber ) {
                			    cmd.CommandText += ( ( noComma )? "": "," ) + "[MeasureNumber]=@MeasureNumber";
                				SqlHelper.AddWithValue(cmd,"@MeasureNumber", this.MeasureNumber);
                				modified = true;
                				noComma = false;
                			}
                			if ( MeasureOrderNumber != _measureOrderNumber ) {
                			    cmd.CommandText += ( ( noComma )? "": "," ) + "[MeasureOrderNumber]=@MeasureOrderNumber";
                				SqlHelper.AddWithValue(cmd,"@MeasureOrderNumber", this.MeasureOrderNumber);
                				modified = true;
                				noComma = false;
                			}
                			// Matches only while the stored LastChangedDateTime still equals this
                			// object's value, or is NULL when this object has none; otherwise no
                			// row is updated. Changing INV_NUM and MeasureOrderNumber gives:
                			// UPDATE [dbo].[HD_MeasureData] SET
                			// [INV_NUM]=@INV_NUM,[MeasureOrderNumber]=@MeasureOrderNumber WHERE
                			// [SeqNum]=@SeqNum AND [LastChangedDateTime]=@LastChangedDateTime.
                			cmd.CommandText +=
                			  " WHERE [SeqNum]=@SeqNum " +
                			  (( !LastChangedDateTime.HasValue )? "AND [LastChangedDateTime] IS NULL":"AND [LastChangedDateTime]=@LastChangedDateTime");
                			SqlHelper.AddWithValue(cmd, "@SeqNum", SeqNum);
                			if ( LastChangedDateTime.HasValue )
								SqlHelper.AddWithValue(cmd, "@LastChangedDateTime", LastChangedDateTime.Value);
							// If nothing changed, nothing executes and no Save result is recorded,
							// though PostSave still runs.
							if ( modified )
							{
                				SqlResponse sr = SqlHelper.ExecuteUpdateWithErrorReporting(cmd, 1);
                				operationResponseList.AddResult("Save", sr);
                				// A successful update is followed by a reload, which aligns the
                				// shadows and refreshes the audit fields; a failed reload goes
                				// unreported.
                				if ( !sr.IsError )
                					Refresh();
                			}
							PostSave(operationResponseList, skipValidation);
						}
            		}
            		else
            		{
						operationResponseList = new OperationResponseList(ModelOperation.Insert, skipValidation, this);
						PreSave(operationResponseList, skipValidation);
						if (!skipValidation)
						{
							validator = GetDataValidator();
							operationResponseList.Validation = validator.Validate(ModelOperation.Insert);
						}
						if ( !operationResponseList.IsError )
						{
                			// The insert supplies INV_NUM and both measure numbers only. The key
                			// and audit values are read back by Refresh.
                			cmd.CommandText =
                			  "INSERT INTO [dbo].[HD_MeasureData] " +
                			  "([INV_NUM],[MeasureNumber],[MeasureOrderNumber])"+
                			  " VALUES "+
                			  "(@INV_NUM,@MeasureNumber,@MeasureOrderNumber)";
                			SqlHelper.AddWithValue(cmd,"@INV_NUM", System.Data.SqlDbType.VarChar, INV_NUM_SIZE, AbstractBaseModel.EvalSqlString(false, true, this.INV_NUM));
                			SqlHelper.AddWithValue(cmd,"@MeasureNumber", this.MeasureNumber);
                			SqlHelper.AddWithValue(cmd,"@MeasureOrderNumber", this.MeasureOrderNumber);
                			SqlResponse sr = SqlHelper.ExecuteInsertWithIdentityWithErrorReporting(cmd);
                			operationResponseList.AddResult("Save", sr );
                			if ( !sr.IsError ) 
                			{
                    			// Refresh looks the row up by SeqNum, so the identity must be
                    			// stored first. For example, Identity 12 gives SeqNum 12, and then
                    			// row 12 is loaded.
                    			SeqNum = sr.Identity;
                				Refresh();
    						}
							PostSave(operationResponseList, skipValidation);
						}
            		}
            	}
            }
            catch ( Exception ex )
            {
				LOG.Error( ex );
                // Builds a list if the exception came before either branch did, such as while
                // obtaining the command, choosing Update or Insert from ExistsInDatabase. The
                // exception is logged and added as the Save result instead of propagating.
                if ( operationResponseList == null ) operationResponseList = new OperationResponseList(ExistsInDatabase ? ModelOperation.Update : ModelOperation.Insert, skipValidation, this);
                operationResponseList.AddResult("Save", ex );
            }
            return operationResponseList;
        }
        #endregion

        #region Refresh
        /// <summary>
        /// Replaces properties and shadows with the stored row for the current SeqNum, losing
        /// edits. Returns false when no row matches, leaving the object unchanged, and false after
        /// a logged exception.
        /// </summary>
        public override bool Refresh()
        {
            bool success = false;
            try
            {
            	using(var cmd = DbLogon.SqlCommand)
            	{
                	cmd.CommandText = BASE_QUERY + "WHERE [SeqNum]=@SeqNum";
                	SqlHelper.AddWithValue(cmd, "@SeqNum", SeqNum);
                	using ( SqlDataReader rs = cmd.ExecuteReader() )
                	{
                	    if ( rs.Read() )
                	    {
                	        Init(rs);
                	        success = true;
                	    }
                	}
                }
            }
            catch ( Exception ex )
            {
				LOG.Error( ex );
                success = false;
            }
            return success;
        }
        #endregion

        #region Get Single Record
        /// <summary>
        /// Returns null when no row has the key and also when the query throws. Only the log
        /// distinguishes the two cases.
        /// </summary>
        public static HD_MeasureData Get(int SeqNum)
        {
            HD_MeasureData model = null;
            try
            {
            	using(var cmd = DbLogon.SqlCommand)
            	{
                	cmd.CommandText = BASE_QUERY + "WHERE [SeqNum]=@SeqNum";
                	SqlHelper.AddWithValue(cmd, "@SeqNum", SeqNum);
                	using ( SqlDataReader rs = cmd.ExecuteReader() )
                	{
                	    if ( rs.Read() ) 
                	    	model = new HD_MeasureData( rs );
                	}
                }
            }
            catch ( Exception ex )
            {
				LOG.Error( ex );
                model = null;
            }
            return model;
        }
		#endregion

        #region Get List   
        ///<summary>
        /// Gets a list of the records for the matching supplied primary keys. 
        ///</summary>
        ///<param name="SeqNum">SeqNum</param>
        ///<returns>List of HD_MeasureData or an empty list if the no records are found</returns>
        public static List<HD_MeasureData> Get( List<Int32> SeqNum )
        {
            List<HD_MeasureData> list = new List<HD_MeasureData>();
		    try
            {
            	using(var cmd = DbLogon.SqlCommand)
            	{
                	cmd.CommandText = BASE_QUERY + "WHERE ";
					// The command text stops at "WHERE ", and this helper appends the condition on
					// [SeqNum] for the given keys. No match and a logged failure both give an
					// empty list rather than null.
					SqlHelper.AddSqlInClause(cmd,"@Param", "[SeqNum]", SeqNum, false, false);
                	using ( SqlDataReader rs = cmd.ExecuteReader() )
                	{
                	    while ( rs.Read() ) 
                	    	list.Add( new HD_MeasureData( rs ) );
                	}
                }
            }
            catch ( Exception ex )
            {
				LOG.Error( ex );
                list = new List<HD_MeasureData>();
            }
            return list;
        }
        #endregion
        
        #region Get List
        /// <summary>
        /// get the original cached values from the database, wiping out any changes since the last save
        /// </summary>
        public void ResetFromCached()
        {
			// Copies each shadow back into its property, SeqNum included, without touching the
			// database. This undoes both Merge and direct edits.
			SeqNum = _seqNum;
			INV_NUM = _iNV_NUM;
			MeasureNumber = _measureNumber;
			MeasureOrderNumber = _measureOrderNumber;
			InsertedBy = _insertedBy;
			InsertedDateTime = _insertedDateTime;
			LastChangedBy = _lastChangedBy;
			LastChangedDateTime = _lastChangedDateTime;
        }

        #endregion

        #region Delete Single Record
        /// <summary>
        /// Deletes a single record using the primary key contained in this model to determine which record to delete.
        /// </summary>
        /// <returns></returns>
        public override OperationResponseList Delete(bool skipValidation = false)
        {
			// Built before the try so that an exception while getting the command still has a list
			// to record into.
			OperationResponseList operationResponseList = new OperationResponseList(ModelOperation.Delete, skipValidation, this);
			IDataValidator validator = null;

            try
            {
            	using(var cmd = DbLogon.SqlCommand)
            	{
					if ( !skipValidation )
					{
						validator = GetDataValidator();
						operationResponseList.Validation = validator.Validate(ModelOperation.Delete);
					}
					if ( !operationResponseList.IsError )
					{
                		cmd.CommandText = "DELETE FROM [dbo].[HD_MeasureData] WHERE [SeqNum]=@SeqNum";
                		SqlHelper.AddWithValue(cmd, "@SeqNum", SeqNum);
                		SqlResponse sr = SqlHelper.ExecuteDeleteWithErrorReporting(cmd);
                		operationResponseList.AddResult("Delete", sr );
						// PostDelete is reached after any SQL outcome and before the reset, so it
						// sees the deleted key.
						PostDelete(operationResponseList);
						if ( !sr.IsError )
						{
							// Only after a successful delete are the key and audit fields cleared
							// in both copies; INV_NUM and the measure numbers remain. With SeqNum
							// back to 0, a further Save would insert them as a new row.
							SeqNum = _seqNum = 0;
							InsertedBy = _insertedBy = "";
							InsertedDateTime = _insertedDateTime = null;
							LastChangedBy = _lastChangedBy = "";
							LastChangedDateTime = _lastChangedDateTime = null;
						}
					}
            	}
            }
            catch ( Exception ex )
            {
				LOG.Error( ex );
                operationResponseList.AddResult("Delete", ex );
            }
            return operationResponseList;
        }
		#endregion

		#region WebGUI Bindings
		/// <summary>
		/// Every instance prints the table name; DefaultFriendlyIdentity gives the key.
		/// </summary>
		public override string ToString()
		{
			return TABLE;
		}
		#endregion

		#region equals override
		/// <summary>
		/// Compares SeqNum only, so two unsaved instances with different measure data still count
		/// as equal.
		/// </summary>
		public override bool Equals(Object obj)
		{
			return ( obj != null && obj is HD_MeasureData && ((HD_MeasureData)obj).SeqNum == SeqNum );
		}
		#endregion

		#region hashCode override
		/// <summary>
		/// Because SeqNum is set on insert and cleared on delete, the hash changes at those points.
		/// An instance stored in a hash-based collection beforehand is looked up under a different
		/// hash afterwards.
		/// </summary>
		public override int GetHashCode()
		{
			return SeqNum.GetHashCode();
		}
		#endregion
		
        #endregion
    }
}
