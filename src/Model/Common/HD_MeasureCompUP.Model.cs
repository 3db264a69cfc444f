/*
 * Maps one row of the HD_MeasureCompUP table to an object that can be read, inserted, updated and
 * deleted. Each column is held twice: in a public property the caller edits, and in a private
 * shadow field holding the value last loaded or saved. Constructors, Init and Refresh set both
 * copies, while Merge and callers change only the properties. Save compares the two copies and
 * sends an UPDATE of just the changed columns, guarded by LastChangedDateTime, or an INSERT when
 * SeqNum is 0. It then calls Refresh to bring both copies back in line.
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

    public class HD_MeasureCompUP : AbstractModel
    {
		private static readonly Logger LOG = LogManager.GetLogger(typeof(HD_MeasureCompUP).FullName);
        public static readonly string TABLE = "HD_MeasureCompUP";
		public static readonly string CN_SeqNum = "SeqNum";
		public static readonly string CN_UName = "UName";
		public static readonly string CN_PWord = "PWord";
		public static readonly string CN_mvnbr = "mvnbr";
		public static readonly string CN_InsertedBy = "InsertedBy";
		public static readonly string CN_InsertedDateTime = "InsertedDateTime";
		public static readonly string CN_LastChangedBy = "LastChangedBy";
		public static readonly string CN_LastChangedDateTime = "LastChangedDateTime";
		/// <summary>
		/// These are the lengths passed with UName, PWord and mvnbr when Save binds them as VarChar
		/// parameters.
		/// </summary>
		public static readonly int UNAME_SIZE = 100;
		public static readonly int PWORD_SIZE = 100;
		public static readonly int MVNBR_SIZE = 100;
		public static readonly int INSERTEDBY_SIZE = 100;
		public static readonly int LASTCHANGEDBY_SIZE = 100;
		/// <summary>
		/// Shared by Refresh and both Get overloads. The column order fixes the ordinals Init
		/// reads, from SeqNum at 0 to LastChangedDateTime at 7, so moving a column means changing
		/// Init too. The trailing space lets a WHERE clause be appended directly.
		/// </summary>
		internal static string BASE_QUERY =
			"SELECT [HD_MeasureCompUP].[SeqNum],[HD_MeasureCompUP].[UName],[HD_MeasureCompUP].[PWord],[HD_MeasureCompUP].[mvnbr]," +
			"[HD_MeasureCompUP].[InsertedBy],[HD_MeasureCompUP].[InsertedDateTime],[HD_MeasureCompUP].[LastChangedBy],[HD_MeasureCompUP].[LastChangedDateTime]" +
			" FROM [dbo].[HD_MeasureCompUP] WITH(NOLOCK) ";

        #region Members
		/// <summary>
		/// Shadow copies of the properties as last loaded, copied or saved. Save compares against
		/// them to find changed columns, and ResetFromCached restores the properties from them.
		/// </summary>
		private int _seqNum;
		private string _uName;
		private string _pWord;
		private string _mvnbr;
		private string _insertedBy;
		private DateTime? _insertedDateTime;
		private string _lastChangedBy;
		private DateTime? _lastChangedDateTime;
		#endregion

		#region Default ( Empty ) Class Constructor
        /// <summary>
        /// default constructor
        /// </summary>
        public HD_MeasureCompUP()
            : base()
        {
            // Property and shadow get the same value, so a new object has no pending change.
            // Strings start as empty text rather than null, and the timestamps start as null.
            SeqNum = _seqNum = 0;
            UName = _uName = "";
            PWord = _pWord = "";
            mvnbr = _mvnbr = "";
            InsertedBy = _insertedBy = "";
            InsertedDateTime = _insertedDateTime = null;
            LastChangedBy = _lastChangedBy = "";
            LastChangedDateTime = _lastChangedDateTime = null;
            // Every constructor runs this call with true through this(). The copy and reader
            // constructors then call AddOnInit again with false once their fields are filled.
            AddOnInit(true);
        }
		#endregion

		#region Copy Constructor
        /// <summary>
        /// Copies every column into both property and shadow. With the default clearPrimaryKey of
        /// true, SeqNum stays 0, so the first Save inserts a new row; passing false keeps the key,
        /// so Save updates the source's row. A null source leaves the defaults and skips
        /// AddOnInit(false).
        /// </summary>
        public HD_MeasureCompUP(HD_MeasureCompUP hd_measurecompup, bool clearPrimaryKey = true)
            : this()
		{
			if ( hd_measurecompup != null ) 
			{
				if ( !clearPrimaryKey )
					SeqNum = _seqNum = hd_measurecompup.SeqNum;
				UName = _uName = hd_measurecompup.UName;
				PWord = _pWord = hd_measurecompup.PWord;
				mvnbr = _mvnbr = hd_measurecompup.mvnbr;
				InsertedBy = _insertedBy = hd_measurecompup.InsertedBy;
				InsertedDateTime = _insertedDateTime = hd_measurecompup.InsertedDateTime;
				LastChangedBy = _lastChangedBy = hd_measurecompup.LastChangedBy;
				LastChangedDateTime = _lastChangedDateTime = hd_measurecompup.LastChangedDateTime;
				AddOnInit(false);
			}
		}
		#endregion
		
		#region Database Retrieval Constructor
        /// <summary>
        /// The caller must already have positioned the reader on a row with rs.Read(); both Get
        /// overloads do this.
        /// </summary>
        internal HD_MeasureCompUP(SqlDataReader rs)
            : this()
		{
			Init(rs);
			AddOnInit(false);
		}
		
		/// <summary>
		/// Reads by ordinal in BASE_QUERY order and sets property and shadow together, which clears
		/// any pending edits. SqlDataReader.GetString throws on a database NULL, so the text
		/// columns must hold values, while the two timestamps may be null.
		/// </summary>
		private void Init(SqlDataReader rs)
		{
			SeqNum = _seqNum = rs.GetInt32(0);
			UName = _uName = Utilities.EvalStringIgnoreTab(rs.GetString(1));
			PWord = _pWord = Utilities.EvalStringIgnoreTab(rs.GetString(2));
			mvnbr = _mvnbr = Utilities.EvalStringIgnoreTab(rs.GetString(3));
			InsertedBy = _insertedBy = Utilities.EvalStringIgnoreTab(rs.GetString(4));
			InsertedDateTime = _insertedDateTime = SqlHelper.GetNullableDate(rs, 5);
			LastChangedBy = _lastChangedBy = Utilities.EvalStringIgnoreTab(rs.GetString(6));
			LastChangedDateTime = _lastChangedDateTime = SqlHelper.GetNullableDate(rs, 7);
		}
		#endregion

		#region copy from another model
		public void Merge(HD_MeasureCompUP hd_measurecompup)
		{
			if ( hd_measurecompup != null )
			{
				UName = hd_measurecompup.UName;
				PWord = hd_measurecompup.PWord;
				mvnbr = hd_measurecompup.mvnbr;
				InsertedBy = hd_measurecompup.InsertedBy;
				InsertedDateTime = hd_measurecompup.InsertedDateTime;
				LastChangedBy = hd_measurecompup.LastChangedBy;
				LastChangedDateTime = hd_measurecompup.LastChangedDateTime;
			}
			AddOnInit(false);
		}
		#endregion
		
		#region Properties
        public int SeqNum { get; internal set; }
        public string UName { get; set; }
        public string PWord { get; set; }
        public string mvnbr { get; set; }
        public string InsertedBy { get; internal set; }
        public System.DateTime? InsertedDateTime { get; internal set; }
        public string LastChangedBy { get; internal set; }
        public System.DateTime? LastChangedDateTime { get; internal set; }      
		#endregion
        
        #region Abstract Methods
        /// <summary>
        /// Any nonzero SeqNum counts, so Save updates for a nonzero key and inserts for 0.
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
						// If validation or PreSave left an error, nothing is sent to the database
						// and PostSave is not called.
						if (!operationResponseList.IsError)
						{
							// noComma stays true until the first changed column is written, so
							// only later columns get a leading comma. modified records whether any
							// column changed.
							bool noComma = true;
            				bool modified = false;
                			cmd.CommandText = "UPDATE [dbo].[HD_MeasureCompUP] SET ";
                			// String inequality compares text, so assigning equal text again is
                			// not a change. Only UName, PWord and mvnbr are ever updated.
                			if ( UName != _uName ) {
                			    cmd.CommandText += ( ( noComma )? "": "," ) + "[UName]=@UName";
                				SqlHelper.AddWithValue(cmd,"@UName", System.Data.SqlDbType.VarChar, UNAME_SIZE, AbstractBaseModel.EvalSqlString(false, true, this.UName));
                				modified = true;
                				noComma = false;
                			}
                			if ( PWord != _pWord ) {
                			    cmd.CommandText += ( ( noComma )? "": "," ) + "[PWord]=@PWord";
                				SqlHelper.AddWithValue(cmd,"@PWord", System.Data.SqlDbType.VarChar, PWORD_SIZE, AbstractBaseModel.EvalSqlString(false, true, this.PWord));
                				modified = true;
                				noComma = false;
                			}
                			if ( mvnbr != _mvnbr ) {
                			    cmd.CommandText += ( ( noComma )? "": "," ) + "[mvnbr]=@mvnbr";
                				SqlHelper.AddWithValue(cmd,"@mvnbr", System.Data.SqlDbType.VarChar, MVNBR_SIZE, AbstractBaseModel.EvalSqlString(false, true, this.mvnbr));
                				modified = true;
                				noComma = false;
                			}
                			// The row must still hold the LastChangedDateTime this object has, or
                			// NULL when it has none; if the stored value differs, no row matches
                			// and nothing is overwritten. With only PWord changed, the command
                			// reads: UPDATE [dbo].[HD_MeasureCompUP] SET [PWord]=@PWord WHERE
                			// [SeqNum]=@SeqNum AND [LastChangedDateTime]=@LastChangedDateTime.
                			cmd.CommandText +=
                			  " WHERE [SeqNum]=@SeqNum " +
                			  (( !LastChangedDateTime.HasValue )? "AND [LastChangedDateTime] IS NULL":"AND [LastChangedDateTime]=@LastChangedDateTime");
                			SqlHelper.AddWithValue(cmd, "@SeqNum", SeqNum);
                			if ( LastChangedDateTime.HasValue )
								SqlHelper.AddWithValue(cmd, "@LastChangedDateTime", LastChangedDateTime.Value);
							// When no column changed, the command never runs and no Save result is
							// added, but PostSave below still runs.
							if ( modified )
							{
                				SqlResponse sr = SqlHelper.ExecuteUpdateWithErrorReporting(cmd, 1);
                				operationResponseList.AddResult("Save", sr);
                				// Reloads the row so the shadows match the saved values and the
                				// audit columns are current. The result of Refresh is not checked.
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
                			// Only the three editable columns are supplied here. SeqNum and the
                			// audit columns are read back through Refresh.
                			cmd.CommandText =
                			  "INSERT INTO [dbo].[HD_MeasureCompUP] " +
                			  "([UName],[PWord],[mvnbr])"+
                			  " VALUES "+
                			  "(@UName,@PWord,@mvnbr)";
                			SqlHelper.AddWithValue(cmd,"@UName", System.Data.SqlDbType.VarChar, UNAME_SIZE, AbstractBaseModel.EvalSqlString(false, true, this.UName));
                			SqlHelper.AddWithValue(cmd,"@PWord", System.Data.SqlDbType.VarChar, PWORD_SIZE, AbstractBaseModel.EvalSqlString(false, true, this.PWord));
                			SqlHelper.AddWithValue(cmd,"@mvnbr", System.Data.SqlDbType.VarChar, MVNBR_SIZE, AbstractBaseModel.EvalSqlString(false, true, this.mvnbr));
                			SqlResponse sr = SqlHelper.ExecuteInsertWithIdentityWithErrorReporting(cmd);
                			operationResponseList.AddResult("Save", sr );
                			if ( !sr.IsError ) 
                			{
                    			// The key must be set before Refresh, which finds the row by
                    			// SeqNum. For example, Identity 57 sets SeqNum to 57, and then row
                    			// 57 is loaded.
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
                // A failure before either branch built the list, such as while obtaining the
                // command, still gets a list here, with the operation that ExistsInDatabase
                // implies. The exception is logged and recorded, not rethrown.
                if ( operationResponseList == null ) operationResponseList = new OperationResponseList(ExistsInDatabase ? ModelOperation.Update : ModelOperation.Insert, skipValidation, this);
                operationResponseList.AddResult("Save", ex );
            }
            return operationResponseList;
        }
        #endregion

        #region Refresh
        /// <summary>
        /// Overwrites properties and shadows from the row with the current SeqNum, which discards
        /// edits. Returns false when no row matches, leaving the object as it was, or when an
        /// exception is logged.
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
        /// Returns null both when no row has the key and when the query fails. The failure is only
        /// logged, so callers cannot tell the two cases apart.
        /// </summary>
        public static HD_MeasureCompUP Get(int SeqNum)
        {
            HD_MeasureCompUP model = null;
            try
            {
            	using(var cmd = DbLogon.SqlCommand)
            	{
                	cmd.CommandText = BASE_QUERY + "WHERE [SeqNum]=@SeqNum";
                	SqlHelper.AddWithValue(cmd, "@SeqNum", SeqNum);
                	using ( SqlDataReader rs = cmd.ExecuteReader() )
                	{
                	    if ( rs.Read() ) 
                	    	model = new HD_MeasureCompUP( rs );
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
        ///<returns>List of HD_MeasureCompUP or an empty list if the no records are found</returns>
        public static List<HD_MeasureCompUP> Get( List<Int32> SeqNum )
        {
            List<HD_MeasureCompUP> list = new List<HD_MeasureCompUP>();
		    try
            {
            	using(var cmd = DbLogon.SqlCommand)
            	{
                	cmd.CommandText = BASE_QUERY + "WHERE ";
					// CommandText ends in "WHERE ", and the helper completes it with the condition
					// on [SeqNum] built from the key list. An empty result and a failed query both
					// return an empty list, never null.
					SqlHelper.AddSqlInClause(cmd,"@Param", "[SeqNum]", SeqNum, false, false);
                	using ( SqlDataReader rs = cmd.ExecuteReader() )
                	{
                	    while ( rs.Read() ) 
                	    	list.Add( new HD_MeasureCompUP( rs ) );
                	}
                }
            }
            catch ( Exception ex )
            {
				LOG.Error( ex );
                list = new List<HD_MeasureCompUP>();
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
			// Restores every property, SeqNum included, from its shadow, which undoes Merge and
			// direct edits. No query is made.
			SeqNum = _seqNum;
			UName = _uName;
			PWord = _pWord;
			mvnbr = _mvnbr;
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
			// The list is created before the try so it exists even when obtaining the command
			// throws.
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
                		cmd.CommandText = "DELETE FROM [dbo].[HD_MeasureCompUP] WHERE [SeqNum]=@SeqNum";
                		SqlHelper.AddWithValue(cmd, "@SeqNum", SeqNum);
                		SqlResponse sr = SqlHelper.ExecuteDeleteWithErrorReporting(cmd);
                		operationResponseList.AddResult("Delete", sr );
						// PostDelete runs whatever the SQL outcome, and before the reset below, so
						// it still sees the old SeqNum.
						PostDelete(operationResponseList);
						if ( !sr.IsError )
						{
							// On success, the key and audit fields are cleared in both copies,
							// while UName, PWord and mvnbr keep their values. ExistsInDatabase
							// then turns false, so a later Save would insert them as a new row.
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
		/// Returns the table name, which is the same for every instance; DefaultFriendlyIdentity
		/// gives the key instead.
		/// </summary>
		public override string ToString()
		{
			return TABLE;
		}
		#endregion

		#region equals override
		/// <summary>
		/// Equality depends on the key alone, so any two unsaved instances are equal because both
		/// have SeqNum 0.
		/// </summary>
		public override bool Equals(Object obj)
		{
			return ( obj != null && obj is HD_MeasureCompUP && ((HD_MeasureCompUP)obj).SeqNum == SeqNum );
		}
		#endregion

		#region hashCode override
		/// <summary>
		/// The hash follows SeqNum, which changes on insert and on delete. An instance kept in a
		/// hash-based collection across such a change is looked up under a different hash.
		/// </summary>
		public override int GetHashCode()
		{
			return SeqNum.GetHashCode();
		}
		#endregion
		
        #endregion
    }
}
